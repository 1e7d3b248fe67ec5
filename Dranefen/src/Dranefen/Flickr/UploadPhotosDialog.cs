/*
 * Lists the given photos with their file name, title, description and an empty result column, and
 * keeps each photo's details in its row's Tag. Selecting a single row that does not replace a
 * photo lets the title and description boxes edit that row. Upload collects the rows in order,
 * disables the account, upload and close controls, and uploads on a separate thread. That thread
 * posts each result back to the window, where ShowResult fills the row, moves the progress bar and
 * raises PhotoUploadFinished or PhotoUploadFailed; UploadCompleted then re-enables the controls.
 * The window refuses to close while that thread is alive.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Dranefen.GUI;
#endregion

namespace Dranefen.Flickr
{
    /// <summary>
    /// Defines the dialog that uploads photos to a signed in Flickr account (or replaces photos of it),
    /// and shows for each photo whether it was uploaded.
    /// </summary>
    public partial class UploadPhotosDialog : SkinnedForm
    {
        #region Events
        /// <summary>
        /// Occurs when a photo has been uploaded.
        /// </summary>
        public event EventHandler<PhotoUploadFinishedEventArgs> PhotoUploadFinished;

        /// <summary>
        /// Occurs when a photo failed to upload.
        /// </summary>
        public event EventHandler<PhotoUploadFailedEventArgs> PhotoUploadFailed;
        #endregion

        #region Private Members
        /// <summary>
        /// Null until the first upload starts; FormClosing reads it to keep the window open during
        /// an upload.
        /// </summary>
        private Thread uploadThread;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UploadPhotosDialog"/> class.
        /// </summary>
        /// <param name="photos">The photos to upload.</param>
        public UploadPhotosDialog(PhotoUploadDetails[] photos)
        {
            this.InitializeComponent();
            foreach (PhotoUploadDetails photo in photos)
            {
                // The Tag keeps the photo's original details; btnUpload_Click reads it back to
                // tell replacements from new uploads.
                ListViewItem item = new ListViewItem(new string[] { Path.GetFileName(photo.SourceImage), photo.Title, photo.Description, string.Empty });
                item.Tag = photo;
                this.lvPhotos.Items.Add(item);
            }
            FlickrPanel.ShowAccounts(this.cmbAccounts);
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Editable only when exactly one row is selected and that row does not replace a photo;
        /// otherwise both boxes are cleared and disabled.
        /// </summary>
        private void lvPhotos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Replaced photos keep their title and description on Flickr.
            bool editable = (this.lvPhotos.SelectedItems.Count == 1) && (((PhotoUploadDetails)this.lvPhotos.SelectedItems[0].Tag).ReplacePhotoID == null);
            // Enabled is set before Text so that clearing the boxes does not write an empty string
            // back into a row: the TextChanged handlers only copy while the box is enabled.
            this.txtTitle.Enabled = this.txtDescription.Enabled = editable;
            this.txtTitle.Text = editable ? this.lvPhotos.SelectedItems[0].SubItems[1].Text : string.Empty;
            this.txtDescription.Text = editable ? this.lvPhotos.SelectedItems[0].SubItems[2].Text : string.Empty;
        }

        private void txtTitle_TextChanged(object sender, EventArgs e)
        {
            // Enabled is true only while exactly one row is selected, so SelectedItems[0] exists
            // here.
            if (this.txtTitle.Enabled)
            {
                this.lvPhotos.SelectedItems[0].SubItems[1].Text = this.txtTitle.Text;
            }
        }

        private void txtDescription_TextChanged(object sender, EventArgs e)
        {
            if (this.txtDescription.Enabled)
            {
                this.lvPhotos.SelectedItems[0].SubItems[2].Text = this.txtDescription.Text;
            }
        }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            FlickrPanel.SignIn(this.txtUserName.Text, this.cmbAccounts);
        }

        private void btnSignOut_Click(object sender, EventArgs e)
        {
            FlickrPanel.SignOut(this.cmbAccounts);
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // Null when no account is selected in the combo box.
            UserTokenDetails user = this.cmbAccounts.SelectedItem as UserTokenDetails;
            if (user == null)
            {
                MsgBox.Show("Sign in to a Flickr account first.", this.Text, MessageBoxIcon.Information, this);
                return;
            }
            List<PhotoUploadDetails> photos = new List<PhotoUploadDetails>();
            foreach (ListViewItem item in this.lvPhotos.Items)
            {
                PhotoUploadDetails photo = (PhotoUploadDetails)item.Tag;
                // Replacements are passed as they are; for new uploads a fresh details object
                // takes the edited title and description from sub items 1 and 2, leaving the Tag
                // unchanged.
                photos.Add(photo.ReplacePhotoID != null ? photo : new PhotoUploadDetails(photo.SourceImage, item.SubItems[1].Text, item.SubItems[2].Text));
                // Every row is reset to Waiting, which also clears the results of an earlier
                // upload.
                item.SubItems[3].Text = "Waiting";
            }
            this.pbProgress.Value = 0;
            this.pnlAccounts.Enabled = this.btnUpload.Enabled = this.btnClose.Enabled = false;
            // A thread of its own, which hands each result to this window (Mono's BackgroundWorker may lose them)
            this.uploadThread = new Thread(() => this.Upload(user.Token, photos.ToArray())) { IsBackground = true };
            // The list is built in row order, so the index Upload hands to ShowResult is also the
            // row index.
            this.uploadThread.Start();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void UploadPhotosDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels any close, including the window's own close box, while the upload thread
            // runs.
            e.Cancel = this.uploadThread != null && this.uploadThread.IsAlive;
        }

        /// <summary>
        /// Uploads the photos one after the other; a failed photo does not stop the others.
        /// </summary>
        private void Upload(string token, PhotoUploadDetails[] photos)
        {
            // Runs on the upload thread; it touches the window only through BeginInvoke.
            for (int i = 0; i < photos.Length; i++)
            {
                PhotoUploadEventArgs result;
                try
                {
                    // An exception from one photo becomes a failed result and the loop goes on
                    // with the next photo.
                    result = new PhotoUploadFinishedEventArgs(FlickrPanel.UploadPhoto(photos[i], token), photos[i].SourceImage);
                }
                catch (Exception ex)
                {
                    result = new PhotoUploadFailedEventArgs(photos[i].SourceImage, ex);
                }
                // Integer percentage of photos done: with 3 photos it is 33, 66 and then 100, and
                // the last photo always gives 100. BeginInvoke queues the call on the window's
                // thread without waiting for it.
                this.BeginInvoke(new Action<int, int, PhotoUploadEventArgs>(this.ShowResult), i, (i + 1) * 100 / photos.Length, result);
            }
            // Queued after every ShowResult call, so the controls are re-enabled only after the
            // last result is shown.
            this.BeginInvoke(new MethodInvoker(this.UploadCompleted));
        }

        /// <summary>
        /// Runs on the window's thread, so the list, the progress bar and the event handlers are
        /// all used from that thread.
        /// </summary>
        private void ShowResult(int index, int percentage, PhotoUploadEventArgs result)
        {
            ListViewItem item = this.lvPhotos.Items[index];
            this.pbProgress.Value = percentage;
            // Upload produces only finished or failed results, so the else branch handles the
            // failed case.
            if (result is PhotoUploadFinishedEventArgs)
            {
                item.SubItems[3].Text = "Uploaded, ID " + ((PhotoUploadFinishedEventArgs)result).PhotoID;
                if (this.PhotoUploadFinished != null)
                {
                    this.PhotoUploadFinished(this, (PhotoUploadFinishedEventArgs)result);
                }
            }
            else
            {
                item.SubItems[3].Text = "Failed: " + ((PhotoUploadFailedEventArgs)result).FaileException.Message;
                if (this.PhotoUploadFailed != null)
                {
                    this.PhotoUploadFailed(this, (PhotoUploadFailedEventArgs)result);
                }
            }
        }

        private void UploadCompleted()
        {
            this.pnlAccounts.Enabled = this.btnUpload.Enabled = this.btnClose.Enabled = true;
        }
        #endregion
    }
}
