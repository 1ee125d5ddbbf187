// Stand-in for the GData video feed server that the search queries, which no longer answers.
// It answers GET /feeds/api/videos?q=…&start-index=…&max-results=… from the catalogue in
// videos.xml: the entries whose title and description hold every word of q between them, ignoring
// case, numbered from start-index (counting from 1), at most max-results of them, as an Atom feed.
// It listens on 127.0.0.1, on port 8931 unless a port is given as the first argument; callers
// reach it through http_proxy, since it also answers the absolute-form requests that a proxy gets.
using System.Xml.Linq;

await VideoFeedServer.Start("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8931")).WaitForShutdownAsync();

/// <summary>
/// Builds and starts the feed stand-in.
/// </summary>
public static class VideoFeedServer
{
    private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
    private static readonly XNamespace Media = "http://search.yahoo.com/mrss/";

    /// <summary>
    /// Starts the feed on the given address, such as http://127.0.0.1:0 for a free port.
    /// </summary>
    /// <param name="url">The address to listen on.</param>
    /// <returns>The running app; its Urls hold the address it listens on.</returns>
    public static WebApplication Start(string url)
    {
        XElement catalogue = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "videos.xml")).Root;
        WebApplication app = WebApplication.CreateBuilder().Build();
        app.Urls.Add(url);
        app.MapGet("/feeds/api/videos", (HttpRequest request) =>
        {
            string[] words = request.Query["q"].ToString().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int start = int.TryParse(request.Query["start-index"], out int s) ? s : 1;
            int max = int.TryParse(request.Query["max-results"], out int m) ? m : 25;
            IEnumerable<XElement> matches = catalogue.Elements(Atom + "entry").Where(entry =>
            {
                XElement group = entry.Element(Media + "group");
                string text = group.Element(Media + "title").Value + " " + group.Element(Media + "description").Value;
                return words.All(word => text.Contains(word, StringComparison.OrdinalIgnoreCase));
            });
            var feed = new XElement(catalogue.Name, catalogue.Attributes(),
                catalogue.Elements().Where(e => e.Name != Atom + "entry"), matches.Skip(start - 1).Take(max));
            return Results.Text(feed.ToString(), "application/atom+xml");
        });
        app.Start();
        return app;
    }
}
