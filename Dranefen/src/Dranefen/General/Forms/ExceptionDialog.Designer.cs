namespace Dranefen.General.Forms
{
    partial class ExceptionDialog
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pProgress = new Dranefen.GUI.PanelsHost();
            this.pInformation = new Dranefen.GUI.HostedPanel();
            this.lStatus = new System.Windows.Forms.Label();
            this.lErrorSaving = new System.Windows.Forms.Label();
            this.pConfirmation = new Dranefen.GUI.HostedPanel();
            this.lProgress = new System.Windows.Forms.Label();
            this.pButtons = new System.Windows.Forms.Panel();
            this.sinfoButton = new Dranefen.GUI.Button();
            this.saveButton = new Dranefen.GUI.Button();
            this.cancelButton = new Dranefen.GUI.Button();
            this.ContainerPanel.SuspendLayout();
            this.pProgress.SuspendLayout();
            this.pInformation.SuspendLayout();
            this.pConfirmation.SuspendLayout();
            this.pButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContainerPanel
            // 
            this.ContainerPanel.Controls.Add(this.pProgress);
            this.ContainerPanel.Controls.Add(this.pButtons);
            // 
            // pProgress
            // 
            this.pProgress.Controls.Add(this.pInformation);
            this.pProgress.Controls.Add(this.pConfirmation);
            this.pProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pProgress.Location = new System.Drawing.Point(0, 0);
            this.pProgress.Name = "pProgress";
            this.pProgress.Size = new System.Drawing.Size(420, 114);
            this.pProgress.TabIndex = 0;
            // 
            // pInformation
            // 
            this.pInformation.Controls.Add(this.lStatus);
            this.pInformation.Controls.Add(this.lErrorSaving);
            this.pInformation.Name = "pInformation";
            // 
            // lStatus
            // 
            this.lStatus.Location = new System.Drawing.Point(12, 12);
            this.lStatus.Name = "lStatus";
            this.lStatus.Size = new System.Drawing.Size(396, 36);
            this.lStatus.TabIndex = 0;
            this.lStatus.Text = "An unexpected error has occurred in the application.";
            // 
            // lErrorSaving
            // 
            this.lErrorSaving.Location = new System.Drawing.Point(12, 52);
            this.lErrorSaving.Name = "lErrorSaving";
            this.lErrorSaving.Size = new System.Drawing.Size(396, 44);
            this.lErrorSaving.TabIndex = 1;
            this.lErrorSaving.Text = "You can send the error information, see what would be sent, or cancel.";
            // 
            // pConfirmation
            // 
            this.pConfirmation.Controls.Add(this.lProgress);
            this.pConfirmation.Name = "pConfirmation";
            // 
            // lProgress
            // 
            this.lProgress.Location = new System.Drawing.Point(12, 12);
            this.lProgress.Name = "lProgress";
            this.lProgress.Size = new System.Drawing.Size(396, 36);
            this.lProgress.TabIndex = 0;
            // 
            // pButtons
            // 
            this.pButtons.Controls.Add(this.sinfoButton);
            this.pButtons.Controls.Add(this.saveButton);
            this.pButtons.Controls.Add(this.cancelButton);
            this.pButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pButtons.Location = new System.Drawing.Point(0, 114);
            this.pButtons.Name = "pButtons";
            this.pButtons.Size = new System.Drawing.Size(420, 36);
            this.pButtons.TabIndex = 1;
            // 
            // sinfoButton
            // 
            this.sinfoButton.Location = new System.Drawing.Point(8, 6);
            this.sinfoButton.Name = "sinfoButton";
            this.sinfoButton.Size = new System.Drawing.Size(90, 23);
            this.sinfoButton.TabIndex = 0;
            this.sinfoButton.Text = "Show info";
            this.sinfoButton.Click += new System.EventHandler(this.sinfoButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.saveButton.Location = new System.Drawing.Point(256, 6);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 2;
            this.saveButton.Text = "Send";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.Location = new System.Drawing.Point(337, 6);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ExceptionDialog
            // 
            this.CancelButton = this.cancelButton;
            this.CanSize = false;
            this.ClientSize = new System.Drawing.Size(430, 182);
            this.Name = "ExceptionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Error";
            this.ContainerPanel.ResumeLayout(false);
            this.pProgress.ResumeLayout(false);
            this.pInformation.ResumeLayout(false);
            this.pConfirmation.ResumeLayout(false);
            this.pButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
