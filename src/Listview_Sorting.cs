using System.Linq;
using System.Collections.Generic;
using BrightIdeasSoftware;
using FreeYouTubeDownloader.Analyzer;

namespace FreeYouTubeDownloader
{
    public class AudioBitrateComparerDescending : IComparer<OLVListItem>
    {
        public int Compare(OLVListItem x, OLVListItem y)
        {
            if (x == null || y == null)
                return -1;

            // The RowObject must be a VideoQualityInfo; any other type makes the cast throw.
            // Only the first audio stream of each row is used for the comparison.
            var streaminfo1 = ((VideoQualityInfo)x.RowObject).Streams.FirstOrDefault(stream => stream.CodecType == Quality.CodecType.AUDIO);
            var streaminfo2 = ((VideoQualityInfo)y.RowObject).Streams.FirstOrDefault(stream => stream.CodecType == Quality.CodecType.AUDIO);

            // A row with no audio stream comes before a row with one; two such rows are equal.
            if (streaminfo1 == null || streaminfo2 == null)
                return streaminfo1 == streaminfo2 ? 0 : streaminfo1 == null ? -1 : 1;

            int? xbitrate = streaminfo1.BitRate;
            int? ybitrate = streaminfo2.BitRate;

            // The bitrates are nullable, so if either one is null, both < and > are false and the
            // rows compare as equal (0). Smaller bitrates sort first here.
            if (xbitrate < ybitrate)
                return -1;

            if (xbitrate > ybitrate)
                return 1;

            return 0;
        }
    }
    public class AudioBitrateComparerAscending : IComparer<OLVListItem>
    {
        public int Compare(OLVListItem x, OLVListItem y)
        {
            // This mirrors the other comparer. A null row returns 1, so x is placed after y, and a
            // row with no audio stream comes after a row with one.
            if (x == null || y == null)
                return 1;

            var streaminfo1 = ((VideoQualityInfo)x.RowObject).Streams.FirstOrDefault(stream => stream.CodecType == Quality.CodecType.AUDIO);
            var streaminfo2 = ((VideoQualityInfo)y.RowObject).Streams.FirstOrDefault(stream => stream.CodecType == Quality.CodecType.AUDIO);

            if ((streaminfo1 == null) || (streaminfo2 == null))
            {
                return streaminfo1 == streaminfo2 ? 0 : streaminfo1 == null ? 1 : -1;
            }

            int? xbitrate = streaminfo1.BitRate;
            int? ybitrate = streaminfo2.BitRate;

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
