using System.Collections.Generic;

namespace FreeYouTubeDownloader.Search
{
	/// <summary>
	/// A base class for objects that would provide search functions
	/// </summary>
	public abstract class BaseSearch
	{
		/// <summary>
		/// Occurs when a searching completed.
		/// </summary>
		public event SearchResultEventHandler SearchCompleted;

		/// <summary>
		/// Occurs when a search is failed.
		/// </summary>
		public event SearchErrorEventHandler SearchError;

		/// <summary>
		/// Raises the search completed event.
		/// </summary>
		/// <param name="results">The search results.</param>
		protected void RaiseSearchCompleted(IEnumerable<SearchResult> results)
		{
			// The events have no subscribers until a handler is attached, so the event is checked
			// for null before it is raised.
			if (SearchCompleted != null)
			{
				// Handlers run on the calling thread, in order. The results passed to them may be
				// a deferred sequence that is only read when a handler enumerates it.
				SearchCompleted(this, results);
			}
		}

		/// <summary>
		/// Raises the search error event.
		/// </summary>
		/// <param name="exception">The exception contains information about the reason.</param>
		protected void RaiseSearchError(SearchException exception)
		{
			// With no subscriber attached, the error is dropped without notice.
			if (SearchError != null)
			{
				SearchError(this, exception);
			}
		}

		/// <summary>
		/// Querying the string for searching.
		/// </summary>
		/// <param name="query">The string query.</param>
		/// <param name="startIndex">The start index.</param>
		/// <param name="maxResults">The max results.</param>
		public abstract void QuerySearch(string query, uint startIndex, uint maxResults);

		/// <summary>
		/// Parses the search result from the incoming string.
		/// </summary>
		/// <param name="result">The query result.</param>
		protected abstract void ParseSearchResult(string result);

		/// <summary>
		/// Holds the query text as the user typed it, before any URL encoding, so error reports can
		/// show it.
		/// </summary>
		protected string Query;

		/// <summary>
		/// Delegates the search results.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="results">The results.</param>
		public delegate void SearchResultEventHandler(object sender, IEnumerable<SearchResult> results);

		
		/// <summary>
		/// Delegates on a search error.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="exception">The exception.</param>
		public delegate void SearchErrorEventHandler(object sender, SearchException exception);
	}
}
