/*
 * Runs YouTubeSearch end to end against VideoFeedServer on a free local port, checks the search's
 * argument guards, and passes raw text straight into its private parser. Search turns the
 * SearchCompleted and SearchError events into a task. ParseError calls ParseSearchResult by
 * reflection and captures the exception that SearchError hands out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using FreeYouTubeDownloader.Search;
using Xunit;

namespace Tests
{
    public class SearchTests
    {
        [Fact]
        public async Task SearchReturnsTheMatchingCatalogueEntriesPageByPage()
        {
            // Port 0 lets the system choose a free port, and Urls.Single then holds the real
            // address. await using stops the server when the test ends.
            await using var feed = VideoFeedServer.Start("http://127.0.0.1:0");
            // The default proxy applies to the whole process. The feed server answers proxy-form
            // requests, so searches reach it without changing their url.
            HttpClient.DefaultProxy = new WebProxy(feed.Urls.Single());

            // The upper-case query "PASTA" still matches, because the feed compares words ignoring
            // case.
            List<VideoSearchResult> results = await Search("PASTA", 1, 10);

            Assert.Equal(new[] { "k3Vb9Qx2LmA", "Pz81nTqWc0E", "Lw0cX4eJp9B" }, results.Select(r => r.Id));
            Assert.Equal(new[] { "Fresh pasta from scratch", "Quick tomato pasta sauce", "Carbonara the traditional way" }, results.Select(r => r.Title));
            Assert.Equal(new uint[] { 612, 305, 418 }, results.Select(r => r.Duration));
            Assert.Equal(new[] { true, false, true }, results.Select(r => r.HasHD));
            Assert.Equal("http://img.example.com/vi/Pz81nTqWc0E/mqdefault.jpg", results[1].Thumbnail);
            Assert.Equal("http://video.example.com/watch?v=Lw0cX4eJp9B", results[2].Url);

            // Start index 2 with one result skips the first match and returns the second, as
            // Skip(1).Take(1).
            Assert.Equal(new[] { "Pz81nTqWc0E" }, (await Search("pasta", 2, 1)).Select(r => r.Id));
            // Every word must appear in the title and description taken together, and only one of
            // the pasta entries mentions tomato.
            Assert.Equal(new[] { "Pz81nTqWc0E" }, (await Search("tomato pasta", 1, 10)).Select(r => r.Id));
        }

        [Fact]
        public void QuerySearchRejectsABlankQueryAndAZeroStartIndexOrMaxResults()
        {
            var search = new YouTubeSearch();

            Assert.Equal("query", Assert.Throws<ArgumentException>(() => search.QuerySearch(" ", 1, 10)).ParamName);
            Assert.Equal("startIndex", Assert.Throws<ArgumentException>(() => search.QuerySearch("pasta", 0, 10)).ParamName);
            Assert.Equal("maxResults", Assert.Throws<ArgumentException>(() => search.QuerySearch("pasta", 1, 0)).ParamName);
        }

        [Fact]
        public void EmptyResponseOrOneThatIsNotAFeedRaisesSearchError()
        {
            SearchException empty = ParseError(string.Empty);
            Assert.Equal(string.Empty, empty.Query);
            Assert.False(empty.ParseFailed);

            SearchException notAFeed = ParseError("Service unavailable");
            Assert.Equal("Service unavailable", notAFeed.Result);
            Assert.True(notAFeed.ParseFailed);
        }

        private static async Task<List<VideoSearchResult>> Search(string query, uint startIndex, uint maxResults)
        {
            var search = new YouTubeSearch();
            // The TrySet calls let a second event pass without throwing. WaitAsync fails the test
            // with a TimeoutException after 30 seconds if neither event fires.
            var done = new TaskCompletionSource<List<VideoSearchResult>>();
            search.SearchCompleted += (sender, results) => done.TrySetResult(results.Cast<VideoSearchResult>().ToList());
            search.SearchError += (sender, exception) => done.TrySetException(exception);
            search.QuerySearch(query, startIndex, maxResults);
            return await done.Task.WaitAsync(TimeSpan.FromSeconds(30));
        }

        private static SearchException ParseError(string result)
        {
            var search = new YouTubeSearch();
            SearchException error = null;
            search.SearchError += (sender, exception) => error = exception;
            // Calling the private parser directly skips the network. The error must be raised
            // before Invoke returns, because it is checked straight afterwards.
            typeof(YouTubeSearch).GetMethod("ParseSearchResult", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(search, new object[] { result });
            Assert.NotNull(error);
            return error;
        }
    }
}
