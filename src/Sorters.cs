using System;
using System.Collections.Generic;
using BrightIdeasSoftware;
using FreeYouTubeDownloader.Analyzer;
using System.Linq;

namespace FreeYouTubeDownloader 
{
    #region VideoDimensionComparerAscending

    public class VideoDimensionComparerAscending : IComparer<OLVListItem>
    {
        /// <summary>
        /// Compare the width of the video
        /// </summary>
        public int Compare(OLVListItem x, OLVListItem y)
        {
            // A null item on either side yields 1. The row objects are cast to VideoQualityInfo
            // without a check, so any other row type throws.
            if (x == null)
                return 1;
            if (y == null)
                return 1;

            // Only the first stream whose codec type is Video is used. An item with no video
            // stream comes after one with it, and two such items are equal.
            var vix = ((VideoQualityInfo)x.RowObject).Streams.FirstOrDefault(stream => stream.CodecType == Quality.CodecType.Video);
            var viy = ((VideoQualityInfo)y.RowObject).Streams.FirstOrDefault(stream => stream.CodecType == Quality.CodecType.Video);
            if (vix == null)
                return viy == null ? 0 : 1;
            if (viy == null)
                return -1;

            int? xwidth = vix.Width;
            int? ywidth = viy.Width;
            // Width is a nullable int. Lifted comparisons are false when either side is null, so a
            // missing width falls through to 0 and ties with every other width.
            if (xwidth < ywidth)
            {
                // A narrower x returns 1, so with this comparer wider items come first. For
                // example, 1920 against 1280 gives -1 and the 1920 item sorts earlier.
                return 1;
            }
            if (xwidth > ywidth)
            {
                return -1;
            }
            return 0;
        }
    }

    #endregion

    #region VideoDimensionComparerDescending

    public class VideoDimensionComparerDescending : IComparer<OLVListItem>
    {
        /// <summary>
        /// Compare the width of the video
        /// </summary>
        public int Compare(OLVListItem x, OLVListItem y)
        {
            // A null item on either side yields -1.
            if (x == null)
                return -1;
            if (y == null)
                return -1;

            // Only the first Video stream is used. An item with no video stream comes before one
            // with it, and two such items are equal.
            var vix = ((VideoQualityInfo)x.RowObject).Streams.FirstOrDefault(stream => stream.CodecType == Quality.CodecType.Video);
            var viy = ((VideoQualityInfo)y.RowObject).Streams.FirstOrDefault(stream => stream.CodecType == Quality.CodecType.Video);
            if (vix == null)
                return viy == null ? 0 : -1;
            if (viy == null)
                return 1;

            int? xwidth = vix.Width;
            int? ywidth = viy.Width;
            // A narrower x returns -1, so with this comparer narrower items come first.
            if (xwidth < ywidth)
            {
                return -1;
            }
            if (xwidth > ywidth)
            {
                return 1;
            }
            return 0;
        }
    }

    #endregion

    #region VideoDimensionGroupComparerAscending

    public class VideoDimensionGroupComparerAscending : IComparer<OLVGroup>
    {
        public int Compare(OLVGroup x, OLVGroup y)
        {
            if (x == null)
                return 1;

            if (y == null)
                return 1;

            // A header such as "1280x720" splits into "1280" and "720", and only the part before
            // the first 'x' is parsed as the width.
            string[] xStr = x.Header.Split('x');
            string[] yStr = y.Header.Split('x');

            int xWidth;
            // If either header does not start with a number, the comparison ends here and the
            // numeric widths are never compared: such a header comes after a numeric one, and two
            // such headers are equal.
            if (!int.TryParse(xStr[0], out xWidth))
                return int.TryParse(yStr[0], out _) ? 1 : 0;

            int yWidth;
            if (!int.TryParse(yStr[0], out yWidth))
                return -1;

            // A narrower x returns 1, so with this comparer wider groups come first.
            if (xWidth < yWidth)
                return 1;
            if (xWidth > yWidth)
                return -1;
            return 0;
        }
    }

    #endregion

    #region VideoDimensionGroupComparerDescending

    public class VideoDimensionGroupComparerDescending : IComparer<OLVGroup>
    {
        public int Compare(OLVGroup x, OLVGroup y)
        {
            if (x == null)
                return -1;

            if (y == null)
                return -1;

            string[] xStr = x.Header.Split('x');
            string[] yStr = y.Header.Split('x');

            int xWidth;
            // If either header does not start with a number, the comparison ends here: such a
            // header comes before a numeric one, and two such headers are equal.
            if (!int.TryParse(xStr[0], out xWidth))
                return int.TryParse(yStr[0], out _) ? -1 : 0;

            int yWidth;
            if (!int.TryParse(yStr[0], out yWidth))
                return 1;

            // A narrower x returns -1, so with this comparer narrower groups come first.
            if (xWidth < yWidth)
                return -1;
            if (xWidth > yWidth)
                return 1;
            return 0;
        }
    }

    #endregion

    #region VideoSizeComparerAscending

    public class VideoSizeComparerAscending : IComparer<OLVListItem>
    {
        /// <summary>
        /// Compare the size of the video
        /// </summary>
        public int Compare(OLVListItem x, OLVListItem y)
        {
            // Ascending order
            if (x == null)
            {
                return 1;
            }
            if (y == null)
            {
                return 1;
            }
            // A smaller size returns 1, so with this comparer larger files come first.
            if (((VideoQualityInfo)x.RowObject).Size < ((VideoQualityInfo)y.RowObject).Size)
            {
                return 1;
            }
            if (((VideoQualityInfo)x.RowObject).Size > ((VideoQualityInfo)y.RowObject).Size)
            {
                return -1;
            }
            return 0;
        }
    }

    #endregion

    #region VideoSizeComparerDescending

    public class VideoSizeComparerDescending : IComparer<OLVListItem>
    {
        /// <summary>
        /// Compare the size of the video
        /// </summary>
        public int Compare(OLVListItem x, OLVListItem y)
        {
            // Descending order
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return -1;
            }
            // A smaller size returns -1, so with this comparer smaller files come first.
            if (((VideoQualityInfo)x.RowObject).Size < ((VideoQualityInfo)y.RowObject).Size)
            {
                return -1;
            }
            if (((VideoQualityInfo)x.RowObject).Size > ((VideoQualityInfo)y.RowObject).Size)
            {
                return 1;
            }
            return 0;
        }
    }

    #endregion

    #region VideoBitrateComparerAscending

    public class VideoBitrateComparerAscending : IComparer<OLVListItem>
    {
        public int Compare(OLVListItem x, OLVListItem y)
        {
            // Ascending order
            if (x == null)
            {
                return 1;
            }
            if (y == null)
            {
                return 1;
            }
            // An item without a Video stream comes after one with it; two such items are equal.
            var vix = ((VideoQualityInfo)x.RowObject).Streams.FirstOrDefault(stream => stream.CodecType == Quality.CodecType.Video);
            var viy = ((VideoQualityInfo)y.RowObject).Streams.FirstOrDefault(stream => stream.CodecType == Quality.CodecType.Video);
            if (vix == null)
            {
                return viy == null ? 0 : 1;
            }
            if (viy == null)
            {
                return -1;
            }

            int? xbitRate = vix.BitRate;
            int? ybitRate = viy.BitRate;
            // BitRate is a nullable int. If either side is null, both tests are false and the
            // result is 0. Otherwise a lower bitrate returns 1, so higher bitrates come first.
            if (xbitRate < ybitRate)
            {
                return 1;
            }
            if (xbitRate > ybitRate)
            {
                return -1;
            }
            return 0;
        }
    }

    #endregion

    #region VideoBitrateComparerDescending

    public class VideoBitrateComparerDescending : IComparer<OLVListItem>
    {
        public int Compare(OLVListItem x, OLVListItem y)
        {
            // Descending order
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return -1;
            }
            // An item without a Video stream comes before one with it; two such items are equal.
            var vix = ((VideoQualityInfo)x.RowObject).Streams.FirstOrDefault(stream => stream.CodecType == Quality.CodecType.Video);
            var viy = ((VideoQualityInfo)y.RowObject).Streams.FirstOrDefault(stream => stream.CodecType == Quality.CodecType.Video);
            if (vix == null)
            {
                return viy == null ? 0 : -1;
            }
            if (viy == null)
            {
                return 1;
            }

            int? xbitRate = vix.BitRate;
            int? ybitRate = viy.BitRate;
            // A null bitrate ties with everything. Otherwise a lower bitrate returns -1, so lower
            // bitrates come first.
            if (xbitRate < ybitRate)
            {
                return -1;
            }
            if (xbitRate > ybitRate)
            {
                return 1;
            }
            return 0;
        }
    }
    #endregion
}
