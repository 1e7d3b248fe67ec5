/*
 * Shows one tip at a time from a fixed list, steps to the next on each button press, and stores
 * the start-up tips choice when the form closes.
 */
using System.Drawing;
using System.Windows.Forms;

using Dranefen.General;

namespace Dranefen.Visions
{
    /// <summary>
    /// Shows the tips one after the other; its check box turns the tips at start-up on or off
    /// </summary>
    public class TipsForm : Dranefen.GUI.SkinnedForm
    {
        private static readonly string[] s_Tips =
        {
            "Drop images, folders or albums on the basket to collect them; the basket is kept until the next start.",
            "Double-click an image in the basket to view it; right-click it to edit, share, print or show it in a slideshow.",
            "Hold a drag over the Showroom, Editor or Sharing button to switch to that panel.",
            "The slider beside the basket makes its thumbnails small or large."
        };

        /// <summary>
        /// Static, so the position carries over from one TipsForm to the next within the process,
        /// and each new form starts at the tip after the last one shown.
        /// </summary>
        private static int s_NextTip;

        public TipsForm()
        {
            Label tip = new Label();
            tip.Dock = DockStyle.Fill;
            tip.Padding = new Padding(8);

            CheckBox showTips = new CheckBox();
            showTips.Checked = !MainApplication.Configuration.DontShowTipsOnStartup;
            showTips.Dock = DockStyle.Bottom;
            showTips.Name = "showTips";
            showTips.Text = "Show tips at start-up";

            Button next = new Button();
            next.Dock = DockStyle.Bottom;
            next.Name = "next";
            next.Text = "Next tip";
            // Reads the counter, then increments it and wraps with the modulo: with four tips, a
            // counter of 5 shows the second tip.
            MethodInvoker showNextTip = delegate { tip.Text = s_Tips[s_NextTip++ % s_Tips.Length]; };
            next.Click += delegate { showNextTip(); };
            // Called once here so the form opens with a tip already shown.
            showNextTip();

            ContainerPanel.Controls.AddRange(new Control[] { tip, showTips, next });
            // Runs however the form is closed, so the check box state is what gets stored.
            FormClosed += delegate { MainApplication.Configuration.DontShowTipsOnStartup = !showTips.Checked; };
            CanSize = false;
            ClientSize = new Size(360, 180);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Tips";
        }
    }
}
