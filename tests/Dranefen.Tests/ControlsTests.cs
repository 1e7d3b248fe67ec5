using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dranefen.GUI;
using Dranefen.GUI.Controls;
using Xunit;

namespace Dranefen.Tests
{
    public class ControlsTests
    {
        /// <summary>Sends a left-button press and release at (x, y) through the control's message handling.</summary>
        private static void Click(Control control, int x, int y)
        {
            Click(control, x, y, x);
        }

        /// <summary>Sends a left-button press at (x, y) and its release at (releaseX, y).</summary>
        private static void Click(Control control, int x, int y, int releaseX)
        {
            // Calling WndProc directly delivers the messages synchronously without a real mouse;
            // control.Handle creates the handle if needed.
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            // 0x0201 and 0x0202 are WM_LBUTTONDOWN and WM_LBUTTONUP, and wParam 1 is MK_LBUTTON.
            // lParam holds y in the high word and x in the low word, so (16, 16) gives 0x00100010;
            // coordinates must lie between 0 and 65535.
            wndProc.Invoke(control, new object[] { Message.Create(control.Handle, 0x0201, (IntPtr)1, (IntPtr)((y << 16) | x)) });
            wndProc.Invoke(control, new object[] { Message.Create(control.Handle, 0x0202, IntPtr.Zero, (IntPtr)((y << 16) | releaseX)) });
            // Lets any messages posted while handling the click run before the caller asserts.
            Application.DoEvents();
        }

        /// <summary>Draws the control and returns how many different colours it painted.</summary>
        private static int PaintedColours(Control control)
        {
            using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
                // Over two colours means more was drawn than a background and a single fill.
                return Enumerable.Range(0, bitmap.Width * bitmap.Height)
                    .Select(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).ToArgb()).Distinct().Count();
            }
        }

        [Fact]
        public void TabbedPanelsHostSwitchesPanelsByTabAndBySelectedPanel()
        {
            using (Form form = new Form())
            {
                TabbedPanelsHost host = new TabbedPanelsHost();
                host.Size = new Size(300, 200);
                HostedPanel first = new HostedPanel();
                first.Text = "First";
                HostedPanel second = new HostedPanel();
                second.Text = "Second";
                host.Controls.Add(first);
                host.Controls.Add(second);
                form.Controls.Add(host);
                int changes = 0;
                // The handler is attached after both panels are added, and the test expects only
                // the click and the assignment below to raise it.
                host.SelectedPanelChanged += delegate { changes++; };
                form.Show();
                Application.DoEvents();

                TabButton[] tabs = host.Controls.OfType<TabButton>().ToArray();
                Assert.Equal(new[] { "First", "Second" }, tabs.Select(t => t.Text));
                Assert.Same(first, host.SelectedPanel);
                Assert.True(first.Visible);
                Assert.False(second.Visible);
                // Tabs are laid out left to right without overlapping.
                Assert.True(tabs[1].Left >= tabs[0].Right);

                Click(tabs.Single(t => t.RelatedPanel == second), 10, 10);
                Assert.Same(second, host.SelectedPanel);
                Assert.True(second.Visible);
                Assert.False(first.Visible);
                // Both panels occupy the same area, one shown at a time.
                Assert.Equal(first.Bounds, second.Bounds);

                host.SelectedPanel = first;
                Assert.True(first.Visible);
                Assert.False(second.Visible);
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void SkinnedControlsPaintAndRaiseTheirEvents()
        {
            using (Form form = new Form())
            {
                form.ClientSize = new Size(400, 300);
                IconButton button = new IconButton();
                button.Bounds = new Rectangle(5, 5, 32, 32);
                button.Image = new Bitmap(24, 24);
                using (Graphics g = Graphics.FromImage(button.Image))
                    g.FillEllipse(Brushes.Blue, 2, 2, 20, 20);
                HorizontalTrackBar trackBar = new HorizontalTrackBar();
                trackBar.Bounds = new Rectangle(45, 5, 103, 26);
                trackBar.Minimum = 1;
                trackBar.Maximum = 40;
                trackBar.Value = 10;
                Dranefen.GUI.CheckBox checkBox = new Dranefen.GUI.CheckBox();
                checkBox.Bounds = new Rectangle(5, 45, 200, 17);
                checkBox.Text = "Show image tracker";
                Panel hidden = new Panel();
                hidden.Bounds = new Rectangle(5, 200, 300, 40);
                ControlHider hider = new ControlHider();
                hider.Bounds = new Rectangle(5, 250, 60, 12);
                hider.Control = hidden;
                Dranefen.GUI.PictureBox picture = new Dranefen.GUI.PictureBox();
                picture.Bounds = new Rectangle(250, 5, 100, 115);
                picture.Image = button.Image;
                picture.Text = "Next";
                form.Controls.AddRange(new Control[] { button, trackBar, checkBox, hidden, hider, picture });
                int clicks = 0, valueChanges = 0, checkedChanges = 0;
                button.Click += delegate { clicks++; };
                trackBar.ValueChanged += delegate { valueChanges++; };
                checkBox.CheckedChanged += delegate { checkedChanges++; };
                form.Show();
                Application.DoEvents();

                foreach (Control control in new Control[] { button, trackBar, checkBox, picture })
                    Assert.True(PaintedColours(control) > 2, control.GetType().Name + " paints");

                Click(button, 16, 16);
                Assert.Equal(1, clicks);
                // Pressed on the button but released off it: no click.
                Click(button, 16, 16, 100);
                Assert.Equal(1, clicks);

                // The track bar is 103 wide. A click near its right end steps the value up by one
                // rather than jumping to that position, and a click near its left end steps it
                // down.
                Click(trackBar, 100, 13);
                Assert.Equal(11, trackBar.Value);
                Assert.Equal("11", trackBar.Text);
                Click(trackBar, 3, 13);
                Assert.Equal(10, trackBar.Value);
                Assert.Equal(2, valueChanges);

                Click(checkBox, 5, 8);
                Assert.True(checkBox.Checked);
                Assert.Equal(1, checkedChanges);

                // Each click toggles the visibility of the hider's Control.
                Click(hider, 30, 6);
                Assert.False(hidden.Visible);
                Click(hider, 30, 6);
                Assert.True(hidden.Visible);
            }
        }
    }
}
