namespace Dranefen.Update
{
    partial class UpdateWizard
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pictureBoxWizard = new System.Windows.Forms.PictureBox();
            this.panelsHost = new Dranefen.GUI.PanelsHost();
            this.panelChecking = new Dranefen.GUI.HostedPanel();
            this.labelChecking = new System.Windows.Forms.Label();
            this.panelVersions = new Dranefen.GUI.HostedPanel();
            this.labelCurrentVersion = new System.Windows.Forms.Label();
            this.labelNewVersion = new System.Windows.Forms.Label();
            this.textBoxContent = new System.Windows.Forms.TextBox();
            this.labelDownload = new System.Windows.Forms.Label();
            this.linkLabelDownload = new System.Windows.Forms.LinkLabel();
            this.panelError = new Dranefen.GUI.HostedPanel();
            this.labelError = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonClose = new Dranefen.GUI.Button();
            this.ContainerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.pictureBoxWizard)).BeginInit();
            this.panelsHost.SuspendLayout();
            this.panelChecking.SuspendLayout();
            this.panelVersions.SuspendLayout();
            this.panelError.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContainerPanel
            // 
            this.ContainerPanel.Controls.Add(this.panelsHost);
            this.ContainerPanel.Controls.Add(this.panelButtons);
            this.ContainerPanel.Controls.Add(this.pictureBoxWizard);
            // 
            // pictureBoxWizard
            // 
            this.pictureBoxWizard.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxWizard.Image = global::Dranefen.Update.Properties.Resources.UpdateWizard;
            this.pictureBoxWizard.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxWizard.Name = "pictureBoxWizard";
            this.pictureBoxWizard.Size = new System.Drawing.Size(120, 288);
            this.pictureBoxWizard.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxWizard.TabIndex = 0;
            this.pictureBoxWizard.TabStop = false;
            // 
            // panelsHost
            // 
            this.panelsHost.Controls.Add(this.panelChecking);
            this.panelsHost.Controls.Add(this.panelVersions);
            this.panelsHost.Controls.Add(this.panelError);
            this.panelsHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelsHost.Location = new System.Drawing.Point(120, 0);
            this.panelsHost.Name = "panelsHost";
            this.panelsHost.Size = new System.Drawing.Size(370, 252);
            this.panelsHost.TabIndex = 1;
            // 
            // panelChecking
            // 
            this.panelChecking.Controls.Add(this.labelChecking);
            this.panelChecking.Name = "panelChecking";
            // 
            // labelChecking
            // 
            this.labelChecking.Location = new System.Drawing.Point(12, 12);
            this.labelChecking.Name = "labelChecking";
            this.labelChecking.Size = new System.Drawing.Size(346, 36);
            this.labelChecking.TabIndex = 0;
            this.labelChecking.Text = "Checking for updates...";
            // 
            // panelVersions
            // 
            this.panelVersions.Controls.Add(this.labelCurrentVersion);
            this.panelVersions.Controls.Add(this.labelNewVersion);
            this.panelVersions.Controls.Add(this.textBoxContent);
            this.panelVersions.Controls.Add(this.labelDownload);
            this.panelVersions.Controls.Add(this.linkLabelDownload);
            this.panelVersions.Name = "panelVersions";
            // 
            // labelCurrentVersion
            // 
            this.labelCurrentVersion.Location = new System.Drawing.Point(12, 12);
            this.labelCurrentVersion.Name = "labelCurrentVersion";
            this.labelCurrentVersion.Size = new System.Drawing.Size(346, 18);
            this.labelCurrentVersion.TabIndex = 0;
            // 
            // labelNewVersion
            // 
            this.labelNewVersion.Location = new System.Drawing.Point(12, 34);
            this.labelNewVersion.Name = "labelNewVersion";
            this.labelNewVersion.Size = new System.Drawing.Size(346, 18);
            this.labelNewVersion.TabIndex = 1;
            // 
            // textBoxContent
            // 
            this.textBoxContent.Location = new System.Drawing.Point(12, 58);
            this.textBoxContent.Multiline = true;
            this.textBoxContent.Name = "textBoxContent";
            this.textBoxContent.ReadOnly = true;
            this.textBoxContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxContent.Size = new System.Drawing.Size(346, 150);
            this.textBoxContent.TabIndex = 2;
            // 
            // labelDownload
            // 
            this.labelDownload.Location = new System.Drawing.Point(12, 218);
            this.labelDownload.Name = "labelDownload";
            this.labelDownload.Size = new System.Drawing.Size(76, 18);
            this.labelDownload.TabIndex = 3;
            this.labelDownload.Text = "Get it from:";
            // 
            // linkLabelDownload
            // 
            this.linkLabelDownload.AutoEllipsis = true;
            this.linkLabelDownload.Location = new System.Drawing.Point(88, 218);
            this.linkLabelDownload.Name = "linkLabelDownload";
            this.linkLabelDownload.Size = new System.Drawing.Size(270, 18);
            this.linkLabelDownload.TabIndex = 4;
            this.linkLabelDownload.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnDownloadLinkClicked);
            // 
            // panelError
            // 
            this.panelError.Controls.Add(this.labelError);
            this.panelError.Name = "panelError";
            // 
            // labelError
            // 
            this.labelError.Location = new System.Drawing.Point(12, 12);
            this.labelError.Name = "labelError";
            this.labelError.Size = new System.Drawing.Size(346, 120);
            this.labelError.TabIndex = 0;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonClose);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(120, 252);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(370, 36);
            this.panelButtons.TabIndex = 2;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonClose.Location = new System.Drawing.Point(283, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 0;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.OnCloseClick);
            // 
            // UpdateWizard
            // 
            this.CancelButton = this.buttonClose;
            this.CanSize = false;
            this.ClientSize = new System.Drawing.Size(500, 320);
            this.Name = "UpdateWizard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Check for Updates";
            this.ContainerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize) (this.pictureBoxWizard)).EndInit();
            this.panelsHost.ResumeLayout(false);
            this.panelChecking.ResumeLayout(false);
            this.panelVersions.ResumeLayout(false);
            this.panelVersions.PerformLayout();
            this.panelError.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
