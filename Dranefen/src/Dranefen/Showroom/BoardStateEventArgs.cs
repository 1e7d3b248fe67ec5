using System;

namespace Dranefen.Showroom
{
	/// <summary>A saved board state to validate; setting Remove drops it.</summary>
	public class BoardStateEventArgs : EventArgs
	{
		public string Identifier;
		public bool Remove;
	}
}
