#region Using Directives
using System;
using System.Collections.Generic;
#endregion

namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines the settings of the Flickr classes: the address of the Flickr service and the signed in accounts.
    /// </summary>
    public class FlickrConfiguration : Dranefen.General.Configuration
    {
        #region Fields
        private readonly string k_ServiceAddress = "ServiceAddress";
        /// <summary>
        /// The accounts are stored as token, username and user ID, one account after the other.
        /// </summary>
        private readonly string k_Users = "Users";
        FlickrUsersList m_users;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FlickrConfiguration"/> class.
        /// </summary>
        public FlickrConfiguration()
            : base("Flickr")
        {
            this.SavingConfiguration += new EventHandler(this.OnSavingConfiguration);
        }
        #endregion

        #region Methods
        /// <summary>
        /// The service's address points at this machine, where the Flickr stand-in listens.
        /// </summary>
        public override void LoadDefaults()
        {
            base.Parameters.SetDefaultParameter(k_ServiceAddress, "http://127.0.0.1:8090/services/");
            base.Parameters.SetDefaultParameter(k_Users, new string[0]);
        }

        private void OnSavingConfiguration(object sender, EventArgs e)
        {
            List<string> values = new List<string>();
            foreach (UserTokenDetails user in this.Users)
            {
                values.AddRange(new string[] { user.Token, user.UserName, user.ID });
            }
            base.Parameters.SetParameter(k_Users, values.ToArray());
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the address of the Flickr service.
        /// </summary>
        public string ServiceAddress
        {
            get { return base.Parameters.GetParameter(k_ServiceAddress); }
            set { base.Parameters.SetParameter(k_ServiceAddress, value); }
        }

        /// <summary>
        /// Gets the signed in accounts.
        /// </summary>
        public FlickrUsersList Users
        {
            get
            {
                if (this.m_users == null)
                {
                    this.m_users = new FlickrUsersList();
                    string[] values = base.Parameters.GetParameterValues(k_Users);
                    for (int i = 0; i + 2 < values.Length; i += 3)
                    {
                        this.m_users.Add(new UserTokenDetails(values[i], values[i + 1], values[i + 2]));
                    }
                }
                return this.m_users;
            }
        }
        #endregion
    }
}
