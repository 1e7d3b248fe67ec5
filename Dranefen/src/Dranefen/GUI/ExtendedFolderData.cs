using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml.Serialization;

namespace Dranefen.GUI
{
	/// <summary>
	/// Folder data with the thumbnail tiles of the folder.
	/// </summary>
	public class ExtendedFolderData:FolderData
	{
		#region .Variables.
		private Bitmap smallImage=null,mediumImage=null,largeImage=null;                // Tiles of folder.
		#endregion

		#region .Constructors.
		/// <summary>
		/// Creates empty folder data (for serialization).
		/// </summary>
		public ExtendedFolderData()
		{
		}

		/// <summary>
		/// Reads folder data from disk.
		/// </summary>
		/// <param name="path">Path of folder.</param>
		/// <param name="patterns">Search patterns of files.</param>
		public ExtendedFolderData(string path,string[] patterns):base(path,patterns)
		{
		}
		#endregion

		#region .Properties.
		/// <summary>
		/// Gets or sets the small tile.
		/// </summary>
		[XmlIgnore]
		public Bitmap SmallImage
		{
			get{return smallImage;}
			set{smallImage=value;}
		}

		/// <summary>
		/// Gets or sets the medium tile.
		/// </summary>
		[XmlIgnore]
		public Bitmap MediumImage
		{
			get{return mediumImage;}
			set{mediumImage=value;}
		}

		/// <summary>
		/// Gets or sets the large tile.
		/// </summary>
		[XmlIgnore]
		public Bitmap LargeImage
		{
			get{return largeImage;}
			set{largeImage=value;}
		}

		/// <summary>
		/// Gets or sets the small tile as PNG (for serialization).
		/// </summary>
		public byte[] SmallImageData
		{
			get{return toPng(smallImage);}
			set{smallImage=fromPng(value);}
		}

		/// <summary>
		/// Gets or sets the medium tile as PNG (for serialization).
		/// </summary>
		public byte[] MediumImageData
		{
			get{return toPng(mediumImage);}
			set{mediumImage=fromPng(value);}
		}

		/// <summary>
		/// Gets or sets the large tile as PNG (for serialization).
		/// </summary>
		public byte[] LargeImageData
		{
			get{return toPng(largeImage);}
			set{largeImage=fromPng(value);}
		}
		#endregion

		#region .Methods.
		// Encode tile.
		private static byte[] toPng(Bitmap image)
		{
			if(image==null)return null;

			using(MemoryStream stream=new MemoryStream())
			{
				image.Save(stream,ImageFormat.Png);
				return stream.ToArray();
			}
		}

		// Decode tile.
		private static Bitmap fromPng(byte[] data)
		{
			if(data==null)return null;

			using(MemoryStream stream=new MemoryStream(data))
			using(Bitmap image=new Bitmap(stream))
				return new Bitmap(image);
		}
		#endregion
	}
}
