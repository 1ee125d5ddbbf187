using System.Collections.Generic;

namespace FreeYouTubeDownloader
{
    /// <summary>
    /// Implements a distinct comparer interface for media links
    /// </summary>
    internal class MediaLinksDistinctComparer : IEqualityComparer<FreeYouTubeDownloader.Downloader.MediaLink>
    {
        /// <summary>
        /// Compares quality of the media links on equality
        /// </summary>
        /// <param name="x">The x argument.</param>
        /// <param name="y">The y argument.</param>
        /// <returns>True if elements are equal and false otherwise</returns>
        public bool Equals(FreeYouTubeDownloader.Downloader.MediaLink x, FreeYouTubeDownloader.Downloader.MediaLink y)
        {
            // Two links are equal only when both quality and format match, so Distinct keeps one
            // link per quality and format pair. Null arguments are not handled.
            return x.MediaQuality == y.MediaQuality && x.MediaFormat == y.MediaFormat;
        }

        /// <summary>
        /// Gets the hash code for the specified type.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>Hash code</returns>
		public int GetHashCode(FreeYouTubeDownloader.Downloader.MediaLink obj)
        {
            // Hashing on quality alone agrees with Equals, because equal links always share a
            // quality. Links that differ only in format share a bucket and are separated by
            // Equals.
            return obj.MediaQuality.GetHashCode();
        }
    }

    /// <summary>
    /// Implements a distinct comparer interface for media links
    /// </summary>
    internal class VideoStreamQualityDistinctComparer : IEqualityComparer<FreeYouTubeDownloader.Downloader.VideoLink>
    {
        /// <summary>
        /// Compares quality of the media links on equality
        /// </summary>
        /// <param name="x">The x argument.</param>
        /// <param name="y">The y argument.</param>
        /// <returns>True if elements are equal and false otherwise</returns>
        public bool Equals(FreeYouTubeDownloader.Downloader.VideoLink x, FreeYouTubeDownloader.Downloader.VideoLink y)
        {
            // Only stream quality is compared, so Distinct keeps the first link of each quality
            // whatever its other properties are.
            return x.VideoStreamQuality == y.VideoStreamQuality;
        }

        /// <summary>
        /// Gets the hash code for the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>Hash code</returns>
		public int GetHashCode(FreeYouTubeDownloader.Downloader.VideoLink obj)
        {
            // Hashes the same field that Equals compares, so equal links always get equal hash
            // codes.
            return obj.VideoStreamQuality.GetHashCode();
        }
    }
}
