using System.Drawing;

namespace Dranefen.GUI {
	/// <summary>
	/// The nine source rectangles that a skin image is sliced into: four corners, four edges and the
	/// centre.
	/// </summary>
	public class ImageCoords {
		public Rectangle TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight;
	}
}
