using Dranefen.General;

namespace Dranefen.Cultures
{
	/// <summary>
	/// An enumeration of supported cultures
	/// </summary>
	public enum Cultures
	{
		/// <summary>
		/// The English culture
		/// </summary>
		en_US = 0,
		/// <summary>
		/// The Hebrew culture
		/// </summary>
		he_IL = 1
	}
}
