/*
 * Signature of the event that checks each saved board state.
 */
namespace Dranefen.Showroom
{
	public delegate void BoardStateEventHandler(object sender, BoardStateEventArgs e);
}
