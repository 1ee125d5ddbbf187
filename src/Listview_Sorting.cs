using System.Linq;
using System.Collections.Generic;
using BrightIdeasSoftware;

namespace FreeYouTubeDownloader
{
    public class AudioBitrateComparerDescending : System.Collections.Generic.IComparer<BrightIdeasSoftware.OLVListItem>
    {
        public int Compare(BrightIdeasSoftware.OLVListItem x, BrightIdeasSoftware.OLVListItem y)
        {
            FreeYouTubeDownloader.Analyzer.StreamInfo streaminfo1 = default;
            FreeYouTubeDownloader.Analyzer.StreamInfo streaminfo2 = default;
            int? xbitrate = default;
            int? ybitrate = default;

            if ((object)x == null || (object)y == null)
                return -1;

            FreeYouTubeDownloader.Analyzer.StreamInfo[] streamsX;
            // The RowObject must be a VideoQualityInfo; any other type makes the cast throw.
            streamsX = ((FreeYouTubeDownloader.Analyzer.VideoQualityInfo)x.RowObject).Streams;
            // Only the first audio stream of each row is used for the comparison.
            streaminfo1 = streamsX.FirstOrDefault(stream => stream.CodecType == FreeYouTubeDownloader.Analyzer.Quality.CodecType.AUDIO);

            FreeYouTubeDownloader.Analyzer.StreamInfo[] streamsY;
            streamsY = ((FreeYouTubeDownloader.Analyzer.VideoQualityInfo)y.RowObject).Streams;
            streaminfo2 = streamsY.FirstOrDefault(stream => stream.CodecType == FreeYouTubeDownloader.Analyzer.Quality.CodecType.AUDIO);

            // A row with no audio stream comes before a row with one; two such rows are equal.
            if (streaminfo1 == null || streaminfo2 == null)
                return streaminfo1 == streaminfo2 ? 0 : streaminfo1 == null ? -1 : 1;

            xbitrate = streaminfo1.BitRate;
            ybitrate = streaminfo2.BitRate;

            // The bitrates are nullable, so if either one is null, both < and > are false and the
            // rows compare as equal (0). Smaller bitrates sort first here.
            if (xbitrate < ybitrate)
                return -1;

            if (xbitrate > ybitrate)
                return 1;

            return 0;
        }
    }
    public class AudioBitrateComparerAscending : System.Collections.Generic.IComparer<BrightIdeasSoftware.OLVListItem>
    {
        public int Compare(BrightIdeasSoftware.OLVListItem x, BrightIdeasSoftware.OLVListItem y)
        {
            FreeYouTubeDownloader.Analyzer.StreamInfo streaminfo1 = default;
            FreeYouTubeDownloader.Analyzer.StreamInfo streaminfo2 = default;
            int? xbitrate = default;
            int? ybitrate = default;

            // This mirrors the other comparer. A null row returns 1, so x is placed after y, and a
            // row with no audio stream comes after a row with one.
            if ((object)x == null || (object)y == null)
                return 1;

            FreeYouTubeDownloader.Analyzer.StreamInfo[] streamsX;
            streamsX = ((FreeYouTubeDownloader.Analyzer.VideoQualityInfo)x.RowObject).Streams;
            streaminfo1 = streamsX.FirstOrDefault(stream => stream.CodecType == FreeYouTubeDownloader.Analyzer.Quality.CodecType.AUDIO);

            FreeYouTubeDownloader.Analyzer.StreamInfo[] streamsY;
            streamsY = ((FreeYouTubeDownloader.Analyzer.VideoQualityInfo)y.RowObject).Streams;
            streaminfo2 = streamsY.FirstOrDefault(stream => stream.CodecType == FreeYouTubeDownloader.Analyzer.Quality.CodecType.AUDIO);

            if ((streaminfo1 == null) || (streaminfo2 == null))
            {
                return streaminfo1 == streaminfo2 ? 0 : streaminfo1 == null ? 1 : -1;
            }

            xbitrate = streaminfo1.BitRate;
            ybitrate = streaminfo2.BitRate;

            // The signs are reversed here, so larger bitrates sort first. A null bitrate again
            // compares as equal.
            if (xbitrate < ybitrate)
            {
                return 1;
            }

            if (xbitrate > ybitrate)
            {
                return -1;
            }

            return 0;
        }
    }

}
