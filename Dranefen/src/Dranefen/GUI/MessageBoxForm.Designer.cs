namespace Dranefen.GUI {
	partial class MessageBoxForm {

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.labelText = new System.Windows.Forms.Label();
			this.panelIconArea = new System.Windows.Forms.Panel();
			this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
			this.panelImageArea = new System.Windows.Forms.Panel();
			this.pictureBox = new PictureBox();
			this.panelButtonsArea = new System.Windows.Forms.Panel();
			this.checkBoxForAll = new CheckBox();
			this.panelsHost = new PanelsHost();
			this.panelOk = new HostedPanel();
			this.buttonOk = new Button();
			this.panelOkCancel = new HostedPanel();
			this.buttonOkCancelOk = new Button();
			this.buttonOkCancelCancel = new Button();
			this.panelAbortRetryIgnore = new HostedPanel();
			this.buttonAbort = new Button();
			this.buttonRetry = new Button();
			this.buttonIgnore = new Button();
			this.panelRetryCancel = new HostedPanel();
			this.buttonRetryCancelRetry = new Button();
			this.buttonRetryCancelCancel = new Button();
			this.panelYesNo = new HostedPanel();
			this.buttonYes = new Button();
			this.buttonNo = new Button();
			this.panelYesNoCancel = new HostedPanel();
			this.buttonYesNoCancelYes = new Button();
			this.buttonYesNoCancelNo = new Button();
			this.buttonCancel = new Button();
			this.ContainerPanel.SuspendLayout();
			this.panelIconArea.SuspendLayout();
			this.panelImageArea.SuspendLayout();
			this.panelButtonsArea.SuspendLayout();
			this.panelsHost.SuspendLayout();
			this.panelOk.SuspendLayout();
			this.panelOkCancel.SuspendLayout();
			this.panelAbortRetryIgnore.SuspendLayout();
			this.panelRetryCancel.SuspendLayout();
			this.panelYesNo.SuspendLayout();
			this.panelYesNoCancel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ContainerPanel
			// 
			this.ContainerPanel.Controls.Add(this.labelText);
			this.ContainerPanel.Controls.Add(this.panelIconArea);
			this.ContainerPanel.Controls.Add(this.panelImageArea);
			this.ContainerPanel.Controls.Add(this.panelButtonsArea);
			this.ContainerPanel.Controls.Add(this.panelsHost);
			// 
			// labelText
			// 
			this.labelText.AutoSize = true;
			this.labelText.Location = new System.Drawing.Point(48, 0);
			this.labelText.Name = "labelText";
			this.labelText.Padding = new System.Windows.Forms.Padding(0, 8, 8, 8);
			this.labelText.Size = new System.Drawing.Size(8, 29);
			this.labelText.TabIndex = 0;
			// 
			// panelIconArea
			// 
			this.panelIconArea.Controls.Add(this.pictureBoxIcon);
			this.panelIconArea.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelIconArea.Location = new System.Drawing.Point(0, 0);
			this.panelIconArea.Name = "panelIconArea";
			this.panelIconArea.Size = new System.Drawing.Size(48, 52);
			this.panelIconArea.TabIndex = 1;
			// 
			// pictureBoxIcon
			// 
			this.pictureBoxIcon.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBoxIcon.Location = new System.Drawing.Point(0, 0);
			this.pictureBoxIcon.Name = "pictureBoxIcon";
			this.pictureBoxIcon.Size = new System.Drawing.Size(48, 52);
			this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxIcon.TabIndex = 0;
			this.pictureBoxIcon.TabStop = false;
			// 
			// panelImageArea
			// 
			this.panelImageArea.Controls.Add(this.pictureBox);
			this.panelImageArea.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelImageArea.Location = new System.Drawing.Point(160, 0);
			this.panelImageArea.Name = "panelImageArea";
			this.panelImageArea.Size = new System.Drawing.Size(100, 52);
			this.panelImageArea.TabIndex = 2;
			this.panelImageArea.Visible = false;
			// 
			// pictureBox
			// 
			this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox.Location = new System.Drawing.Point(0, 0);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(100, 52);
			this.pictureBox.TabIndex = 0;
			// 
			// panelButtonsArea
			// 
			this.panelButtonsArea.Controls.Add(this.checkBoxForAll);
			this.panelButtonsArea.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtonsArea.Location = new System.Drawing.Point(0, 28);
			this.panelButtonsArea.Name = "panelButtonsArea";
			this.panelButtonsArea.Size = new System.Drawing.Size(260, 24);
			this.panelButtonsArea.TabIndex = 3;
			this.panelButtonsArea.Visible = false;
			// 
			// checkBoxForAll
			// 
			this.checkBoxForAll.Location = new System.Drawing.Point(8, 3);
			this.checkBoxForAll.Name = "checkBoxForAll";
			this.checkBoxForAll.Size = new System.Drawing.Size(244, 18);
			this.checkBoxForAll.TabIndex = 0;
			// 
			// panelsHost
			// 
			this.panelsHost.Controls.Add(this.panelOk);
			this.panelsHost.Controls.Add(this.panelOkCancel);
			this.panelsHost.Controls.Add(this.panelAbortRetryIgnore);
			this.panelsHost.Controls.Add(this.panelRetryCancel);
			this.panelsHost.Controls.Add(this.panelYesNo);
			this.panelsHost.Controls.Add(this.panelYesNoCancel);
			this.panelsHost.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelsHost.Location = new System.Drawing.Point(0, 52);
			this.panelsHost.Name = "panelsHost";
			this.panelsHost.Size = new System.Drawing.Size(260, 36);
			this.panelsHost.TabIndex = 4;
			// 
			// panelOk
			// 
			this.panelOk.Controls.Add(this.buttonOk);
			this.panelOk.Name = "panelOk";
			// 
			// buttonOk
			// 
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.OnOkButtonClick);
			// 
			// panelOkCancel
			// 
			this.panelOkCancel.Controls.Add(this.buttonOkCancelOk);
			this.panelOkCancel.Controls.Add(this.buttonOkCancelCancel);
			this.panelOkCancel.Name = "panelOkCancel";
			// 
			// buttonOkCancelOk
			// 
			this.buttonOkCancelOk.Name = "buttonOkCancelOk";
			this.buttonOkCancelOk.Size = new System.Drawing.Size(75, 23);
			this.buttonOkCancelOk.TabIndex = 0;
			this.buttonOkCancelOk.Text = "OK";
			this.buttonOkCancelOk.Click += new System.EventHandler(this.OnOkButtonClick);
			// 
			// buttonOkCancelCancel
			// 
			this.buttonOkCancelCancel.Name = "buttonOkCancelCancel";
			this.buttonOkCancelCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonOkCancelCancel.TabIndex = 1;
			this.buttonOkCancelCancel.Text = "Cancel";
			this.buttonOkCancelCancel.Click += new System.EventHandler(this.OnCancelButtonClick);
			// 
			// panelAbortRetryIgnore
			// 
			this.panelAbortRetryIgnore.Controls.Add(this.buttonAbort);
			this.panelAbortRetryIgnore.Controls.Add(this.buttonRetry);
			this.panelAbortRetryIgnore.Controls.Add(this.buttonIgnore);
			this.panelAbortRetryIgnore.Name = "panelAbortRetryIgnore";
			// 
			// buttonAbort
			// 
			this.buttonAbort.Name = "buttonAbort";
			this.buttonAbort.Size = new System.Drawing.Size(75, 23);
			this.buttonAbort.TabIndex = 0;
			this.buttonAbort.Text = "Abort";
			this.buttonAbort.Click += new System.EventHandler(this.OnAbortButtonClick);
			// 
			// buttonRetry
			// 
			this.buttonRetry.Name = "buttonRetry";
			this.buttonRetry.Size = new System.Drawing.Size(75, 23);
			this.buttonRetry.TabIndex = 1;
			this.buttonRetry.Text = "Retry";
			this.buttonRetry.Click += new System.EventHandler(this.OnRetryButtonClick);
			// 
			// buttonIgnore
			// 
			this.buttonIgnore.Name = "buttonIgnore";
			this.buttonIgnore.Size = new System.Drawing.Size(75, 23);
			this.buttonIgnore.TabIndex = 2;
			this.buttonIgnore.Text = "Ignore";
			this.buttonIgnore.Click += new System.EventHandler(this.OnIgnoreButtonClick);
			// 
			// panelRetryCancel
			// 
			this.panelRetryCancel.Controls.Add(this.buttonRetryCancelRetry);
			this.panelRetryCancel.Controls.Add(this.buttonRetryCancelCancel);
			this.panelRetryCancel.Name = "panelRetryCancel";
			// 
			// buttonRetryCancelRetry
			// 
			this.buttonRetryCancelRetry.Name = "buttonRetryCancelRetry";
			this.buttonRetryCancelRetry.Size = new System.Drawing.Size(75, 23);
			this.buttonRetryCancelRetry.TabIndex = 0;
			this.buttonRetryCancelRetry.Text = "Retry";
			this.buttonRetryCancelRetry.Click += new System.EventHandler(this.OnRetryButtonClick);
			// 
			// buttonRetryCancelCancel
			// 
			this.buttonRetryCancelCancel.Name = "buttonRetryCancelCancel";
			this.buttonRetryCancelCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonRetryCancelCancel.TabIndex = 1;
			this.buttonRetryCancelCancel.Text = "Cancel";
			this.buttonRetryCancelCancel.Click += new System.EventHandler(this.OnCancelButtonClick);
			// 
			// panelYesNo
			// 
			this.panelYesNo.Controls.Add(this.buttonYes);
			this.panelYesNo.Controls.Add(this.buttonNo);
			this.panelYesNo.Name = "panelYesNo";
			// 
			// buttonYes
			// 
			this.buttonYes.Name = "buttonYes";
			this.buttonYes.Size = new System.Drawing.Size(75, 23);
			this.buttonYes.TabIndex = 0;
			this.buttonYes.Text = "Yes";
			this.buttonYes.Click += new System.EventHandler(this.OnYesButtonClick);
			// 
			// buttonNo
			// 
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.Size = new System.Drawing.Size(75, 23);
			this.buttonNo.TabIndex = 1;
			this.buttonNo.Text = "No";
			this.buttonNo.Click += new System.EventHandler(this.OnNoButtonClick);
			// 
			// panelYesNoCancel
			// 
			this.panelYesNoCancel.Controls.Add(this.buttonYesNoCancelYes);
			this.panelYesNoCancel.Controls.Add(this.buttonYesNoCancelNo);
			this.panelYesNoCancel.Controls.Add(this.buttonCancel);
			this.panelYesNoCancel.Name = "panelYesNoCancel";
			// 
			// buttonYesNoCancelYes
			// 
			this.buttonYesNoCancelYes.Name = "buttonYesNoCancelYes";
			this.buttonYesNoCancelYes.Size = new System.Drawing.Size(75, 23);
			this.buttonYesNoCancelYes.TabIndex = 0;
			this.buttonYesNoCancelYes.Text = "Yes";
			this.buttonYesNoCancelYes.Click += new System.EventHandler(this.OnYesButtonClick);
			// 
			// buttonYesNoCancelNo
			// 
			this.buttonYesNoCancelNo.Name = "buttonYesNoCancelNo";
			this.buttonYesNoCancelNo.Size = new System.Drawing.Size(75, 23);
			this.buttonYesNoCancelNo.TabIndex = 1;
			this.buttonYesNoCancelNo.Text = "No";
			this.buttonYesNoCancelNo.Click += new System.EventHandler(this.OnNoButtonClick);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.OnCancelButtonClick);
			// 
			// MessageBoxForm
			// 
			this.CanSize = false;
			this.Name = "MessageBoxForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ContainerPanel.ResumeLayout(false);
			this.ContainerPanel.PerformLayout();
			this.panelIconArea.ResumeLayout(false);
			this.panelImageArea.ResumeLayout(false);
			this.panelButtonsArea.ResumeLayout(false);
			this.panelsHost.ResumeLayout(false);
			this.panelOk.ResumeLayout(false);
			this.panelOkCancel.ResumeLayout(false);
			this.panelAbortRetryIgnore.ResumeLayout(false);
			this.panelRetryCancel.ResumeLayout(false);
			this.panelYesNo.ResumeLayout(false);
			this.panelYesNoCancel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
