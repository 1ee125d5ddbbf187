namespace FreeYouTubeDownloader.Analyzer
{
    /// <summary>
    /// Describes one quality of a video: a row of the quality list.
    /// </summary>
    public class VideoQualityInfo
    {
        /// <summary>
        /// Gets or sets the streams of this quality.
        /// </summary>
        public StreamInfo[] Streams { get; set; }

        /// <summary>
        /// Gets or sets the size of this quality in bytes.
        /// </summary>
        public long Size { get; set; }
    }
}
