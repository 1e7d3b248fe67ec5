namespace Dranefen.General
{
	/// <summary>
	/// Like IReadonlyFilenameBuilder, but Title, Extension and ShortName are settable; Path and
	/// FullName stay read-only.
	/// </summary>
	public interface IShortFilenameBuilder
	{
		/// <summary>
		/// Returns the title part of the filename
		/// </summary>
		string Title { get; set; }

		/// <summary>
		/// Retrieves all of the extensions
		/// </summary>
		string Extension { get; set; }

		/// <summary>
		/// Retrieves the name, without the ending
		/// </summary>
		string ShortName { get; set; }

		/// <summary>
		/// Gets only the path, without a file name or a trailing slash
		/// </summary>
		string Path { get; }

		/// <summary>
		/// Retrieves the full, combined path with file extension, and without a trailing slash
		/// </summary>
		string FullName { get; }

		string ToString();
	}
}
