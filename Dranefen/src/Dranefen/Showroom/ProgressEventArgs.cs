using System;

namespace Dranefen.Showroom
{
	public class ProgressEventArgs : EventArgs
	{
		/// <summary>The progress from 0 to 1.</summary>
		public float Progress;
	}
}
