namespace FreeYouTubeDownloader.Analyzer
{
    /// <summary>
    /// Describes one stream of a video quality.
    /// </summary>
    public class StreamInfo
    {
        /// <summary>
        /// Gets or sets the kind of data that the stream carries.
        /// </summary>
        public Quality.CodecType CodecType { get; set; }

        /// <summary>
        /// Gets or sets the bitrate of the stream, or null when it is not known.
        /// </summary>
        public int? BitRate { get; set; }

        /// <summary>
        /// Gets or sets the width of a video stream, or null when it is not known.
        /// </summary>
        public int? Width { get; set; }
    }
}
