/*
 * Handler delegate receiving a processed-item count, with no sender parameter.
 */
namespace Dranefen.Thumbnails
{
	public delegate void StaticProcessCountEventHandler(ProcessCountEventArgs e);
}
