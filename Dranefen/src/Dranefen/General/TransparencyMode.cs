namespace Dranefen.General
{
	/// <summary>
	/// An enum describing how a color key is treated
	/// </summary>
	public enum TransparencyMode
	{
		/// <summary>
		/// The color key is transparent
		/// </summary>
		ColorKeyTransparent = 0,
		/// <summary>
		/// The color key is opaque
		/// </summary>
		ColorKeyOpaque = 1,
		/// <summary>
		/// The color key is transparent
		/// </summary>
		Key = ColorKeyTransparent
	}
}
