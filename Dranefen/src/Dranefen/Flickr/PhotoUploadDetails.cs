#region Using Directives
using Dranefen.FlickrServices;
#endregion

namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines the details of a photo to be uploaded.
    /// </summary>
    public class PhotoUploadDetails
    {
        #region Fields
        /// <summary>
        /// Which fields are filled depends on the constructor used: a replacement leaves title and
        /// description null, and a new upload leaves this ID null.
        /// </summary>
        string m_replacePhotoID;
        string m_sourceImage;
        string m_title;
        string m_description;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PhotoUploadDetails"/> class.
        /// </summary>
        /// <param name="sourceImage">The location of the file on the hard-drive.</param>
        /// <param name="replacePhotoID">The ID of the photo to replace.</param>
        public PhotoUploadDetails(string sourceImage, string replacePhotoID)
        {
            this.m_sourceImage = sourceImage;
            this.m_replacePhotoID = replacePhotoID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PhotoUploadDetails"/> class.
        /// </summary>
        /// <param name="sourceImage">The location of the file on the hard-drive.</param>
        /// <param name="title">The title of the photo.</param>
        /// <param name="description">The description of the photo.</param>
        public PhotoUploadDetails(string sourceImage, string title, string description)
        {
            this.m_sourceImage = sourceImage;
            this.m_title = title;
            this.m_description = description;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return this.m_description; }
        }

        /// <summary>
        /// Gets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return this.m_title; }
        }

        /// <summary>
        /// Gets the ID of the photo to replace.
        /// </summary>
        public string ReplacePhotoID
        {
            get { return this.m_replacePhotoID; }
        }

        /// <summary>
        /// Gets location of file to upload.
        /// </summary>
        public string SourceImage
        {
            get { return this.m_sourceImage; }
        }
        #endregion
    }
}
