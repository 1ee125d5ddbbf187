using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using FreeYouTubeDownloader.Common;
using FreeYouTubeDownloader.Debug;

namespace FreeYouTubeDownloader.Search
{
	/// <summary>
	/// A class implements the searching mechanism in YouTube.
	/// </summary>
	public sealed class YouTubeSearch : BaseSearch
	{
		/// <summary>
		/// URL for querying the GData YouTube.
		/// </summary>
		private const string GdataYoutubeQueryUrlFormat = "http://gdata.youtube.com/feeds/api/videos?q={0}&start-index={1}&max-results={2}&v=2";

		/// <summary>
		/// The atom namespace.
		/// </summary>
		private readonly XNamespace _xmlns;

		/// <summary>
		/// The media namespace.
		/// </summary>
		private readonly XNamespace _media;
		
		/// <summary>
		/// The yt namespace.
		/// </summary>
		private readonly XNamespace _yt;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="YouTubeSearch"/> class with the feed's namespaces.
		/// </summary>
		public YouTubeSearch()
		{
			_xmlns = "http://www.w3.org/2005/Atom";
			_media = "http://search.yahoo.com/mrss/";
			_yt = "http://gdata.youtube.com/schemas/2007";
		}

		/// <summary>
		/// Querying the string by search.
		/// </summary>
		/// <param name="query">The string query.</param>
		/// <param name="startIndex">The start index.</param>
		/// <param name="maxResults">The max results.</param>
		/// <exception cref="System.ArgumentException">
		/// "Not null, not empty, not white space"
		/// or
		/// 1 is min value
		/// or
		/// 1 is min value
		/// </exception>
		public override void QuerySearch(string query, uint startIndex, uint maxResults)
		{
			Log.Trace("CALL YouTubeSearch.QuerySearch(string, uint, uint)");

			// Null, empty or whitespace queries are rejected before any request is made.
			if (string.IsNullOrWhiteSpace(query))
			{
				throw new ArgumentException("Not null, not empty, not white space", "query");
			}

			// The feed's start index starts at 1, so 0 is rejected. For example, the second page
			// of 10 results starts at 11.
			if (startIndex == 0)
			{
				throw new ArgumentException("1 is min value", "startIndex");
			}

			// At least one result must be asked for.
			if (maxResults == 0)
			{
				throw new ArgumentException("1 is min value", "maxResults");
			}

			// Stored before the spaces are replaced, so error reports show the text the user
			// entered.
			Query = query;
			// Spaces become '+' for the URL query string, and other reserved characters are
			// percent-encoded, so the text cannot end the q parameter or add another.
			query = System.Net.WebUtility.UrlEncode(query);

			string url = string.Format(GdataYoutubeQueryUrlFormat, query, startIndex, maxResults);
			// ParseSearchResult receives the response body as a string.
			HttpUtil.Instance.GetData(url, ParseSearchResult, "GET");
		}

		/// <summary>
		/// Parses the search result from the incoming string.
		/// </summary>
		/// <param name="result">The query result.</param>
		protected override void ParseSearchResult(string result)
		{
			Log.Trace("CALL YouTubeSearch.ParseSearchResult(string)");

			// An empty response raises an error with an empty query field instead of trying to
			// parse it.
			if (string.IsNullOrEmpty(result))
			{
				RaiseSearchError(new SearchException("The result of search cannot be empty", String.Empty, result, false));
				return;
			}

			try
			{
				XDocument xDoc = XDocument.Load(new StringReader(result));
				// This query is deferred. Entries are read only when a handler enumerates the
				// results, which happens inside RaiseSearchCompleted while still in this try
				// block. Results enumerated later are read outside this try block.
				IEnumerable<VideoSearchResult> results = from entry in xDoc.Root.Elements(_xmlns + "entry")
					                                       let grp = entry.Element(_media + "group")
					                                       select new VideoSearchResult
					                                       {
						                                       // Every entry must have a media group with a player
						                                       // element, an "mqdefault" thumbnail (First throws
						                                       // otherwise), a duration with seconds, and a
						                                       // videoid. If any is missing, an exception is
						                                       // thrown.
						                                       Title = (string)grp.Element(_media + "title"),
						                                       Description = (string)grp.Element(_media + "description"),
						                                       Url = (string)grp.Element(_media + "player").Attribute("url"),
						                                       Thumbnail = (from e in grp.Elements(_media + "thumbnail")
																		            where (string)e.Attribute(_yt + "name") == "mqdefault"
																		            select (string)e.Attribute("url")).First(),
						                                       Duration = (uint)grp.Element(_yt + "duration").Attribute("seconds"),
						                                       HasHD = (entry.Element(_yt + "hd") != null),
						                                       Id = grp.Element(_yt + "videoid").Value
					                                       };
				// The sequence is passed on without being read first. Each time it is enumerated,
				// the XML is read again and new result objects are built.
				RaiseSearchCompleted(results);
			}
			catch (Exception exception)
			{
				// Parse failures carry the user's original query and the raw response so they can
				// be reported.
				RaiseSearchError(new SearchException(exception.Message, this.Query, result, true));
			}
		}
	}
}
