#region Using Directives
using System;
#endregion

namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines event arguments for user related events.
    /// </summary>
    public class FlickrUserEventArgs : EventArgs
    {
        #region Fields
        /// <summary>
        /// The index is captured when the event is raised, so after any later add or remove it may
        /// no longer point at this user.
        /// </summary>
        int m_userIndex;
        UserTokenDetails m_userDetails;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FlickrUserEventArgs"/> class.
        /// </summary>
        /// <param name="userIndex">Index of the user.</param>
        /// <param name="userDetails">Token details of the user.</param>
        public FlickrUserEventArgs(int userIndex, UserTokenDetails userDetails)
        {
            // Both values are stored as given, without null or range checks.
            this.m_userIndex = userIndex;
            this.m_userDetails = userDetails;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets details of the user.
        /// </summary>
        /// <value>The user details.</value>
        public UserTokenDetails UserDetails
        {
            get { return this.m_userDetails; }
        }

        /// <summary>
        /// Gets the user index.
        /// </summary>
        /// <value>The user index.</value>
        public int UserIndex
        {
            get { return this.m_userIndex; }
        }
        #endregion
    }
}
