/*
 * Builds a fixed dialog in code, with the product name and version in a centred label, the logo
 * above it and an OK button below.
 */
using System.Drawing;
using System.Windows.Forms;

using Dranefen.Visions.Properties;

namespace Dranefen.Visions
{
    /// <summary>
    /// Shows the logo, the program's name and its version
    /// </summary>
    public class About : Dranefen.GUI.SkinnedForm
    {
        public About()
        {
            Label text = new Label();
            text.Dock = DockStyle.Fill;
            text.TextAlign = ContentAlignment.MiddleCenter;
            text.Text = Application.ProductName + "\nVersion " + ImageBasket.MainForm.GetVersionLabel();

            PictureBox logo = new PictureBox();
            logo.Dock = DockStyle.Top;
            logo.Image = Resources.GetLogoImage();
            logo.SizeMode = PictureBoxSizeMode.CenterImage;

            Button ok = new Button();
            ok.Dock = DockStyle.Bottom;
            ok.DialogResult = DialogResult.OK;
            ok.Text = "OK";

            // Docking runs from the last control added to the first, so OK takes the bottom, the
            // logo the top, and the label fills what is left.
            ContainerPanel.Controls.AddRange(new Control[] { text, logo, ok });
            // Enter closes the dialog with OK.
            AcceptButton = ok;
            CanSize = false;
            ClientSize = new Size(320, 200);
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About";
        }
    }
}
