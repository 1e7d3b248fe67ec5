using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Dranefen.General.ImageManagement
{
	/// <summary>
	/// Validates a class to become a consumer of an image in manip object
	/// </summary>
	public interface IImageConsumer
	{
		/// <summary>
		/// The friendly name of the consumer
		/// </summary>
		string FriendlyName
		{
			// Read-only through this interface; each implementation decides the text and may
			// compute it on every read.
			get;
		}

		/// <summary>
		/// A method to force the consumer to release the image
		/// </summary>
		/// <param name="forced">whether the release was forced or not</param>
		/// <returns>Whether the consumer was capable of releasing the image or not</returns>
		bool TryReleaseImage(bool forced);
	}
}
