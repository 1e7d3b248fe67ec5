namespace Dranefen.Plugins.Filtering
{
    partial class WavesSettings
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
            this.lblHortzWaves = new System.Windows.Forms.Label();
            this.nudHortzWaves = new System.Windows.Forms.NumericUpDown();
            this.lblHortzAmplitude = new System.Windows.Forms.Label();
            this.nudHortzAmplitude = new System.Windows.Forms.NumericUpDown();
            this.chbReverseHortz = new System.Windows.Forms.CheckBox();
            this.lblVertWaves = new System.Windows.Forms.Label();
            this.nudVertWaves = new System.Windows.Forms.NumericUpDown();
            this.lblVertAmplitude = new System.Windows.Forms.Label();
            this.nudVertAmplitude = new System.Windows.Forms.NumericUpDown();
            this.chbReverseVert = new System.Windows.Forms.CheckBox();
            this.lblFillColor = new System.Windows.Forms.Label();
            this.btnFillColor = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudHortzWaves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHortzAmplitude)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVertWaves)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVertAmplitude)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHortzWaves
            // 
            this.lblHortzWaves.Location = new System.Drawing.Point(3, 8);
            this.lblHortzWaves.Name = "lblHortzWaves";
            this.lblHortzWaves.Size = new System.Drawing.Size(130, 16);
            this.lblHortzWaves.TabIndex = 0;
            this.lblHortzWaves.Text = "Horizontal waves:";
            // 
            // nudHortzWaves
            // 
            this.nudHortzWaves.Location = new System.Drawing.Point(139, 6);
            this.nudHortzWaves.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudHortzWaves.Name = "nudHortzWaves";
            this.nudHortzWaves.Size = new System.Drawing.Size(60, 20);
            this.nudHortzWaves.TabIndex = 1;
            this.nudHortzWaves.Value = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // lblHortzAmplitude
            // 
            this.lblHortzAmplitude.Location = new System.Drawing.Point(3, 34);
            this.lblHortzAmplitude.Name = "lblHortzAmplitude";
            this.lblHortzAmplitude.Size = new System.Drawing.Size(130, 16);
            this.lblHortzAmplitude.TabIndex = 2;
            this.lblHortzAmplitude.Text = "Horizontal amplitude:";
            // 
            // nudHortzAmplitude
            // 
            this.nudHortzAmplitude.Location = new System.Drawing.Point(139, 32);
            this.nudHortzAmplitude.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            this.nudHortzAmplitude.Name = "nudHortzAmplitude";
            this.nudHortzAmplitude.Size = new System.Drawing.Size(60, 20);
            this.nudHortzAmplitude.TabIndex = 3;
            this.nudHortzAmplitude.Value = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // chbReverseHortz
            // 
            this.chbReverseHortz.Location = new System.Drawing.Point(6, 58);
            this.chbReverseHortz.Name = "chbReverseHortz";
            this.chbReverseHortz.Size = new System.Drawing.Size(193, 18);
            this.chbReverseHortz.TabIndex = 4;
            this.chbReverseHortz.Text = "Reverse horizontal waves";
            // 
            // lblVertWaves
            // 
            this.lblVertWaves.Location = new System.Drawing.Point(3, 86);
            this.lblVertWaves.Name = "lblVertWaves";
            this.lblVertWaves.Size = new System.Drawing.Size(130, 16);
            this.lblVertWaves.TabIndex = 5;
            this.lblVertWaves.Text = "Vertical waves:";
            // 
            // nudVertWaves
            // 
            this.nudVertWaves.Location = new System.Drawing.Point(139, 84);
            this.nudVertWaves.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.nudVertWaves.Name = "nudVertWaves";
            this.nudVertWaves.Size = new System.Drawing.Size(60, 20);
            this.nudVertWaves.TabIndex = 6;
            this.nudVertWaves.Value = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // lblVertAmplitude
            // 
            this.lblVertAmplitude.Location = new System.Drawing.Point(3, 112);
            this.lblVertAmplitude.Name = "lblVertAmplitude";
            this.lblVertAmplitude.Size = new System.Drawing.Size(130, 16);
            this.lblVertAmplitude.TabIndex = 7;
            this.lblVertAmplitude.Text = "Vertical amplitude:";
            // 
            // nudVertAmplitude
            // 
            this.nudVertAmplitude.Location = new System.Drawing.Point(139, 110);
            this.nudVertAmplitude.Maximum = new decimal(new int[] { 512, 0, 0, 0 });
            this.nudVertAmplitude.Name = "nudVertAmplitude";
            this.nudVertAmplitude.Size = new System.Drawing.Size(60, 20);
            this.nudVertAmplitude.TabIndex = 8;
            this.nudVertAmplitude.Value = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // chbReverseVert
            // 
            this.chbReverseVert.Location = new System.Drawing.Point(6, 136);
            this.chbReverseVert.Name = "chbReverseVert";
            this.chbReverseVert.Size = new System.Drawing.Size(193, 18);
            this.chbReverseVert.TabIndex = 9;
            this.chbReverseVert.Text = "Reverse vertical waves";
            // 
            // lblFillColor
            // 
            this.lblFillColor.Location = new System.Drawing.Point(3, 166);
            this.lblFillColor.Name = "lblFillColor";
            this.lblFillColor.Size = new System.Drawing.Size(130, 16);
            this.lblFillColor.TabIndex = 10;
            this.lblFillColor.Text = "Fill colour:";
            // 
            // btnFillColor
            // 
            this.btnFillColor.BackColor = System.Drawing.Color.White;
            this.btnFillColor.Location = new System.Drawing.Point(139, 162);
            this.btnFillColor.Name = "btnFillColor";
            this.btnFillColor.Size = new System.Drawing.Size(60, 23);
            this.btnFillColor.TabIndex = 11;
            this.btnFillColor.UseVisualStyleBackColor = false;
            this.btnFillColor.Click += new System.EventHandler(this.btnFillColor_Click);
            // 
            // WavesSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblHortzWaves);
            this.Controls.Add(this.nudHortzWaves);
            this.Controls.Add(this.lblHortzAmplitude);
            this.Controls.Add(this.nudHortzAmplitude);
            this.Controls.Add(this.chbReverseHortz);
            this.Controls.Add(this.lblVertWaves);
            this.Controls.Add(this.nudVertWaves);
            this.Controls.Add(this.lblVertAmplitude);
            this.Controls.Add(this.nudVertAmplitude);
            this.Controls.Add(this.chbReverseVert);
            this.Controls.Add(this.lblFillColor);
            this.Controls.Add(this.btnFillColor);
            this.Name = "WavesSettings";
            this.Size = new System.Drawing.Size(210, 192);
            ((System.ComponentModel.ISupportInitialize)(this.nudHortzWaves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHortzAmplitude)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVertWaves)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudVertAmplitude)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lblHortzWaves;
        private System.Windows.Forms.NumericUpDown nudHortzWaves;
        private System.Windows.Forms.Label lblHortzAmplitude;
        private System.Windows.Forms.NumericUpDown nudHortzAmplitude;
        private System.Windows.Forms.CheckBox chbReverseHortz;
        private System.Windows.Forms.Label lblVertWaves;
        private System.Windows.Forms.NumericUpDown nudVertWaves;
        private System.Windows.Forms.Label lblVertAmplitude;
        private System.Windows.Forms.NumericUpDown nudVertAmplitude;
        private System.Windows.Forms.CheckBox chbReverseVert;
        private System.Windows.Forms.Label lblFillColor;
        private System.Windows.Forms.Button btnFillColor;
    }
}
