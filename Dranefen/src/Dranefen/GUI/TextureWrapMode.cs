/*
 * Texture fill modes; Tile is the zero value and so the default.
 */
namespace Dranefen.GUI {
	public enum TextureWrapMode {
		Tile,
		Stretch,
		None,
	}
}
