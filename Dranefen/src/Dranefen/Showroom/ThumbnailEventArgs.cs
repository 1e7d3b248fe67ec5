using System;

namespace Dranefen.Showroom
{
	/// <summary>A thumbnail of the showroom that an event is about.</summary>
	public class ThumbnailEventArgs : EventArgs
	{
		public Thumbnail Thumbnail;
	}
}
