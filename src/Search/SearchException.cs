using System;

namespace FreeYouTubeDownloader.Search
{
	/// <summary>
	/// The reason why a search failed, handed to whoever handles SearchError.
	/// </summary>
	public class SearchException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SearchException"/> class.
		/// </summary>
		/// <param name="message">The message that tells what failed.</param>
		/// <param name="query">The query as the user typed it.</param>
		/// <param name="result">The raw result of the search.</param>
		/// <param name="parseFailed">True when a result came but could not be parsed.</param>
		public SearchException(string message, string query, string result, bool parseFailed)
			: base(message)
		{
			Query = query;
			Result = result;
			ParseFailed = parseFailed;
		}

		/// <summary>
		/// Gets the query as the user typed it.
		/// </summary>
		public string Query { get; private set; }

		/// <summary>
		/// Gets the raw result of the search.
		/// </summary>
		public string Result { get; private set; }

		/// <summary>
		/// Gets a value indicating whether a result came but could not be parsed.
		/// </summary>
		public bool ParseFailed { get; private set; }
	}
}
