namespace Dranefen.General.Forms
{
    partial class ExceptionInformation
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
            this.lPostData = new System.Windows.Forms.Label();
            this.tbPostData = new System.Windows.Forms.TextBox();
            this.lException = new System.Windows.Forms.Label();
            this.tbException = new System.Windows.Forms.TextBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lPostData
            // 
            this.lPostData.AutoSize = true;
            this.lPostData.Location = new System.Drawing.Point(12, 9);
            this.lPostData.Name = "lPostData";
            this.lPostData.TabIndex = 0;
            this.lPostData.Text = "Information to send:";
            // 
            // tbPostData
            // 
            this.tbPostData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbPostData.Location = new System.Drawing.Point(12, 27);
            this.tbPostData.Multiline = true;
            this.tbPostData.Name = "tbPostData";
            this.tbPostData.ReadOnly = true;
            this.tbPostData.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbPostData.Size = new System.Drawing.Size(496, 120);
            this.tbPostData.TabIndex = 1;
            this.tbPostData.WordWrap = false;
            // 
            // lException
            // 
            this.lException.AutoSize = true;
            this.lException.Location = new System.Drawing.Point(12, 156);
            this.lException.Name = "lException";
            this.lException.TabIndex = 2;
            this.lException.Text = "Exception:";
            // 
            // tbException
            // 
            this.tbException.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbException.Location = new System.Drawing.Point(12, 174);
            this.tbException.Multiline = true;
            this.tbException.Name = "tbException";
            this.tbException.ReadOnly = true;
            this.tbException.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbException.Size = new System.Drawing.Size(496, 180);
            this.tbException.TabIndex = 3;
            this.tbException.WordWrap = false;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(433, 363);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 4;
            this.closeButton.Text = "Close";
            // 
            // ExceptionInformation
            // 
            this.AcceptButton = this.closeButton;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(520, 395);
            this.Controls.Add(this.lPostData);
            this.Controls.Add(this.tbPostData);
            this.Controls.Add(this.lException);
            this.Controls.Add(this.tbException);
            this.Controls.Add(this.closeButton);
            this.MinimizeBox = false;
            this.Name = "ExceptionInformation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Error information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lPostData;
        private System.Windows.Forms.TextBox tbPostData;
        private System.Windows.Forms.Label lException;
        private System.Windows.Forms.TextBox tbException;
        private System.Windows.Forms.Button closeButton;
    }
}
