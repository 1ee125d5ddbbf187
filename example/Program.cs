// Example: runs the library's video search and its quality-list sorts from the command line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BrightIdeasSoftware;
using FreeYouTubeDownloader;
using FreeYouTubeDownloader.Analyzer;
using FreeYouTubeDownloader.Search;

// Two to four arguments select a search. The start index defaults to 1 and the result count to 10,
// so "search pasta" asks for the first ten matches.
if (args.Length >= 2 && args.Length <= 4 && args[0] == "search")
    return Search(args[1], args.Length > 2 ? uint.Parse(args[2]) : 1, args.Length > 3 ? uint.Parse(args[3]) : 10);
// Sorting takes exactly three arguments, and the order word must be "asc" or "desc". The column
// name is checked later, inside Sort.
if (args.Length == 3 && args[0] == "sort" && (args[2] == "asc" || args[2] == "desc"))
    return Sort(args[1], args[2] == "asc");
Console.Error.WriteLine("usage: search QUERY [START_INDEX] [MAX_RESULTS] | sort audio|width|size|video|group asc|desc");
return 2;

static int Search(string query, uint startIndex, uint maxResults)
{
    var search = new YouTubeSearch();
    // QuerySearch reports through events, so the method blocks on this event until SearchCompleted
    // or SearchError sets it.
    var done = new ManualResetEventSlim();
    int exitCode = 0;
    search.SearchCompleted += (sender, results) =>
    {
        foreach (VideoSearchResult result in results)
            Console.WriteLine(string.Join("\t", result.Id, result.Title,
                result.DurationPresented ? result.Duration.ToString() : "-", result.HasHD ? "HD" : "", result.Thumbnail));
        done.Set();
    };
    search.SearchError += (sender, exception) =>
    {
        Console.Error.WriteLine(exception.Message);
        // The exit code is written before done.Set, so it is in place when the waiting thread
        // wakes and returns it.
        exitCode = 1;
        done.Set();
    };
    try
    {
        // A blank query, or a zero start index or result count, throws ArgumentException here
        // before any event fires, and the program then exits with the usage code 2.
        search.QuerySearch(query, startIndex, maxResults);
    }
    catch (ArgumentException exception)
    {
        Console.Error.WriteLine(exception.Message);
        return 2;
    }
    done.Wait();
    return exitCode;
}

// Reads rows of "WIDTHxHEIGHT SIZE VIDEO_BITRATE [AUDIO_BITRATE]" and prints them in the comparer's order.
static int Sort(string column, bool ascending)
{
    // OLVListItem does not override equality, so two identical input lines still become two
    // separate keys.
    var lines = new Dictionary<OLVListItem, string>();
    string line;
    while ((line = Console.ReadLine()) != null)
    {
        string[] fields = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (fields.Length == 0)
            continue;
        // The width is the text before the "x" and the height is not used. For example, "1280x720
        // 500 800 128" gives width 1280, size 500, video bitrate 800 and audio bitrate 128.
        var streams = new List<StreamInfo>
        {
            new StreamInfo { CodecType = Quality.CodecType.Video, Width = int.Parse(fields[0].Split('x')[0]), BitRate = int.Parse(fields[2]) }
        };
        // Without a fourth field the row gets no audio stream at all, and the audio comparers then
        // rank it below a row that has one.
        if (fields.Length > 3)
            streams.Add(new StreamInfo { CodecType = Quality.CodecType.AUDIO, BitRate = int.Parse(fields[3]) });
        lines.Add(new OLVListItem(new VideoQualityInfo { Size = long.Parse(fields[1]), Streams = streams.ToArray() }), line);
    }

    if (column == "group")
    {
        // Group mode needs only the distinct dimension headers; sizes and bitrates play no part.
        List<OLVGroup> groups = lines.Values.Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)[0])
            .Distinct().Select(header => new OLVGroup(header)).ToList();
        groups.Sort(ascending ? new VideoDimensionGroupComparerAscending() : new VideoDimensionGroupComparerDescending());
        groups.ForEach(group => Console.WriteLine(group.Header));
        return 0;
    }

    // As the tests show, the "asc" comparers put the largest value first, so audio 192 comes
    // before 128.
    IComparer<OLVListItem> comparer = (column, ascending) switch
    {
        ("audio", true) => new AudioBitrateComparerAscending(),
        ("audio", false) => new AudioBitrateComparerDescending(),
        ("width", true) => new VideoDimensionComparerAscending(),
        ("width", false) => new VideoDimensionComparerDescending(),
        ("size", true) => new VideoSizeComparerAscending(),
        ("size", false) => new VideoSizeComparerDescending(),
        ("video", true) => new VideoBitrateComparerAscending(),
        ("video", false) => new VideoBitrateComparerDescending(),
        _ => null,
    };
    if (comparer == null)
    {
        Console.Error.WriteLine("unknown column: " + column);
        return 2;
    }
    // Rows that compare equal may come out in any order, because List.Sort is not stable.
    List<OLVListItem> rows = lines.Keys.ToList();
    rows.Sort(comparer);
    // Each row prints its original input line, looked up by the row reference.
    rows.ForEach(row => Console.WriteLine(lines[row]));
    return 0;
}
