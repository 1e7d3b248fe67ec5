/*
 * Records one cached thumbnail: the source image path, the requested size and frame, the source's
 * last write time, and where the thumbnail file is stored.
 */
using System;
using System.Drawing;
using System.IO;

namespace Dranefen.Thumbnails
{
	#region ThumbnailData
	/// <summary>
	/// Describes a cached thumbnail of an image
	/// </summary>
	public class ThumbnailData
	{
		#region Constructors
		public ThumbnailData()
		{
		}

		public ThumbnailData(FileInfo imageFile, Size size, int frame)
		{
			Path = imageFile.FullName;
			Size = size;
			Frame = frame;
			LastWrite = imageFile.LastWriteTime;
			// Each entry gets a fresh GUID-based file name in the thumbnails folder, so entries do
			// not share a file.
			ThumbnailPath = System.IO.Path.Combine(ThumbnailsManager.ThumbnailsFolder, Guid.NewGuid().ToString("N") + ThumbnailsManager.ThumbnailExtension);
		}
		#endregion

		#region Public Properties
		public string Path { get; set; }

		public Size Size { get; set; }

		public int Frame { get; set; }

		public DateTime LastWrite { get; set; }

		public string ThumbnailPath { get; set; }

		/// <summary>
		/// Left out of the saved XML index.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public bool ProcessedNow { get; set; }
		#endregion
	}
	#endregion
}
