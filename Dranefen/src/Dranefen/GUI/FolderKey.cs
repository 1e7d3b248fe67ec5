using System.Security.Cryptography;
using System.Text;

namespace Dranefen.GUI
{
	/// <summary>
	/// Key of a cached folder: its path and search patterns.
	/// </summary>
	public class FolderKey
	{
		#region .Variables.
		private string key=null;                                                        // Folder and patterns in one text.
		#endregion

		#region .Constructors.
		/// <summary>
		/// Creates key of folder.
		/// </summary>
		/// <param name="folder">Path of folder.</param>
		/// <param name="patterns">Search patterns of files.</param>
		public FolderKey(string folder,string[] patterns)
		{
			key=folder+"|"+string.Join("|",patterns);
		}
		#endregion

		#region .Methods.
		/// <summary>
		/// Gets the name of the cache file of folder; the same in every run.
		/// </summary>
		/// <returns>File name.</returns>
		public string GetFileName()
		{
			StringBuilder name=new StringBuilder();
			using(MD5 md5=MD5.Create())
				foreach(byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(key)))
					name.Append(b.ToString("x2"));
			return name.Append(".xml").ToString();
		}

		/// <summary>
		/// Gets hash code of key.
		/// </summary>
		/// <returns>Hash code.</returns>
		public override int GetHashCode()
		{
			return key.GetHashCode();
		}

		/// <summary>
		/// Compares keys.
		/// </summary>
		/// <param name="obj">Other key.</param>
		/// <returns>True for the same folder and patterns.</returns>
		public override bool Equals(object obj)
		{
			FolderKey other=obj as FolderKey;
			return other!=null && other.key==key;
		}
		#endregion
	}
}
