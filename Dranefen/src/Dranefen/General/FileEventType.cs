namespace Dranefen.General
{
	/// <summary>
	/// An enum describing the kind of event that happened to a file
	/// </summary>
	public enum FileEventType
	{
		/// <summary>
		/// No event
		/// </summary>
		None = 0,
		/// <summary>
		/// The file was deleted
		/// </summary>
		Deleted = 1,
		/// <summary>
		/// The file was changed
		/// </summary>
		Changed = 2,
		/// <summary>
		/// The file was moved
		/// </summary>
		Moved = 3,
		/// <summary>
		/// The file was copied
		/// </summary>
		Copied = 4
	}
}
