#region Using Directives
using System.Drawing;
using Dranefen.FlickrServices;
#endregion

namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines event arguments for the event raised when the download of a photo is finished.
    /// </summary>
    public class PhotoDownloadFinishedEventArgs : PhotoDownloadEventArgs
    {
        #region Fields
        /// <summary>
        /// The same bitmap reference is handed to every handler, so it should not be disposed while
        /// other handlers may still use it.
        /// </summary>
        Bitmap m_downloadedBitmap;
        /// <summary>
        /// Per the constructor's own documentation this may have no value when the photo was not
        /// saved to disk.
        /// </summary>
        string m_photoLocation;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PhotoDownloadFinishedEventArgs"/> class.
        /// </summary>
        /// <param name="photoDetails">Details of the photo.</param>
        /// <param name="photoLocation">Where the photo was saved on the hard-drive (if any).</param>
        /// <param name="downloadedBitmap">The downloaded bitmap.</param>
        public PhotoDownloadFinishedEventArgs(FullPhotoDetails photoDetails, string photoLocation, Bitmap downloadedBitmap)
            : base(photoDetails)
        {
            // Both values are stored as passed, and either may be null.
            this.m_photoLocation = photoLocation;
            this.m_downloadedBitmap = downloadedBitmap;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets where the photo was saved on the hard-drive (if any).
        /// </summary>
        public string PhotoLocation
        {
            get { return this.m_photoLocation; }
        }

        /// <summary>
        /// Gets the downloaded bitmap.
        /// </summary>
        /// <value>The downloaded bitmap.</value>
        public Bitmap DownloadedBitmap
        {
            get { return this.m_downloadedBitmap; }
        }
        #endregion
    }
}
