/*
 * Checks the quality-list comparers and the link-distinct comparers by sorting fixed rows and by
 * comparing pairs in both directions. Row wraps a VideoQualityInfo with a video stream and an
 * audio stream in an OLVListItem; either stream can be left out or given null values. Sort orders
 * the four shared rows A to D, and Both returns the result of comparing in each direction, so one
 * assertion checks symmetry. The expected orders show that each Ascending comparer puts the
 * largest value first and each Descending comparer puts the smallest first.
 */
using System.Collections.Generic;
using System.Linq;
using BrightIdeasSoftware;
using FreeYouTubeDownloader;
using FreeYouTubeDownloader.Analyzer;
using FreeYouTubeDownloader.Downloader;
using Xunit;

namespace Tests
{
    public class ComparerTests
    {
        // Each column orders the four rows differently, so a comparer that reads the wrong one fails.
        private static readonly OLVListItem A = Row(1280, 500, 800, 128);
        private static readonly OLVListItem B = Row(640, 300, 4500, 192);
        private static readonly OLVListItem C = Row(1920, 100, 2500, 64);
        private static readonly OLVListItem D = Row(854, 700, 1200, 96);

        /// <summary>
        /// Leaving a stream out (audio or video false) is not the same as passing null. The first
        /// drops the StreamInfo entirely, while the second keeps it with an unknown value, and the
        /// comparers treat the two cases differently.
        /// </summary>
        private static OLVListItem Row(int? width, long size, int? videoBitRate, int? audioBitRate, bool audio = true, bool video = true)
        {
            var streams = new List<StreamInfo>();
            if (video)
                streams.Add(new StreamInfo { CodecType = Quality.CodecType.Video, Width = width, BitRate = videoBitRate });
            if (audio)
                streams.Add(new StreamInfo { CodecType = Quality.CodecType.AUDIO, BitRate = audioBitRate });
            return new OLVListItem(new VideoQualityInfo { Size = size, Streams = streams.ToArray() });
        }

        /// <summary>
        /// Each call starts again from A, B, C, D. For A to D, the widths are 1280, 640, 1920, 854;
        /// the sizes 500, 300, 100, 700; the video bitrates 800, 4500, 2500, 1200; and the audio
        /// bitrates 128, 192, 64, 96. Every value differs, so the unstable sort still gives exactly
        /// one order.
        /// </summary>
        private static List<OLVListItem> Sort(IComparer<OLVListItem> comparer)
        {
            var rows = new List<OLVListItem> { A, B, C, D };
            rows.Sort(comparer);
            return rows;
        }

        [Fact]
        public void SortsRowsByAudioBitrate()
        {
            // Under Descending the audio bitrates come out smallest first: 64, 96, 128, 192.
            // Ascending gives 192, 128, 96, 64.
            Assert.Equal(new[] { C, D, A, B }, Sort(new AudioBitrateComparerDescending()));
            Assert.Equal(new[] { B, A, D, C }, Sort(new AudioBitrateComparerAscending()));
        }

        [Fact]
        public void SortsRowsByVideoWidth()
        {
            // Under Ascending the widths come out as 1920, 1280, 854, 640.
            Assert.Equal(new[] { C, A, D, B }, Sort(new VideoDimensionComparerAscending()));
            Assert.Equal(new[] { B, D, A, C }, Sort(new VideoDimensionComparerDescending()));
        }

        [Fact]
        public void SortsRowsBySize()
        {
            // Under Ascending the sizes come out as 700, 500, 300, 100.
            Assert.Equal(new[] { D, A, B, C }, Sort(new VideoSizeComparerAscending()));
            Assert.Equal(new[] { C, B, A, D }, Sort(new VideoSizeComparerDescending()));
        }

        [Fact]
        public void SortsRowsByVideoBitrate()
        {
            // Under Ascending the video bitrates come out as 4500, 2500, 1200, 800.
            Assert.Equal(new[] { B, C, D, A }, Sort(new VideoBitrateComparerAscending()));
            Assert.Equal(new[] { A, D, C, B }, Sort(new VideoBitrateComparerDescending()));
        }

        [Fact]
        public void OrdersDimensionGroupsByTheWidthInTheirHeader()
        {
            var groups = new[] { "1280x720", "640x360", "1920x1080", "854x480" }.Select(h => new OLVGroup(h)).ToList();

            // The width is the number at the start of each header. Ascending puts 1920 first and
            // 640 last.
            groups.Sort(new VideoDimensionGroupComparerAscending());
            Assert.Equal(new[] { "1920x1080", "1280x720", "854x480", "640x360" }, groups.Select(g => g.Header));

            groups.Sort(new VideoDimensionGroupComparerDescending());
            Assert.Equal(new[] { "640x360", "854x480", "1280x720", "1920x1080" }, groups.Select(g => g.Header));
        }

        [Fact]
        public void KeepsOneMediaLinkPerQualityAndFormat()
        {
            var first = new MediaLink { MediaQuality = "720p", MediaFormat = "mp4" };
            var webm = new MediaLink { MediaQuality = "720p", MediaFormat = "webm" };
            var low = new MediaLink { MediaQuality = "360p", MediaFormat = "mp4" };
            // The third link matches the first on both quality and format, so it is dropped, and
            // Distinct keeps the first of each equal set. The webm link stays because its format
            // differs.
            var links = new[] { first, webm, new MediaLink { MediaQuality = "720p", MediaFormat = "mp4" }, low };

            Assert.Equal(new[] { first, webm, low }, links.Distinct(new MediaLinksDistinctComparer()));
        }

        [Fact]
        public void KeepsOneVideoLinkPerStreamQuality()
        {
            var first = new VideoLink { VideoStreamQuality = "1080p", MediaFormat = "mp4" };
            var low = new VideoLink { VideoStreamQuality = "480p", MediaFormat = "mp4" };
            // Only VideoStreamQuality counts here. The 1080p webm link is dropped even though its
            // format differs from that of the first link.
            var links = new[] { first, new VideoLink { VideoStreamQuality = "1080p", MediaFormat = "webm" }, low };

            Assert.Equal(new[] { first, low }, links.Distinct(new VideoStreamQualityDistinctComparer()));
        }

        [Fact]
        public void RowWithoutTheStreamGoesToOneEndAndTiesWithItsLike()
        {
            // These rows lack the stream entirely, unlike the null values used in the next test.
            var noAudio = Row(1280, 500, 800, null, audio: false);
            var noVideo = Row(null, 500, null, 128, video: false);

            // sign is the result of Compare(row, A), and -1 puts the row first. A row without the
            // stream therefore lands at the small end: first under Descending and last under
            // Ascending.
            foreach (var (comparer, row, sign) in new (IComparer<OLVListItem>, OLVListItem, int)[]
            {
                (new AudioBitrateComparerDescending(), noAudio, -1), (new AudioBitrateComparerAscending(), noAudio, 1),
                (new VideoDimensionComparerAscending(), noVideo, 1), (new VideoDimensionComparerDescending(), noVideo, -1),
                (new VideoBitrateComparerAscending(), noVideo, 1), (new VideoBitrateComparerDescending(), noVideo, -1),
            })
            {
                Assert.Equal((sign, -sign), Both(comparer, row, A));
                Assert.Equal((0, 0), Both(comparer, row, row));
            }
        }

        [Fact]
        public void NullBitrateOrWidthTiesWithAnyRow()
        {
            // The streams exist but their values are null, so every comparison returns 0 and such
            // a row has no fixed place in a sort.
            var unknown = Row(null, 500, null, null);

            foreach (var comparer in new IComparer<OLVListItem>[]
            {
                new AudioBitrateComparerDescending(), new AudioBitrateComparerAscending(),
                new VideoDimensionComparerAscending(), new VideoDimensionComparerDescending(),
                new VideoBitrateComparerAscending(), new VideoBitrateComparerDescending(),
            })
                Assert.Equal((0, 0), Both(comparer, unknown, B));
        }

        [Fact]
        public void NullItemGetsTheComparersFixedSignOnEitherSide()
        {
            var ascending = new IComparer<OLVListItem>[]
            {
                new AudioBitrateComparerAscending(), new VideoDimensionComparerAscending(),
                new VideoSizeComparerAscending(), new VideoBitrateComparerAscending(),
            };
            var descending = new IComparer<OLVListItem>[]
            {
                new AudioBitrateComparerDescending(), new VideoDimensionComparerDescending(),
                new VideoSizeComparerDescending(), new VideoBitrateComparerDescending(),
            };
            // A null item gets the same result on both sides. Compare(null, A) and Compare(A,
            // null) are both 1 for the Ascending comparers and both -1 for the Descending ones.
            foreach (var comparer in ascending)
                Assert.Equal((1, 1), Both(comparer, null, A));
            foreach (var comparer in descending)
                Assert.Equal((-1, -1), Both(comparer, null, A));

            var group = new OLVGroup("1280x720");
            Assert.Equal((1, 1), Both(new VideoDimensionGroupComparerAscending(), null, group));
            Assert.Equal((-1, -1), Both(new VideoDimensionGroupComparerDescending(), null, group));
        }

        [Fact]
        public void HeaderThatDoesNotStartWithANumberGoesToOneEndAndTiesWithItsLike()
        {
            var auto = new OLVGroup("auto");
            var group = new OLVGroup("1280x720");

            // A header that does not start with a number goes after the numbered headers under
            // Ascending and before them under Descending. Two such headers tie even when their
            // text differs.
            Assert.Equal((1, -1), Both(new VideoDimensionGroupComparerAscending(), auto, group));
            Assert.Equal((-1, 1), Both(new VideoDimensionGroupComparerDescending(), auto, group));
            Assert.Equal((0, 0), Both(new VideoDimensionGroupComparerAscending(), auto, new OLVGroup("Audio")));
            Assert.Equal((0, 0), Both(new VideoDimensionGroupComparerDescending(), auto, auto));
        }

        /// <summary>
        /// Returns (Compare(x, y), Compare(y, x)), so one assertion checks both directions.
        /// </summary>
        private static (int, int) Both<T>(IComparer<T> comparer, T x, T y)
        {
            return (comparer.Compare(x, y), comparer.Compare(y, x));
        }
    }
}
