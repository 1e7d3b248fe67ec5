/*
 * Three-valued switch where True is 0, so an unset field reads True, not Default.
 */
namespace Dranefen.GUI {
	public enum ExpandedBoolean {
		True,
		False,
		Default,
	}
}
