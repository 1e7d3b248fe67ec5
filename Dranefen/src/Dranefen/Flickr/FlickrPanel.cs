#region Using Directives
using System;
using System.IO;
using System.Windows.Forms;
using Dranefen.FlickrServices;
using Dranefen.General;
using Dranefen.GUI;
#endregion

namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines the Sharing panel of the main application: the signed in Flickr accounts and the photos
    /// of the selected account; it also signs in, uploads and replaces photos for the upload dialog.
    /// </summary>
    public partial class FlickrPanel : BaseApplicationPanel
    {
        #region Fields
        /// <summary>
        /// The settings of the Flickr classes, shared by the panel and the upload dialog.
        /// </summary>
        public static readonly FlickrConfiguration Configuration = new FlickrConfiguration();
        #endregion

        #region Events
        /// <summary>
        /// Occurs when a photo of the account has been downloaded to be edited; the arguments are
        /// <see cref="UploadEventArgs"/>, with the downloaded file and the photo's ID and title.
        /// </summary>
        public event EventHandler<BitmapEventArgs> EditFlickrPhotoRequested;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FlickrPanel"/> class.
        /// </summary>
        public FlickrPanel()
        {
            this.InitializeComponent();
            ShowAccounts(this.lstAccounts);
            // The upload dialog signs in and out too.
            Configuration.Users.UserAdded += new EventHandler<FlickrUserEventArgs>(this.OnUsersChanged);
            Configuration.Users.UserRemoved += new EventHandler<FlickrUserEventArgs>(this.OnUsersChanged);
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Builds the dialog that uploads the photos.
        /// </summary>
        /// <param name="photos">The photos to upload.</param>
        /// <param name="owner">The owner of the dialog (may be null).</param>
        public static UploadPhotosDialog GenerateUploadDialog(PhotoUploadDetails[] photos, Form owner)
        {
            UploadPhotosDialog dialog = new UploadPhotosDialog(photos);
            dialog.Owner = owner;
            return dialog;
        }

        /// <summary>
        /// Shows the dialog that uploads the photos; the dialog takes the skin of a skinned owner.
        /// </summary>
        /// <param name="photos">The photos to upload.</param>
        /// <param name="owner">The owner of the dialog.</param>
        public static void UploadPhotos(PhotoUploadDetails[] photos, Form owner)
        {
            using (UploadPhotosDialog dialog = GenerateUploadDialog(photos, owner))
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>
        /// Uploads a photo, or replaces the photo of <see cref="PhotoUploadDetails.ReplacePhotoID"/>, and returns its ID.
        /// </summary>
        /// <exception cref="NotAProAccountException">A photo is to be replaced and the account is not a Pro account.</exception>
        internal static string UploadPhoto(PhotoUploadDetails photo, string token)
        {
            FlickrConnector connector = CreateConnector(token);
            if (photo.ReplacePhotoID == null)
            {
                return connector.Photos_Upload(photo.SourceImage, photo.Title, photo.Description);
            }
            if (!connector.Auth_CheckToken().User.IsPro)
            {
                throw new NotAProAccountException();
            }
            return connector.Photos_Replace(photo.SourceImage, photo.ReplacePhotoID);
        }

        /// <summary>
        /// Signs the user in, keeps the account in the configuration and selects it in the list.
        /// </summary>
        internal static void SignIn(string userName, ListControl accounts)
        {
            try
            {
                Auth auth = CreateConnector(null).Auth_GetToken(userName);
                if (Configuration.Users.GetUserID(auth.Token) == null)
                {
                    Configuration.Users.Add(auth.Token, auth.User.UserName, auth.User.ID);
                    Configuration.SaveConfiguration();
                }
                ShowAccounts(accounts);
                accounts.SelectedIndex = Configuration.Users.FindIndex(delegate(UserTokenDetails user) { return user.Token == auth.Token; });
            }
            catch (Exception e)
            {
                MsgBox.Show(e.Message, "Flickr", MessageBoxIcon.Error, accounts);
            }
        }

        /// <summary>
        /// Removes the account selected in the list from the configuration.
        /// </summary>
        internal static void SignOut(ListControl accounts)
        {
            if (accounts.SelectedIndex >= 0)
            {
                Configuration.Users.Remove(Configuration.Users[accounts.SelectedIndex].ID);
                Configuration.SaveConfiguration();
                ShowAccounts(accounts);
            }
        }

        internal static void ShowAccounts(ListControl accounts)
        {
            accounts.DataSource = Configuration.Users.ToArray();
            accounts.DisplayMember = "UserName";
        }

        /// <summary>
        /// The application's API key and shared secret are not in the code, so requests go unsigned.
        /// </summary>
        private static FlickrConnector CreateConnector(string token)
        {
            return new FlickrConnector(Configuration.ServiceAddress, string.Empty, string.Empty, token, null);
        }
        #endregion

        #region Event Handlers
        private void OnUsersChanged(object sender, FlickrUserEventArgs e)
        {
            ShowAccounts(this.lstAccounts);
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            SignIn(this.txtUserName.Text, this.lstAccounts);
        }

        private void btnSignOut_Click(object sender, EventArgs e)
        {
            SignOut(this.lstAccounts);
        }

        /// <summary>
        /// Lists the photos of the selected account that the connector can list: those with a location
        /// (the other listing calls of the connector lost their parameter names).
        /// </summary>
        private void lstAccounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.lvPhotos.Items.Clear();
            UserTokenDetails user = this.lstAccounts.SelectedItem as UserTokenDetails;
            try
            {
                PageOfSimplePhotos page = user == null ? null : CreateConnector(user.Token).Photos_GetWithGeoData();
                if ((page != null) && (page.Photos != null))
                {
                    foreach (SimplePhoto photo in page.Photos)
                    {
                        this.lvPhotos.Items.Add(photo.ID, photo.Title, -1).Tag = photo;
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex.Message, "Flickr", MessageBoxIcon.Error, this);
            }
        }

        /// <summary>
        /// Downloads the photo, named after its ID, and asks the host to edit it under its title.
        /// </summary>
        private void lvPhotos_ItemActivate(object sender, EventArgs e)
        {
            UserTokenDetails user = (UserTokenDetails)this.lstAccounts.SelectedItem;
            SimplePhoto photo = (SimplePhoto)this.lvPhotos.SelectedItems[0].Tag;
            try
            {
                string file = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Flickr " + photo.ID)).FullName, photo.ID);
                FullPhotoDetails details = CreateConnector(user.Token).Photos_Download(photo.ID, file);
                string path = file + Path.GetExtension(details.OriginalUrl);
                File.Delete(path);
                File.Move(file, path);
                if (this.EditFlickrPhotoRequested != null)
                {
                    this.EditFlickrPhotoRequested(this, new UploadEventArgs(path, photo.ID, photo.Title));
                }
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex.Message, "Flickr", MessageBoxIcon.Error, this);
            }
        }
        #endregion
    }
}
