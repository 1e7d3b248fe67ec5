namespace Dranefen.GUI.Dialogs {
	partial class PrintPreviewDialog {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.pdDocument = new System.Drawing.Printing.PrintDocument();
			this.pdPrint = new System.Windows.Forms.PrintDialog();
			this.ppcPreview = new System.Windows.Forms.PrintPreviewControl();
			this.pnlControls = new System.Windows.Forms.Panel();
			this.lblPage = new System.Windows.Forms.Label();
			this.nudPage = new System.Windows.Forms.NumericUpDown();
			this.lblPages = new System.Windows.Forms.Label();
			this.lblPrintedSize = new System.Windows.Forms.Label();
			this.btnPrint = new Dranefen.GUI.Button();
			this.btnClose = new Dranefen.GUI.Button();
			this.ContainerPanel.SuspendLayout();
			this.pnlControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) (this.nudPage)).BeginInit();
			this.SuspendLayout();
			// 
			// ContainerPanel
			// 
			this.ContainerPanel.Controls.Add(this.ppcPreview);
			this.ContainerPanel.Controls.Add(this.pnlControls);
			this.ContainerPanel.Size = new System.Drawing.Size(590, 568);
			// 
			// pdDocument
			// 
			this.pdDocument.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.pdDocument_BeginPrint);
			this.pdDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pdDocument_PrintPage);
			this.pdDocument.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.pdDocument_EndPrint);
			// 
			// pdPrint
			// 
			this.pdPrint.UseEXDialog = true;
			// 
			// ppcPreview
			// 
			this.ppcPreview.AutoZoom = true;
			this.ppcPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ppcPreview.Document = this.pdDocument;
			this.ppcPreview.Location = new System.Drawing.Point(0, 0);
			this.ppcPreview.Name = "ppcPreview";
			this.ppcPreview.Size = new System.Drawing.Size(590, 532);
			this.ppcPreview.TabIndex = 0;
			// 
			// pnlControls
			// 
			this.pnlControls.Controls.Add(this.lblPage);
			this.pnlControls.Controls.Add(this.nudPage);
			this.pnlControls.Controls.Add(this.lblPages);
			this.pnlControls.Controls.Add(this.lblPrintedSize);
			this.pnlControls.Controls.Add(this.btnPrint);
			this.pnlControls.Controls.Add(this.btnClose);
			this.pnlControls.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlControls.Location = new System.Drawing.Point(0, 532);
			this.pnlControls.Name = "pnlControls";
			this.pnlControls.Size = new System.Drawing.Size(590, 36);
			this.pnlControls.TabIndex = 1;
			// 
			// lblPage
			// 
			this.lblPage.AutoSize = true;
			this.lblPage.Location = new System.Drawing.Point(6, 11);
			this.lblPage.Name = "lblPage";
			this.lblPage.Size = new System.Drawing.Size(32, 13);
			this.lblPage.TabIndex = 0;
			this.lblPage.Text = "Page";
			// 
			// nudPage
			// 
			this.nudPage.Location = new System.Drawing.Point(42, 8);
			this.nudPage.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudPage.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudPage.Name = "nudPage";
			this.nudPage.Size = new System.Drawing.Size(44, 20);
			this.nudPage.TabIndex = 1;
			this.nudPage.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.nudPage.ValueChanged += new System.EventHandler(this.nudPage_ValueChanged);
			// 
			// lblPages
			// 
			this.lblPages.AutoSize = true;
			this.lblPages.Location = new System.Drawing.Point(90, 11);
			this.lblPages.Name = "lblPages";
			this.lblPages.Size = new System.Drawing.Size(25, 13);
			this.lblPages.TabIndex = 2;
			this.lblPages.Text = "of 1";
			// 
			// lblPrintedSize
			// 
			this.lblPrintedSize.AutoSize = true;
			this.lblPrintedSize.Location = new System.Drawing.Point(140, 11);
			this.lblPrintedSize.Name = "lblPrintedSize";
			this.lblPrintedSize.Size = new System.Drawing.Size(0, 13);
			this.lblPrintedSize.TabIndex = 3;
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPrint.Location = new System.Drawing.Point(424, 5);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(75, 26);
			this.btnPrint.TabIndex = 4;
			this.btnPrint.Text = "Print...";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Location = new System.Drawing.Point(507, 5);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 26);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// PrintPreviewDialog
			// 
			this.ClientSize = new System.Drawing.Size(600, 600);
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "PrintPreviewDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Print Preview";
			this.Controls.SetChildIndex(this.ContainerPanel, 0);
			this.ContainerPanel.ResumeLayout(false);
			this.pnlControls.ResumeLayout(false);
			this.pnlControls.PerformLayout();
			((System.ComponentModel.ISupportInitialize) (this.nudPage)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Drawing.Printing.PrintDocument pdDocument;
		private System.Windows.Forms.PrintDialog pdPrint;
		private System.Windows.Forms.PrintPreviewControl ppcPreview;
		private System.Windows.Forms.Panel pnlControls;
		private System.Windows.Forms.Label lblPage;
		private System.Windows.Forms.NumericUpDown nudPage;
		private System.Windows.Forms.Label lblPages;
		private System.Windows.Forms.Label lblPrintedSize;
		private Dranefen.GUI.Button btnPrint;
		private Dranefen.GUI.Button btnClose;
	}
}
