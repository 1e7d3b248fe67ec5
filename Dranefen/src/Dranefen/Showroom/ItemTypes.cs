namespace Dranefen.Showroom
{
	/// <summary>The kinds of showroom items.</summary>
	public enum ItemTypes
	{
		Board,
		Thumbnail,
		Camera
	}
}
