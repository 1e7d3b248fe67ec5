/*
 * Declares the handler signature for events that report progress as ProgressEventArgs.
 */
namespace Dranefen.Showroom
{
	public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
