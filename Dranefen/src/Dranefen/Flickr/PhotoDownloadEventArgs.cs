#region Using Directives
using System;
using Dranefen.FlickrServices;
#endregion

namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines event arguments for events relating to the downloading of images from Flickr.
    /// </summary>
    public class PhotoDownloadEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// The photo ID is copied out when the object is built, so it stays fixed even if the
        /// details object changes later.
        /// </summary>
        FullPhotoDetails m_photoDetails;
        string m_photoID;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PhotoDownloadEventArgs"/> class.
        /// </summary>
        /// <param name="photoDetails">Details of the photo.</param>
        public PhotoDownloadEventArgs(FullPhotoDetails photoDetails)
        {
            // A null photoDetails throws NullReferenceException here, before any field is set.
            this.m_photoID = photoDetails.ID;
            this.m_photoDetails = photoDetails;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets ID of the photo.
        /// </summary>
        public string PhotoID
        {
            get { return this.m_photoID; }
        }

        /// <summary>
        /// Gets the photo details.
        /// </summary>
        /// <value>The photo details.</value>
        public FullPhotoDetails PhotoDetails
        {
            get { return this.m_photoDetails; }
        }
        #endregion
    }
}
