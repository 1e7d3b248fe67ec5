namespace Dranefen.Thumbnails
{
	/// <summary>
	/// An Enumeration for describing the possible
	/// thumbnail quality settings
	/// </summary>
	public enum ThumbnailQuality
	{
		/// <summary>
		/// Very low quality. Suitable for fast, responsive lists
		/// </summary>
		VeryLow = 10,
		/// <summary>
		/// Low quality. Suitable for a responsive list
		/// </summary>
		Low = 30,
		/// <summary>
		/// Normal quality. Suitable for most purposes
		/// </summary>
		Normal = 60,
		/// <summary>
		/// High quality. Suitable for high quality, more artifact free thumbnails
		/// </summary>
		High = 90,
		/// <summary>
		/// Very high quality. Use it *only* if the image appearance is vital
		/// </summary>
		VeryHigh = 100
	}
}
