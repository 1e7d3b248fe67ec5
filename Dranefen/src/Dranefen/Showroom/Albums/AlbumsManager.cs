/*
 * Reads the album list from an XML file when the manager is created and rewrites the whole file
 * from that list on each save.
 */
using System.IO;
using System.Xml.Serialization;

namespace Dranefen.Showroom.Albums
{
	/// <summary>Keeps the albums in their data file.</summary>
	public class AlbumsManager
	{
		private static readonly XmlSerializer serializer = new XmlSerializer(typeof(AlbumsList));
		private readonly string fileName;
		private readonly AlbumsList albums = new AlbumsList();

		public AlbumsManager(string fileName)
		{
			this.fileName = fileName;
			// With no file yet, the empty list from the field initializer is kept, so the first
			// save creates the file.
			if (File.Exists(fileName))
				using (FileStream stream = File.OpenRead(fileName))
					this.albums = (AlbumsList)serializer.Deserialize(stream);
		}

		public AlbumsList Albums
		{
			get { return this.albums; }
		}

		public void SaveAlbums()
		{
			using (FileStream stream = File.Create(this.fileName))
				serializer.Serialize(stream, this.albums);
		}
	}
}
