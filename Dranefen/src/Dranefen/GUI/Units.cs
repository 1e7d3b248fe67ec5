/*
 * Measurement units; default(Units) is unknwon, listed before inches, cm, mm, points, picas.
 */
namespace Dranefen.GUI {
	public enum Units {
		unknwon,
		inches,
		cm,
		mm,
		points,
		picas,
    }
}
