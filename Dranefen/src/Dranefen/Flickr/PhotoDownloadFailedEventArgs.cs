#region Using Directives
using System;
using Dranefen.FlickrServices;
#endregion

namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines event arguments for the event raised when a photo fails to download.
    /// </summary>
    public class PhotoDownloadFailedEventArgs : PhotoDownloadEventArgs
    {
        #region Fields
        /// <summary>
        /// The exception that stopped the download, as supplied by whoever raised the event, with
        /// no null check.
        /// </summary>
        Exception m_failException;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PhotoDownloadFailedEventArgs"/> class.
        /// </summary>
        /// <param name="photoDetails">Details of the photo.</param>
        /// <param name="failException">The fail exception.</param>
        public PhotoDownloadFailedEventArgs(FullPhotoDetails photoDetails, Exception failException)
            : base(photoDetails)
        {
            // The base constructor runs first, so a null photoDetails fails there before this line
            // is reached.
            this.m_failException = failException;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the fail exception.
        /// </summary>
        /// <value>The fail exception.</value>
        public Exception FaileException
        {
            get { return this.m_failException; }
        }
        #endregion
    }
}
