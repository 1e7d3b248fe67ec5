namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines the token, username and user ID of a signed in Flickr user.
    /// </summary>
    public class UserTokenDetails
    {
        #region Fields
        string m_token;
        string m_userName;
        string m_id;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UserTokenDetails"/> class.
        /// </summary>
        /// <param name="token">The token of the user.</param>
        /// <param name="userName">The username of the user.</param>
        /// <param name="id">The user ID of the user.</param>
        public UserTokenDetails(string token, string userName, string id)
        {
            this.m_token = token;
            this.m_userName = userName;
            this.m_id = id;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the token.
        /// </summary>
        public string Token
        {
            get { return this.m_token; }
        }

        /// <summary>
        /// Gets the username.
        /// </summary>
        public string UserName
        {
            get { return this.m_userName; }
        }

        /// <summary>
        /// Gets the user ID.
        /// </summary>
        public string ID
        {
            get { return this.m_id; }
        }
        #endregion
    }
}
