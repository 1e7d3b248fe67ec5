using System;

namespace Dranefen.Thumbnails
{
	/// <summary>
	/// Holds the number of items a process went through
	/// </summary>
	public class ProcessCountEventArgs : EventArgs
	{
		private int _count;

		public ProcessCountEventArgs(int count)
		{
			_count = count;
		}

		public int Count
		{
			get { return _count; }
		}
	}
}
