/*
 * Handles a showroom's context menu request; setting Cancel keeps it closed.
 */
namespace Dranefen.Showroom
{
	public delegate void ContextMenuShow(ShowroomBase sender, ContextItemEventArgs e);
}
