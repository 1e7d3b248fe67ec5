/*
 * Skin choice; Default is the zero value, followed by Inherit and Custom.
 */
namespace Dranefen.GUI {
	public enum SkinType {
		Default,
		Inherit,
		Custom,
	}
}
