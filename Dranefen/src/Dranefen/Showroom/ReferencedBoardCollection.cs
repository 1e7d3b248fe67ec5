using System.Collections.Generic;

namespace Dranefen.Showroom
{
	/// <summary>A list of boards (the selected ones).</summary>
	public class ReferencedBoardCollection : List<Board>
	{
	}
}
