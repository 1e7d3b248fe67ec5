/*
 * Handler delegate receiving thumbnail data event arguments, with no sender.
 */
namespace Dranefen.Thumbnails
{
	public delegate void StaticThumbnailDataEventHandler(ThumbnailDataEventArgs e);
}
