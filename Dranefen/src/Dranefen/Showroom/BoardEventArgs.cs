/*
 * Names the board an event concerns; null when focus is cleared.
 */
using System;

namespace Dranefen.Showroom
{
	public class BoardEventArgs : EventArgs
	{
		public Board Board;
	}
}
