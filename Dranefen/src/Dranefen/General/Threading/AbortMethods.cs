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
		/// <summary>
		/// Should let the running commands complete, ignoring their errors, without waiting for them
		/// </summary>
		ComparleIgnoreErrorsDontWait,
		/// <summary>
		/// Should abort the running commands using the Abort method and wait for them
		/// </summary>
		OnlyCurrentCommand,
		/// <summary>
		/// Should abort using the Abort method without waiting
		/// </summary>
		Immediate,
	}
}
