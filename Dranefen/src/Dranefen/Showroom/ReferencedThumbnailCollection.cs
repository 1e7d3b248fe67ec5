using System.Collections.Generic;

namespace Dranefen.Showroom
{
	/// <summary>A list of thumbnails that belong to boards (selected, dragged, waiting for a texture). Adding and removing lock the list.</summary>
	public class ReferencedThumbnailCollection : List<Thumbnail>
	{
		public void Add(ref Thumbnail thumbnail)
		{
			lock (this) this.Add(thumbnail);
		}

		public void Remove(ref Thumbnail thumbnail)
		{
			lock (this) this.Remove(thumbnail);
		}

		public bool Contains(ref Thumbnail thumbnail)
		{
			return this.Contains(thumbnail);
		}

		public bool IsThumbnailInList(ref Thumbnail thumbnail)
		{
			return this.Contains(thumbnail);
		}

		public int GetThumbnailIndex(ref Thumbnail thumbnail)
		{
			return this.IndexOf(thumbnail);
		}

		/// <summary>The image files of the thumbnails, in order.</summary>
		public string[] GetFileNames()
		{
			return this.ConvertAll(delegate(Thumbnail thumbnail) { return thumbnail.Info.FullName; }).ToArray();
		}
	}
}
