namespace Dranefen.Flickr
{
    partial class UploadPhotosDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lvPhotos = new System.Windows.Forms.ListView();
            this.chFile = new System.Windows.Forms.ColumnHeader();
            this.chTitle = new System.Windows.Forms.ColumnHeader();
            this.chDescription = new System.Windows.Forms.ColumnHeader();
            this.chResult = new System.Windows.Forms.ColumnHeader();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.pnlAccounts = new System.Windows.Forms.Panel();
            this.lblAccount = new System.Windows.Forms.Label();
            this.cmbAccounts = new System.Windows.Forms.ComboBox();
            this.btnSignOut = new Dranefen.GUI.Button();
            this.lblUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.btnSignIn = new Dranefen.GUI.Button();
            this.pbProgress = new Dranefen.GUI.ProgressBar();
            this.btnUpload = new Dranefen.GUI.Button();
            this.btnClose = new Dranefen.GUI.Button();
            this.ContainerPanel.SuspendLayout();
            this.pnlAccounts.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContainerPanel
            // 
            this.ContainerPanel.Controls.Add(this.lvPhotos);
            this.ContainerPanel.Controls.Add(this.lblTitle);
            this.ContainerPanel.Controls.Add(this.txtTitle);
            this.ContainerPanel.Controls.Add(this.lblDescription);
            this.ContainerPanel.Controls.Add(this.txtDescription);
            this.ContainerPanel.Controls.Add(this.pnlAccounts);
            this.ContainerPanel.Controls.Add(this.pbProgress);
            this.ContainerPanel.Controls.Add(this.btnUpload);
            this.ContainerPanel.Controls.Add(this.btnClose);
            this.ContainerPanel.Size = new System.Drawing.Size(560, 350);
            // 
            // lvPhotos
            // 
            this.lvPhotos.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chFile, this.chTitle, this.chDescription, this.chResult });
            this.lvPhotos.FullRowSelect = true;
            this.lvPhotos.HideSelection = false;
            this.lvPhotos.Location = new System.Drawing.Point(8, 8);
            this.lvPhotos.MultiSelect = false;
            this.lvPhotos.Name = "lvPhotos";
            this.lvPhotos.Size = new System.Drawing.Size(544, 170);
            this.lvPhotos.TabIndex = 0;
            this.lvPhotos.View = System.Windows.Forms.View.Details;
            this.lvPhotos.SelectedIndexChanged += new System.EventHandler(this.lvPhotos_SelectedIndexChanged);
            this.chFile.Text = "File";
            this.chFile.Width = 110;
            this.chTitle.Text = "Title";
            this.chTitle.Width = 120;
            this.chDescription.Text = "Description";
            this.chDescription.Width = 130;
            this.chResult.Text = "Result";
            this.chResult.Width = 160;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(8, 189);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "Title";
            // 
            // txtTitle
            // 
            this.txtTitle.Enabled = false;
            this.txtTitle.Location = new System.Drawing.Point(90, 186);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(462, 20);
            this.txtTitle.TabIndex = 1;
            this.txtTitle.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(8, 215);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Enabled = false;
            this.txtDescription.Location = new System.Drawing.Point(90, 212);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(462, 20);
            this.txtDescription.TabIndex = 2;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // pnlAccounts
            // 
            this.pnlAccounts.Controls.Add(this.lblAccount);
            this.pnlAccounts.Controls.Add(this.cmbAccounts);
            this.pnlAccounts.Controls.Add(this.btnSignOut);
            this.pnlAccounts.Controls.Add(this.lblUserName);
            this.pnlAccounts.Controls.Add(this.txtUserName);
            this.pnlAccounts.Controls.Add(this.btnSignIn);
            this.pnlAccounts.Location = new System.Drawing.Point(0, 240);
            this.pnlAccounts.Name = "pnlAccounts";
            this.pnlAccounts.Size = new System.Drawing.Size(560, 64);
            this.pnlAccounts.TabIndex = 3;
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Location = new System.Drawing.Point(8, 7);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Text = "Account";
            // 
            // cmbAccounts
            // 
            this.cmbAccounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAccounts.Location = new System.Drawing.Point(90, 4);
            this.cmbAccounts.Name = "cmbAccounts";
            this.cmbAccounts.Size = new System.Drawing.Size(200, 21);
            this.cmbAccounts.TabIndex = 0;
            // 
            // btnSignOut
            // 
            this.btnSignOut.Location = new System.Drawing.Point(298, 2);
            this.btnSignOut.Name = "btnSignOut";
            this.btnSignOut.Size = new System.Drawing.Size(75, 24);
            this.btnSignOut.TabIndex = 1;
            this.btnSignOut.Text = "Sign out";
            this.btnSignOut.Click += new System.EventHandler(this.btnSignOut_Click);
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new System.Drawing.Point(8, 37);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Text = "User name";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(90, 34);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(200, 20);
            this.txtUserName.TabIndex = 2;
            // 
            // btnSignIn
            // 
            this.btnSignIn.Location = new System.Drawing.Point(298, 32);
            this.btnSignIn.Name = "btnSignIn";
            this.btnSignIn.Size = new System.Drawing.Size(75, 24);
            this.btnSignIn.TabIndex = 3;
            this.btnSignIn.Text = "Sign in";
            this.btnSignIn.Click += new System.EventHandler(this.btnSignIn_Click);
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(8, 318);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(380, 20);
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(396, 316);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(75, 24);
            this.btnUpload.TabIndex = 4;
            this.btnUpload.Text = "Upload";
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(477, 316);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // UploadPhotosDialog
            // 
            this.CanSize = false;
            this.ClientSize = new System.Drawing.Size(570, 382);
            this.Name = "UploadPhotosDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upload Photos to Flickr";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UploadPhotosDialog_FormClosing);
            this.Controls.SetChildIndex(this.ContainerPanel, 0);
            this.ContainerPanel.ResumeLayout(false);
            this.pnlAccounts.ResumeLayout(false);
            this.pnlAccounts.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvPhotos;
        private System.Windows.Forms.ColumnHeader chFile;
        private System.Windows.Forms.ColumnHeader chTitle;
        private System.Windows.Forms.ColumnHeader chDescription;
        private System.Windows.Forms.ColumnHeader chResult;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.Panel pnlAccounts;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.ComboBox cmbAccounts;
        private Dranefen.GUI.Button btnSignOut;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox txtUserName;
        private Dranefen.GUI.Button btnSignIn;
        private Dranefen.GUI.ProgressBar pbProgress;
        private Dranefen.GUI.Button btnUpload;
        private Dranefen.GUI.Button btnClose;
    }
}
