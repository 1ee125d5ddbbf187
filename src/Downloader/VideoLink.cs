namespace FreeYouTubeDownloader.Downloader
{
    /// <summary>
    /// A link to a video stream.
    /// </summary>
    public class VideoLink : MediaLink
    {
        /// <summary>
        /// Gets or sets the quality of the video stream.
        /// </summary>
        public string VideoStreamQuality { get; set; }
    }
}
