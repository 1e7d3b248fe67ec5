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
		VeryHigh = 1024,
		/// <summary>
		/// 64 pixels
		/// </summary>
		Size64 = VeryLow,
		/// <summary>
		/// 128 pixels
		/// </summary>
		Size128 = Low,
		/// <summary>
		/// 256 pixels
		/// </summary>
		Size256 = Normal,
		/// <summary>
		/// 512 pixels
		/// </summary>
		Size512 = High,
		/// <summary>
		/// 1024 pixels
		/// </summary>
		Size1024 = VeryHigh
	}
}
