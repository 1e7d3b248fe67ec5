/*
 * Declares the handler signature for showroom item mouse events.
 */
namespace Dranefen.Showroom
{
	public delegate void ItemEventHandler(object sender, ItemEventArgs e);
}
