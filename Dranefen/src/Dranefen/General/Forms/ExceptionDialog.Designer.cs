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
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.sinfoButton = new Dranefen.GUI.Button();
            this.saveButton = new Dranefen.GUI.Button();
            this.cancelButton = new Dranefen.GUI.Button();
            this.ContainerPanel.SuspendLayout();
            this.pProgress.SuspendLayout();
            this.pInformation.SuspendLayout();
            this.pConfirmation.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContainerPanel
            // 
            this.ContainerPanel.Controls.Add(this.pProgress);
            this.ContainerPanel.Controls.Add(this.panel1);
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
            this.pConfirmation.Controls.Add(this.label1);
            this.pConfirmation.Name = "pConfirmation";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(396, 36);
            this.label1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.sinfoButton);
            this.panel1.Controls.Add(this.saveButton);
            this.panel1.Controls.Add(this.cancelButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 114);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 36);
            this.panel1.TabIndex = 1;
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
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
