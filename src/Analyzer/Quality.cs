namespace FreeYouTubeDownloader.Analyzer
{
    /// <summary>
    /// Holds the kinds that describe the quality of a video.
    /// </summary>
    public static class Quality
    {
        /// <summary>
        /// The kind of data that a stream carries. The members are spelt as the comparers spell them.
        /// </summary>
        public enum CodecType
        {
            /// <summary>
            /// A video stream.
            /// </summary>
            Video,

            /// <summary>
            /// An audio stream.
            /// </summary>
            AUDIO
        }
    }
}
