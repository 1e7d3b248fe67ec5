/*
 * Six control states numbered 0 to 5, not flags: Disabled | Focused equals Hover (3).
 */
namespace Dranefen.GUI {
	public enum ControlStates {
		Active = 0x0,
		Disabled = 0x1,
		Focused = 0x2,
		Hover = 0x3,
		Normal = 0x4,
		Pushed = 0x05,
	}
}
