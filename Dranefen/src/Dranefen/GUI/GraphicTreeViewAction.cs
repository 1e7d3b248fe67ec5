/*
 * Tree view action kinds, with Unknown as the zero default value.
 */
namespace Dranefen.GUI {
	public enum GraphicTreeViewAction {
		Unknown,
		Collapse,
		Expand,
		Select,
		Deselect,
		NodeContextMenuStripShow,
		GeneralContextMenuStripShow,
	}
}
