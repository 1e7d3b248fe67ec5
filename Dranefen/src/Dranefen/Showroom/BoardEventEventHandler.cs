/*
 * Signature of the board added, removed and focus-changed events.
 */
namespace Dranefen.Showroom
{
	public delegate void BoardEventEventHandler(object sender, BoardEventArgs e);
}
