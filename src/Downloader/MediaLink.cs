namespace FreeYouTubeDownloader.Downloader
{
    /// <summary>
    /// A link to a media file of a video.
    /// </summary>
    public class MediaLink
    {
        /// <summary>
        /// Gets or sets the quality of the media.
        /// </summary>
        public string MediaQuality { get; set; }

        /// <summary>
        /// Gets or sets the format of the media.
        /// </summary>
        public string MediaFormat { get; set; }
    }
}
