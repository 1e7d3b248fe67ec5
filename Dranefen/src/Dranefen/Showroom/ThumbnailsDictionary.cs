/*
 * Indexes thumbnails by the full path of their image file, with several thumbnails allowed per
 * path, so every thumbnail showing a file can be found from that path. Every read and change locks
 * the inner dictionary; GetThumbnail hands out copies, and a path is dropped once its last
 * thumbnail is removed.
 */
using System;
using System.Collections.Generic;

namespace Dranefen.Showroom
{
	/// <summary>All thumbnails, found by the full path of their image file.</summary>
	public class ThumbnailsDictionary : IUpdatableThumbnailsDictionary
	{
		/// <summary>
		/// Paths differing only in case, such as A.JPG and a.jpg, share one entry.
		/// </summary>
		private readonly Dictionary<string, List<Thumbnail>> thumbnails = new Dictionary<string, List<Thumbnail>>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Returns the thumbnails showing the file; the list is empty when there are none.</summary>
		public List<Thumbnail> GetThumbnail(string path)
		{
			lock (this.thumbnails)
			{
				List<Thumbnail> list;
				if (this.thumbnails.TryGetValue(path, out list))
					return new List<Thumbnail>(list);
				return new List<Thumbnail>();
			}
		}

		void IUpdatableThumbnailsDictionary.Add(Thumbnail thumbnail)
		{
			lock (this.thumbnails)
			{
				List<Thumbnail> list;
				if (!this.thumbnails.TryGetValue(thumbnail.Info.FullName, out list))
					this.thumbnails.Add(thumbnail.Info.FullName, list = new List<Thumbnail>());
				// Adding the same thumbnail twice leaves a single entry for it.
				if (!list.Contains(thumbnail))
					list.Add(thumbnail);
			}
		}

		void IUpdatableThumbnailsDictionary.Remove(Thumbnail thumbnail)
		{
			lock (this.thumbnails)
			{
				List<Thumbnail> list;
				if (this.thumbnails.TryGetValue(thumbnail.Info.FullName, out list) && list.Remove(thumbnail) && list.Count == 0)
					this.thumbnails.Remove(thumbnail.Info.FullName);
			}
		}
	}
}
