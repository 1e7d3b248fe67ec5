using System;

namespace Dranefen.Thumbnails
{
	/// <summary>
	/// Holds the thumbnail an event is about
	/// </summary>
	public class ThumbnailDataEventArgs : EventArgs
	{
		private ThumbnailData _thumbnail;

		public ThumbnailDataEventArgs(ThumbnailData thumbnail)
		{
			_thumbnail = thumbnail;
		}

		public ThumbnailData Thumbnail
		{
			get { return _thumbnail; }
		}
	}
}
