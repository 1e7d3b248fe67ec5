using System.Xml.Serialization;

namespace Dranefen.GUI
{
	/// <summary>
	/// Cache of folder data with thumbnail tiles.
	/// </summary>
	public class ExtendedCachedFoldersCollection:CachedFoldersCollection
	{
		#region .Constructors.
		/// <summary>
		/// Creates cache in folder.
		/// </summary>
		/// <param name="cacheFolder">Folder of cache files.</param>
		public ExtendedCachedFoldersCollection(string cacheFolder):base(cacheFolder)
		{
		}
		#endregion

		#region .Overrided.
		/// <summary>
		/// Reads folder data with tiles from disk.
		/// </summary>
		protected override FolderData GetCachedFolder(string path,string[] patterns)
		{
			return new ExtendedFolderData(path,patterns);
		}

		/// <summary>
		/// Gets serializer of folder data with tiles.
		/// </summary>
		protected override XmlSerializer GetSerializer()
		{
			return new XmlSerializer(typeof(ExtendedFolderData));
		}
		#endregion
	}
}
