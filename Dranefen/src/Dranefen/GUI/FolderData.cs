using System.Collections.Generic;
using System.IO;

namespace Dranefen.GUI
{
	/// <summary>
	/// Files and sub-folders of one folder.
	/// </summary>
	public class FolderData
	{
		#region .Variables.
		private string path=null;                                                       // Path of folder.
		private List<string> files=new List<string>();                                  // Paths of files matching the patterns.
		private List<string> subFolders=new List<string>();                             // Paths of sub-folders.
		internal string fileName=null;                                                  // Cache file of this data.
		#endregion

		#region .Constructors.
		/// <summary>
		/// Creates empty folder data (for serialization).
		/// </summary>
		public FolderData()
		{
		}

		/// <summary>
		/// Reads folder data from disk.
		/// </summary>
		/// <param name="path">Path of folder.</param>
		/// <param name="patterns">Search patterns of files.</param>
		public FolderData(string path,string[] patterns)
		{
			this.path=path;
			foreach(string pattern in patterns)
				files.AddRange(Directory.GetFiles(path,pattern));
			files.Sort();
			subFolders.AddRange(Directory.GetDirectories(path));
			subFolders.Sort();
		}
		#endregion

		#region .Properties.
		/// <summary>
		/// Gets or sets the path of folder.
		/// </summary>
		public string Path
		{
			get{return path;}
			set{path=value;}
		}

		/// <summary>
		/// Gets the paths of files matching the patterns.
		/// </summary>
		public List<string> Files{get{return files;}}

		/// <summary>
		/// Gets the paths of sub-folders.
		/// </summary>
		public List<string> SubFolders{get{return subFolders;}}
		#endregion

		#region .Methods.
		/// <summary>
		/// Sets the cache file of this data.
		/// </summary>
		/// <param name="fileName">Path of cache file.</param>
		public void SetFileName(string fileName)
		{
			this.fileName=fileName;
		}
		#endregion
	}
}
