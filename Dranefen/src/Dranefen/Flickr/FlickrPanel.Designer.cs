namespace Dranefen.Flickr
{
    partial class FlickrPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblAccounts = new System.Windows.Forms.Label();
            this.lstAccounts = new System.Windows.Forms.ListBox();
            this.btnSignOut = new Dranefen.GUI.Button();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.btnSignIn = new Dranefen.GUI.Button();
            this.lblPhotos = new System.Windows.Forms.Label();
            this.lvPhotos = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lblAccounts
            // 
            this.lblAccounts.AutoSize = true;
            this.lblAccounts.Location = new System.Drawing.Point(8, 8);
            this.lblAccounts.Name = "lblAccounts";
            this.lblAccounts.Text = "Flickr accounts";
            // 
            // lstAccounts
            // 
            this.lstAccounts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lstAccounts.Location = new System.Drawing.Point(8, 28);
            this.lstAccounts.Name = "lstAccounts";
            this.lstAccounts.Size = new System.Drawing.Size(200, 290);
            this.lstAccounts.TabIndex = 0;
            this.lstAccounts.SelectedIndexChanged += new System.EventHandler(this.lstAccounts_SelectedIndexChanged);
            // 
            // btnSignOut
            // 
            this.btnSignOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSignOut.Location = new System.Drawing.Point(133, 324);
            this.btnSignOut.Name = "btnSignOut";
            this.btnSignOut.Size = new System.Drawing.Size(75, 24);
            this.btnSignOut.TabIndex = 1;
            this.btnSignOut.Text = "Sign out";
            this.btnSignOut.Click += new System.EventHandler(this.btnSignOut_Click);
            // 
            // lblUserName
            // 
            this.lblUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(8, 356);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User name";
            // 
            // txtUserName
            // 
            this.txtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtUserName.Location = new System.Drawing.Point(8, 374);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(119, 20);
            this.txtUserName.TabIndex = 2;
            // 
            // btnSignIn
            // 
            this.btnSignIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSignIn.Location = new System.Drawing.Point(133, 372);
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.Size = new System.Drawing.Size(75, 24);
            this.btnSignIn.TabIndex = 3;
            this.btnSignIn.Text = "Sign in";
            this.btnSignIn.Click += new System.EventHandler(this.btnSignIn_Click);
            // 
            // lblPhotos
            // 
            this.lblPhotos.AutoSize = true;
            this.lblPhotos.Location = new System.Drawing.Point(220, 8);
            this.lblPhotos.Name = "lblPhotos";
            this.lblPhotos.Text = "Photos with a location (double click to edit)";
            // 
            // lvPhotos
            // 
            this.lvPhotos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lvPhotos.Location = new System.Drawing.Point(220, 28);
            this.lvPhotos.MultiSelect = false;
            this.lvPhotos.Name = "lvPhotos";
            this.lvPhotos.Size = new System.Drawing.Size(372, 368);
            this.lvPhotos.TabIndex = 4;
            this.lvPhotos.View = System.Windows.Forms.View.List;
            this.lvPhotos.ItemActivate += new System.EventHandler(this.lvPhotos_ItemActivate);
            // 
            // FlickrPanel
            // 
            this.Controls.Add(this.lblAccounts);
            this.Controls.Add(this.lstAccounts);
            this.Controls.Add(this.btnSignOut);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.btnSignIn);
            this.Controls.Add(this.lblPhotos);
            this.Controls.Add(this.lvPhotos);
            this.Name = "FlickrPanel";
            this.Size = new System.Drawing.Size(600, 404);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblAccounts;
        private System.Windows.Forms.ListBox lstAccounts;
        private Dranefen.GUI.Button btnSignOut;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private Dranefen.GUI.Button btnSignIn;
        private System.Windows.Forms.Label lblPhotos;
        private System.Windows.Forms.ListView lvPhotos;
    }
}
