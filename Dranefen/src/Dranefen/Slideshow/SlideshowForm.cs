using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.Slideshow
{
    /// <summary>
    /// The window a slideshow plays in; Escape or a click closes it.
    /// </summary>
    public class SlideshowForm : Form
    {
        #region Fields

        SlideshowStage stage = new SlideshowStage();

        #endregion

        public SlideshowForm()
        {
            this.Text = "Slideshow";
            this.BackColor = Color.Black;
            this.KeyPreview = true;
            this.stage.Dock = DockStyle.Fill;
            this.stage.Click += delegate { this.Close(); };
            this.Controls.Add(this.stage);
        }

        public SlideshowStage Stage
        {
            get { return this.stage; }
        }

        /// <summary>
        /// Gives the stage the keyboard.
        /// </summary>
        public void FocusStage()
        {
            this.ActiveControl = this.stage;
        }

        /// <summary>
        /// Shows the slideshow modally, over the whole screen or in a window of the form's size.
        /// </summary>
        public void ShowSlideshow(IWin32Window owner, bool fullScreen)
        {
            if (fullScreen)
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.StartPosition = FormStartPosition.Manual;
                this.Bounds = Screen.PrimaryScreen.Bounds;
            }
            this.ShowDialog(owner);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }
    }
}
