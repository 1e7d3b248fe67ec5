using System.Collections.Generic;

namespace Dranefen.Showroom.Albums
{
	/// <summary>The albums, in the order they were made.</summary>
	public class AlbumsList : List<Album>
	{
	}
}
