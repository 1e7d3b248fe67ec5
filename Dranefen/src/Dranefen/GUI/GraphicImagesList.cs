using System.Collections.ObjectModel;

namespace Dranefen.GUI
{
	/// <summary>
	/// List of graphic images; also the data of a drag of images.
	/// </summary>
	public class GraphicImagesList:Collection<GraphicImage>
	{
	}
}
