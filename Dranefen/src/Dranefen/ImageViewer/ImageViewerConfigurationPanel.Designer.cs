using Dranefen.GUI;
namespace Dranefen.ImageViewer {
	partial class ImageViewerConfigurationPanel {
		
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code
		
		private void InitializeComponent() {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.gbImageViewing = new GroupBox();
            this.chbActualSize = new CheckBox();
            this.chbImageTracker = new CheckBox();
            this.gbImageViewing.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(338, 100);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Appearance";
            // 
            // gbImageViewing
            // 
            this.gbImageViewing.CaptionColor = System.Drawing.Color.Black;
            this.gbImageViewing.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbImageViewing.Controls.Add(this.chbActualSize);
            this.gbImageViewing.Controls.Add(this.chbImageTracker);
            this.gbImageViewing.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbImageViewing.Location = new System.Drawing.Point(0, 0);
            this.gbImageViewing.Name = "gbImageViewing";
            this.gbImageViewing.Size = new System.Drawing.Size(490, 65);
            this.gbImageViewing.TabIndex = 28;
            this.gbImageViewing.Text = "Image Viewer";
            // 
            // chbActualSize
            // 
            this.chbActualSize.Checked = false;
            this.chbActualSize.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chbActualSize.Location = new System.Drawing.Point(22, 36);
            this.chbActualSize.Name = "chbActualSize";
            this.chbActualSize.Pushed = false;
            this.chbActualSize.Size = new System.Drawing.Size(263, 17);
            this.chbActualSize.SkinPath = "Skin_Data_CheckBox";
            this.chbActualSize.TabIndex = 1;
            this.chbActualSize.Text = "Display image actual size by default";
            this.chbActualSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chbActualSize.ThreeState = false;
            // 
            // chbImageTracker
            // 
            this.chbImageTracker.Checked = false;
            this.chbImageTracker.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.chbImageTracker.Location = new System.Drawing.Point(22, 18);
            this.chbImageTracker.Name = "chbImageTracker";
            this.chbImageTracker.Pushed = false;
            this.chbImageTracker.Size = new System.Drawing.Size(263, 17);
            this.chbImageTracker.SkinPath = "Skin_Data_CheckBox";
            this.chbImageTracker.TabIndex = 1;
            this.chbImageTracker.Text = "Show image tracker";
            this.chbImageTracker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.chbImageTracker.ThreeState = false;
            // 
            // ImageViewerConfigurationPanel
            // 
            this.Controls.Add(this.gbImageViewing);
            this.Name = "ImageViewerConfigurationPanel";
            this.Size = new System.Drawing.Size(490, 433);
            this.gbImageViewing.ResumeLayout(false);
            this.gbImageViewing.PerformLayout();
            this.ResumeLayout(false);

		}

        #endregion

        private System.Windows.Forms.GroupBox groupBox2;
        private GroupBox gbImageViewing;
        private CheckBox chbActualSize;
        private CheckBox chbImageTracker;

    }
}
