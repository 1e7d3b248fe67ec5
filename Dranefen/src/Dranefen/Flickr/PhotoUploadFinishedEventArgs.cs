#region Using Directives
#endregion

namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines event arguments for events relating to a finished Flickr photo upload operation.
    /// </summary>
    public class PhotoUploadFinishedEventArgs : PhotoUploadEventArgs
    {
        #region Fields
        /// <summary>
        /// Set from the ID returned after a successful upload, and unrelated to the ReplacePhotoID
        /// in PhotoUploadDetails.
        /// </summary>
        string m_photoID;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PhotoUploadFinishedEventArgs"/> class.
        /// </summary>
        /// <param name="photoID">The ID given by Flickr to the recently uploaded photo.</param>
        /// <param name="sourceImage">The location of the photo on the hard-drive.</param>
        public PhotoUploadFinishedEventArgs(string photoID, string sourceImage)
            : base(sourceImage)
        {
            // Stored as passed, and never validated against the service.
            this.m_photoID = photoID;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the photo ID.
        /// </summary>
        /// <value>The photo ID.</value>
        public string PhotoID
        {
            get { return this.m_photoID; }
        }
        #endregion
    }
}
