namespace Dranefen.General
{
	/// <summary>
	/// Provides an interface to file information that builds itself
	/// when set and can be used as an efficient filename based
	/// component (constructor parameter for example)
	/// </summary>
	public interface IReadonlyFilenameBuilder
	{
		/// <summary>
		/// Returns the title part of the filename
		/// </summary>
		string Title { get; }

		/// <summary>
		/// Retrieves all of the extensions
		/// </summary>
		string Extension { get; }

		/// <summary>
		/// Retrieves the name, without the ending
		/// </summary>
		string ShortName { get; }

		/// <summary>
		/// Gets only the path, without a file name or a trailing slash
		/// </summary>
		string Path { get; }

		/// <summary>
		/// Retrieves the full, combined path with file extension, and without a trailing slash
		/// </summary>
		string FullName { get; }

		/// <summary>
		/// Redeclared only for visibility; any implementing class satisfies it through
		/// object.ToString even without an override.
		/// </summary>
		string ToString();
	}
}
