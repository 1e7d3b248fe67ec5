namespace Dranefen.Thumbnails
{
	/// <summary>
	/// An enum specifying the standard thumbnail sizes
	/// </summary>
	public enum ThumbnailSize
	{
		/// <summary>
		/// Unknown size
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Very low size
		/// </summary>
		VeryLow = 64,
		/// <summary>
		/// Low size
		/// </summary>
		Low = 128,
		/// <summary>
		/// Normal size
		/// </summary>
		Normal = 256,
		/// <summary>
		/// High size
		/// </summary>
		High = 512,
		/// <summary>
		/// Very High Size
		/// </summary>
		VeryHigh = 1024
	}
}
