/*
 * Contract for an owner of a GraphicImagesList: it is told of each add, remove and clear, and
 * supplies the current selection plus mask, normal, selected and hover border bitmaps.
 */
using System.Drawing;
namespace Dranefen.GUI {
	public interface IGraphicImagesListHolder {
		void OnAdd(GraphicImage image, bool reposition);
		void OnRemove(GraphicImage image, bool reposition);
		void OnClear();

		GraphicImagesList CurrentSelection { get; }
		Bitmap BorderMaskImage { get; }
		Bitmap BorderImage { get; }
		Bitmap SelectedBorderImage { get; }
		Bitmap HoverBorderImage { get; }
	}
}
