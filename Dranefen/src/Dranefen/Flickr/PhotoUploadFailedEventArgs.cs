#region Using Directives
using System;
#endregion

namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines event arguments for events relating to a failed Flickr photo upload operation.
    /// </summary>
    public class PhotoUploadFailedEventArgs : PhotoUploadEventArgs
    {
        #region Fields
        /// <summary>
        /// The exception that caused the upload to fail, stored without a null check.
        /// </summary>
        Exception m_failException;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PhotoUploadFailedEventArgs"/> class.
        /// </summary>
        /// <param name="sourceImage">The location on the hard-drive of the source image.</param>
        /// <param name="failException">The fail exception.</param>
        public PhotoUploadFailedEventArgs(string sourceImage, Exception failException)
            : base(sourceImage)
        {
            // Kept under the FaileException property name, which matches the download-failed
            // arguments.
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
