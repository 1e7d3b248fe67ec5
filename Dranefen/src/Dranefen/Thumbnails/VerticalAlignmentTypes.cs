namespace Dranefen.Thumbnails
{
	/// <summary>
	/// An enum specifying how to align the picture inside the box when there's free space vertically
	/// </summary>
	public enum VerticalAlignmentTypes
	{
		/// <summary>
		/// Pad empty space on Top and left the original picture
		/// </summary>
		Top,

		/// <summary>
		/// Pad empty space on Top and Bottom centering the picture vertically
		/// </summary>
		Center,

		/// <summary>
		/// Pad empty space on Bottom and right the original picture
		/// </summary>
		Bottom
	}
}
