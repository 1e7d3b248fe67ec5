/*
 * Selection modes; None comes last, so the zero default is Single.
 */
namespace Dranefen.GUI {
	public enum SelectionTypes {
		Single,
		Range,
		Multiple,
		MultipleRange,
		None,
	}
}
