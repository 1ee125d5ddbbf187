namespace FreeYouTubeDownloader.Search
{
    /// <summary>
    /// A class contains information of the one single search result
    /// </summary>
    public class SearchResult
    {
        /// <summary>
        /// The identifier of the search result.
        /// </summary>
        private string id;

        /// <summary>
        /// The title of the search result.
        /// </summary>
        private string title;

        /// <summary>
        /// The description of the search result.
        /// </summary>
        private string description;

        /// <summary>
        /// The url of the search result.
        /// </summary>
        private string url;

        /// <summary>
        /// The duration of the search result.
        /// </summary>
        private uint duration;

        /// <summary>
        /// The approximate size of the search result.
        /// </summary>
        private long size;

        /// <summary>
        /// Gets or sets the identifier of the search result.
        /// </summary>
        /// <value>
        /// The identifier of the search result.
        /// </value>
        public string Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets or sets the title of the search result.
        /// </summary>
        /// <value>
        /// The title of the search result.
        /// </value>
        public string Title
        {
            get
            {
                return this.title;
            }

            set
            {
                this.title = value;
            }
        }

        /// <summary>
        /// Gets or sets the description of the search result.
        /// </summary>
        /// <value>
        /// The description of the search result.
        /// </value>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Gets or sets the search result url.
        /// </summary>
        /// <value>
        /// The url of the search result.
        /// </value>
        public string Url
        {
            get
            {
                return this.url;
            }

            set
            {
                this.url = value;
            }
        }

        /// <summary>
        /// Gets or sets the duration of the search result.
        /// </summary>
        /// <value>
        /// The duration of the search result.
        /// </value>
        public uint Duration
        {
            get
            {
                return this.duration;
            }

            set
            {
                this.duration = value;
            }
        }

        /// <summary>
        /// A zero duration is treated as missing, so a result with a real duration of 0 seconds
        /// also reads as not presented.
        /// </summary>
        public bool DurationPresented
        {
            get
            {
                // For example, a Duration of 95 gives true and a Duration of 0 gives false.
                return this.Duration != 0;
            }
        }

        /// <summary>
        /// Gets the approximate size of the search result.
        /// </summary>
        /// <value>
        /// The approximate size of the search result.
        /// </value>
        public long Size
        {
            get
            {
                return this.size;
            }

            set
            {
                this.size = value;
            }
        }
    }
}
