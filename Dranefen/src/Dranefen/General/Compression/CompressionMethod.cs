using System;

namespace Dranefen.General.Compression
{
	/// <summary>
	/// An Enum for the various compression types
	/// </summary>
	public enum CompressionMethod
	{
		/// <summary>
		/// Whether the compression method is defined or not
		/// </summary>
		NotDefined,
		/// <summary>
		/// The GZip compression algorithm
		/// </summary>
		GZip,
		/// <summary>
		/// the Deflate Algorithm
		/// </summary>
		Deflate
	}
}
