namespace FreeYouTubeDownloader.Search
{
	/// <summary>
	/// A search result that is a video.
	/// </summary>
	public class VideoSearchResult : SearchResult
	{
		/// <summary>
		/// Gets or sets the url of the thumbnail of the video.
		/// </summary>
		public string Thumbnail { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether the video is offered in HD.
		/// </summary>
		public bool HasHD { get; set; }
	}
}
