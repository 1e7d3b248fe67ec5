using System.Drawing;

namespace Dranefen.GUI {
	/// <summary>
	/// The nine images sliced from a skin image, named as the rectangles of ImageCoords.
	/// </summary>
	public class ImagesStructure {
		public Bitmap TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight;
	}
}
