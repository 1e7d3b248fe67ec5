using System.Collections.Generic;

namespace Dranefen.Showroom.Albums
{
	/// <summary>A named list of image files.</summary>
	public class Album
	{
		public string Name;

		public List<string> Images = new List<string>();

		public override string ToString()
		{
			return this.Name;
		}
	}
}
