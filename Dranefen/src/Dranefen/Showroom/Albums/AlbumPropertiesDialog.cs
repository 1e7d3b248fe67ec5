/*
 * Shows a fixed-size modal form for editing an album's name, with a label giving its image count.
 * The album object is changed in place, and only when OK is pressed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dranefen.Showroom.Albums
{
	/// <summary>The properties of an album: its name (changed on OK) and its number of images.</summary>
	public class AlbumPropertiesDialog : Form
	{
		public AlbumPropertiesDialog(Album album)
		{
			TextBox name = new TextBox { Text = album.Name, Location = new Point(12, 12), Width = 260 };
			Label images = new Label { Text = album.Images.Count + " images", Location = new Point(12, 44), AutoSize = true };
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(116, 72) };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(197, 72) };
			// Only the OK click copies the name. Enter also clicks OK through AcceptButton, while
			// Cancel, Escape or closing the window leaves the album unchanged.
			ok.Click += delegate { album.Name = name.Text; };
			this.Text = "Album properties";
			this.ClientSize = new Size(284, 108);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.AcceptButton = ok;
			this.CancelButton = cancel;
			this.Controls.AddRange(new Control[] { name, images, ok, cancel });
		}
	}
}
