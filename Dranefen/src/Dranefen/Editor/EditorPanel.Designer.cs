namespace Dranefen.Editor
{
    partial class EditorPanel
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.titleHeader = new Dranefen.GUI.Header();
            this.imageBox = new Dranefen.GUI.PictureBox();
            this.filtersPanel = new Dranefen.GUI.SimplePanel();
            this.bottomPanel = new Dranefen.GUI.SimplePanel();
            this.progressBar = new Dranefen.GUI.ProgressBar();
            this.saveButton = new Dranefen.GUI.Button();
            this.toolTip = new Dranefen.GUI.Components.ToolTip();
            this.bottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // titleHeader
            // 
            this.titleHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleHeader.Name = "titleHeader";
            this.titleHeader.Size = new System.Drawing.Size(640, 24);
            this.titleHeader.TabIndex = 0;
            // 
            // imageBox
            // 
            this.imageBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageBox.Name = "imageBox";
            this.imageBox.TabIndex = 1;
            // 
            // filtersPanel
            // 
            this.filtersPanel.AutoScroll = true;
            this.filtersPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.filtersPanel.Name = "filtersPanel";
            this.filtersPanel.Size = new System.Drawing.Size(140, 424);
            this.filtersPanel.TabIndex = 2;
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.progressBar);
            this.bottomPanel.Controls.Add(this.saveButton);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Padding = new System.Windows.Forms.Padding(4);
            this.bottomPanel.Size = new System.Drawing.Size(640, 32);
            this.bottomPanel.TabIndex = 3;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Name = "progressBar";
            this.progressBar.TabIndex = 0;
            // 
            // saveButton
            // 
            this.saveButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(80, 24);
            this.saveButton.TabIndex = 1;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // EditorPanel
            // 
            this.Controls.Add(this.imageBox);
            this.Controls.Add(this.filtersPanel);
            this.Controls.Add(this.titleHeader);
            this.Controls.Add(this.bottomPanel);
            this.Name = "EditorPanel";
            this.Size = new System.Drawing.Size(640, 480);
            this.bottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Dranefen.GUI.Header titleHeader;
        private Dranefen.GUI.PictureBox imageBox;
        private Dranefen.GUI.SimplePanel filtersPanel;
        private Dranefen.GUI.SimplePanel bottomPanel;
        private Dranefen.GUI.ProgressBar progressBar;
        private Dranefen.GUI.Button saveButton;
        private Dranefen.GUI.Components.ToolTip toolTip;
    }
}
