#region Using Directives
using System;
#endregion

namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines event arguments for events relating to the uploading of images to Flickr.
    /// </summary>
    public class PhotoUploadEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// Stored as given without checking that the file exists, so a bad path only shows up later
        /// when the file is read.
        /// </summary>
        string m_sourceImage;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PhotoUploadEventArgs"/> class.
        /// </summary>
        /// <param name="sourceImage">The location on the hard-drive of the source image.</param>
        public PhotoUploadEventArgs(string sourceImage)
        {
            // Every upload event derived from this class carries the source path.
            this.m_sourceImage = sourceImage;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the source image.
        /// </summary>
        /// <value>The source image.</value>
        public string SourceImage
        {
            get { return this.m_sourceImage; }
        }
        #endregion
    }
}
