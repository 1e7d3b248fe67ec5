#region Using Directives
using System;
using System.Collections.Generic;
#endregion

namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines a <see cref="List&lt;UserTokenDetails&gt;"/> with <see cref="UserTokenDetails.Token"/> as the key
    /// and <see cref="UserTokenDetails.UserName"/> as the value.
    /// </summary>
    public class FlickrUsersList : List<UserTokenDetails>
    {
        #region Events
        /// <summary>
        /// Occurs when a new user has been added.
        /// </summary>
        public event EventHandler<FlickrUserEventArgs> UserAdded;

        /// <summary>
        /// The handler is read, checked and then invoked, so a subscriber removed between the check
        /// and the call on another thread could still see a null delegate.
        /// </summary>
        private void OnUserAdded(object sender, FlickrUserEventArgs e)
        {
            if (this.UserAdded != null)
            {
                this.UserAdded(sender, e);
            }
        }

        /// <summary>
        /// Occurs when a user has been removed.
        /// </summary>
        public event EventHandler<FlickrUserEventArgs> UserRemoved;

        private void OnUserRemoved(object sender, FlickrUserEventArgs e)
        {
            if (this.UserRemoved != null)
            {
                this.UserRemoved(sender, e);
            }
        }

        /// <summary>
        /// Occurs when all users have been removed.
        /// </summary>
        public event EventHandler ListCleared;

        private void OnListCleared(object sender, EventArgs e)
        {
            if (this.ListCleared != null)
            {
                this.ListCleared(sender, e);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds an FlickrUser with the specific token and username.
        /// </summary>
        /// <param name="token">The token of the user.</param>
        /// <param name="username">The username (not display name) of the user.</param>
        /// <param name="userID">The user ID of the user.</param>
        public void Add(string token, string username, string userID)
        {
            UserTokenDetails userDetails = new UserTokenDetails(token, username, userID);
            // The base List Add is called here, which raises no event, so only this overload
            // notifies subscribers.
            this.Add(userDetails);
            // IndexOf finds the first equal entry, so if an equal user is already in the list the
            // reported index is that earlier one rather than the last position.
            this.OnUserAdded(this, new FlickrUserEventArgs(this.IndexOf(userDetails), userDetails));
        }

        /// <summary>
        /// Removes the user with the specified user ID.
        /// </summary>
        /// <param name="userID">The user ID to remove.</param>
        /// <returns>true if the user was removed, false if the user wasn't found.</returns>
        public bool Remove(string userID)
        {
            // Returning right after the removal is what keeps this foreach legal, because
            // modifying the list and then continuing would throw InvalidOperationException.
            foreach (UserTokenDetails item in this)
            {
                if (item.ID == userID)
                {
                    // The index is taken before removal because once the item is gone IndexOf
                    // returns -1.
                    int index = this.IndexOf(item);
                    base.Remove(item);
                    // Only the first user with a matching ID is removed and reported, so any
                    // duplicates stay in the list.
                    this.OnUserRemoved(this, new FlickrUserEventArgs(index, item));
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes all the elements in the FlickrUsersList.
        /// </summary>
        public new void Clear()
        {
            base.Clear();
            this.OnListCleared(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets the username associated with the specified token.
        /// </summary>
        /// <param name="token">The token associcated with the username.</param>
        /// <returns>The username that is associated with the specified token.</returns>
        public string GetUserName(string token)
        {
            // An unknown token, or an empty list, yields the not-connected text rather than null.
            string userName = Strings.NotConnected;
            if (this.Count > 0)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    string userToken = this[i].Token;
                    // This is an ordinal, case-sensitive string comparison, and the first match
                    // wins.
                    if (userToken == token)
                    {
                        return this[i].UserName;
                    }
                }
            }
            return userName;
        }

        /// <summary>
        /// Gets the user ID associated with the specified token.
        /// </summary>
        /// <param name="token">The token associcated with the user ID.</param>
        /// <returns>The user ID that is associated with the specified token.</returns>
        public string GetUserID(string token)
        {
            // Unlike GetUserName, an unmatched token here returns null, so callers must check for
            // it.
            string userID = null; 
            int count = this.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    string userToken = this[i].Token;
                    if (userToken == token)
                    {
                        return this[i].ID;
                    }
                }
            }
            return userID;
        }
        #endregion
    }
}
