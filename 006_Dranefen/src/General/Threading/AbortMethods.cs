using System;

namespace Dranefen.General.Threading
{
	/// <summary>
	/// An Enum for the various thread abortion methods
	/// </summary>
	public enum AbortMethods
	{
		/// <summary>
		/// Should abort using the Abort method
		/// </summary>
		Aggresive,
		/// <summary>
		/// Should abort by setting a flag
		/// </summary>
		Soft,
	}
}
