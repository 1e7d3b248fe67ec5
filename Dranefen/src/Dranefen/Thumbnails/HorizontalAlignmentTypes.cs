namespace Dranefen.Thumbnails
{
	/// <summary>
	/// An enum specifying how to align the picture inside the box when there's free space horizontally
	/// </summary>
	public enum HorizontalAlignmentTypes
	{
		/// <summary>
		/// Pad empty space on left and top the original picture
		/// </summary>
		Left,

		/// <summary>
		/// Pad empty space on left and right centering the picture horizontally
		/// </summary>
		Center,

		/// <summary>
		/// Pad empty space on right and bottom the original picture
		/// </summary>
		Right
	}
}
