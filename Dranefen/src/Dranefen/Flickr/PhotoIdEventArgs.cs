#region Using Directives
using System;
#endregion

namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines event arguments that when a method that can be cancelled recieves the 
    /// ID of the photo about to be processed.
    /// </summary>
    public class PhotoIdEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// Set once in the constructor and exposed read-only, while Cancel below is a public field
        /// that handlers can write.
        /// </summary>
        string m_id;
        #endregion

        #region Fields
        /// <summary>
        /// Cancels this processing of the photo.
        /// </summary>
        public bool Cancel;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="PhotoIdEventArgs"/> class.
        /// </summary>
        /// <param name="ID">The ID of the photo.</param>
        public PhotoIdEventArgs(string ID)
        {
            this.m_id = ID;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the ID of the photo about to be processed.
        /// </summary>
        public string ID
        {
            get { return this.m_id; }
        }
        #endregion
    }
}
