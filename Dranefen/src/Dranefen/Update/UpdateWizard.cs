/*
 * OnLoad either shows the versions at once, when a newer version was passed in, or starts a
 * background thread running Check. Check queries the update server off the UI thread and hands the
 * result or the exception to OnCheckCompleted through BeginInvoke. OnCheckCompleted shows the
 * error panel or stores the result and calls ShowVersions. ShowVersions fills the labels and
 * switches the panels host to the versions panel. The download link opens whatever text
 * ShowVersions placed in it.
 */
namespace Dranefen.Update
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using Dranefen.GUI;

    /// <summary>
    /// Shows the installed version and the newest one with its content and where to get it.
    /// Without a new version it asks the update server for the newest one of the given stage.
    /// </summary>
    public sealed partial class UpdateWizard : SkinnedForm
    {
        private System.Windows.Forms.PictureBox pictureBoxWizard;
        private PanelsHost panelsHost;
        private HostedPanel panelChecking;
        private HostedPanel panelVersions;
        private HostedPanel panelError;
        private Label labelChecking;
        private Label labelCurrentVersion;
        private Label labelNewVersion;
        private TextBox textBoxContent;
        private Label labelDownload;
        private LinkLabel linkLabelDownload;
        private Label labelError;
        private Panel panelButtons;
        private Dranefen.GUI.Button buttonClose;

        private UpdateServerDetails _serverDetails;
        private ReleaseStage _minimumStage;
        private ProductVersion _currentVersion;
        /// <summary>
        /// Stays null until the check completes when the form is built with the first constructor.
        /// </summary>
        private ProductVersion _newVersion;

        public UpdateWizard(ApplicationLocations locations, UpdateServerDetails serverDetails, string productName, SerializableVersion version, ReleaseStage minimumStage, bool configureExpert)
            : this(locations, serverDetails, new ProductVersion(productName, version), null, configureExpert)
        {
            // Set after the chained constructor has run but before OnLoad, so Check reads the
            // right minimum stage.
            this._minimumStage = minimumStage;
        }

        public UpdateWizard(ApplicationLocations locations, UpdateServerDetails serverDetails, ProductVersion currentVersion, ProductVersion newVersion, bool allowCancel)
        {
            this.InitializeComponent();
            this._serverDetails = serverDetails;
            this._currentVersion = currentVersion;
            this._newVersion = newVersion;
        }

        protected override void OnLoad(EventArgs e)
        {
            if (this._newVersion == null)
            {
                // A background thread keeps the network call off the UI thread and does not keep
                // the process running if the application exits first.
                new System.Threading.Thread(this.Check) { IsBackground = true }.Start();
            }
            else
            {
                this.ShowVersions();
            }
            base.OnLoad(e);
        }

        private void Check()
        {
            ProductVersion latest = null;
            Exception error = null;
            try
            {
                latest = UpdateInfoManager.GetLatestVersionDetails(this._serverDetails, this._currentVersion.ProductName, this._minimumStage);
            }
            catch (Exception ex)
            {
                // Every exception is kept and sent to the UI thread instead of ending the worker
                // thread.
                error = ex;
            }
            // Controls may only be touched on the UI thread, so the result is marshalled with
            // BeginInvoke, which does not wait for the handler to run.
            base.BeginInvoke(new MethodInvoker(delegate { this.OnCheckCompleted(latest, error); }));
        }

        private void OnCheckCompleted(ProductVersion latest, Exception error)
        {
            // The form can be closed while the check runs, so this return avoids touching disposed
            // controls.
            if (base.IsDisposed)
            {
                return;
            }
            if (error != null)
            {
                this.labelError.Text = string.Format("The check for updates failed.\n\nError: {0}", error.Message);
                this.panelsHost.SelectedPanel = this.panelError;
                return;
            }
            this._newVersion = latest;
            this.ShowVersions();
        }

        private void ShowVersions()
        {
            this.labelCurrentVersion.Text = string.Format("Installed version: {0}", this._currentVersion.Version);
            // Only a null result or an equal version counts as no update; any other version is
            // shown as new.
            if ((this._newVersion == null) || this._newVersion.Version.Equals(this._currentVersion.Version))
            {
                this.labelNewVersion.Text = "No newer version is available.";
                this.labelDownload.Visible = false;
            }
            else
            {
                this.labelNewVersion.Text = string.Format("New version: {0} ({1})", this._newVersion.Version, this._newVersion.Stage);
                this.textBoxContent.Text = this._newVersion.Content.Description;
                // The download page is preferred; the direct download URL is used only when the
                // page URL is null or empty.
                this.linkLabelDownload.Text = string.IsNullOrEmpty(this._newVersion.DownloadPageUrl) ? this._newVersion.DirectDownloadUrl : this._newVersion.DownloadPageUrl;
            }
            this.panelsHost.SelectedPanel = this.panelVersions;
        }

        private void OnDownloadLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link text is handed to Process.Start, so it opens with whatever handles that
            // URL.
            Process.Start(this.linkLabelDownload.Text);
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            base.Close();
        }
    }
}
