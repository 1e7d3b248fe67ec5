/*
 * Shows a SkinnedForm and a Splash on the display and checks them by pixels. A TestForm subclass
 * exposes the protected button regions, sends mouse down, move and up to move, resize and click,
 * and paints into a bitmap. ScreenPixel copies one display pixel so the tests can wait for what
 * reaches the screen. The form test runs in order: chrome and colours, a context menu,
 * recolouring, moving and resizing, then maximising under a window manager and closing. The splash
 * test shows the image, then ends it two ways.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Dranefen.GUI;
using Xunit;
using static Dranefen.Tests.Ui;

namespace Dranefen.Tests
{
    public class SkinnedFormTests
    {
        // Gives the test the form's chrome regions, its mouse handlers and its painting.
        private class TestForm : SkinnedForm
        {
            public Rectangle CloseRegion { get { return CloseButtonRegion; } }
            public Rectangle MaximizeRegion { get { return MaximizeButtonRegion; } }
            public Rectangle MinimizeRegion { get { return MinimizeButtonRegion; } }

            public void Drag(Point from, Point to)
            {
                // No click event follows, so buttons pressed through ClickButton act on these
                // three events.
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }

            public void ClickButton(Rectangle button)
            {
                Point centre = new Point(button.X + button.Width / 2, button.Y + button.Height / 2);
                Drag(centre, centre);
            }

            public Bitmap PaintToBitmap()
            {
                // The bitmap covers the full Width×Height, and OnPaint is given the
                // ClientRectangle.
                Bitmap bitmap = new Bitmap(Width, Height);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    OnPaint(new PaintEventArgs(graphics, ClientRectangle));
                return bitmap;
            }
        }

        private static Color ScreenPixel(Point point)
        {
            // CopyFromScreen reads the display itself, so it sees what X shows rather than what
            // the form paints.
            using (Bitmap pixel = new Bitmap(1, 1))
            {
                using (Graphics graphics = Graphics.FromImage(pixel))
                    graphics.CopyFromScreen(point, Point.Empty, new Size(1, 1));
                return pixel.GetPixel(0, 0);
            }
        }

        [Fact]
        public void SkinnedFormShowsChromeMovesResizesMaximisesRecoloursAndCloses()
        {
            TestForm form = new TestForm();
            form.Text = "Skinned form";
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(100, 100, 400, 300);
            form.Show();
            Application.DoEvents();

            // Chrome: caption text and the minimise, maximise and close buttons in the title bar.
            Assert.True(form.MinimizeRegion.Right <= form.MaximizeRegion.Left && form.MaximizeRegion.Right <= form.CloseRegion.Left);
            // 27 pixels bounds the title bar's height.
            Assert.True(form.CloseRegion.Right <= form.Width && form.CloseRegion.Bottom <= 27);
            // (0, 0) lies outside the form's Region, so the corner is cut away.
            Assert.False(form.Region.IsVisible(0, 0));
            Color bar;
            using (Bitmap painted = form.PaintToBitmap())
            {
                // (200, 3) is inside the title bar, away from the caption and buttons, and gives
                // the bar colour.
                bar = painted.GetPixel(200, 3);
                // A pixel 9 right and 10 down inside the close button differs from the bar, so the
                // button is drawn.
                Assert.NotEqual(bar, painted.GetPixel(form.CloseRegion.X + 9, form.CloseRegion.Y + 10));
                bool caption = false;
                // Caption text is taken as any pixel in x 5–99, y 5–21 that is more than 0.2
                // brighter than the bar.
                for (int x = 5; x < 100; x++)
                    for (int y = 5; y < 22; y++)
                        caption |= painted.GetPixel(x, y).GetBrightness() > bar.GetBrightness() + 0.2f;
                Assert.True(caption);
            }
            // On screen from the title bar to the right edge.
            Pump(() => ScreenPixel(new Point(300, 103)) == bar && ScreenPixel(new Point(498, 200)) == bar);

            // A control right on the form drops its menu down from its bottom left corner.
            Panel onForm = new Panel { Bounds = new Rectangle(20, 40, 60, 20) };
            form.Controls.Add(onForm);
            using (ContextMenuStrip menu = new ContextMenuStrip())
            {
                menu.Items.Add("Item");
                Dranefen.GUI.General.OpenControlContextMenu(onForm, menu);
                // (0, 20) is the panel's bottom left corner, its height being 20.
                Assert.Equal(onForm.PointToScreen(new Point(0, 20)), menu.Location);
                menu.Close();
            }

            form.SkinDesign.ApplyColorToAll(Color.FromArgb(200, 0, 0));
            using (Bitmap painted = form.PaintToBitmap())
            {
                Color recoloured = painted.GetPixel(200, 3);
                // Red clearly above green, and redder than before, shows the new colour reached
                // the bar.
                Assert.True(recoloured.R > recoloured.G + 100 && recoloured.R > bar.R);
            }

            // Move by the title bar, resize by the bottom right corner.
            form.Drag(new Point(200, 10), new Point(250, 40));
            // A drag of (50, 30) on the title bar moves the form from (100, 100) to (150, 130).
            Assert.Equal(new Point(150, 130), form.Location);
            // (397, 297) lies 3 pixels inside the 400×300 corner. A drag of (60, 40) gives
            // 460×340, and the inner panel ends 10 by 32 smaller.
            form.Drag(new Point(397, 297), new Point(457, 337));
            Assert.Equal(new Size(460, 340), form.Size);
            Assert.Equal(new Size(450, 308), form.ContainerPanel.Size);

            // Maximising is the window manager's work under X: one runs while the button is clicked.
            Process windowManager = Process.Start(new ProcessStartInfo("openbox") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            try
            {
                // Gives the window manager time to start before the maximise click.
                Thread.Sleep(1500);
                form.ClickButton(form.MaximizeRegion);
                Pump(() => form.Size == Screen.PrimaryScreen.Bounds.Size);

                form.ClickButton(form.CloseRegion);
                // Clicking close leaves the form disposed.
                Assert.True(form.IsDisposed);
            }
            finally
            {
                // Runs in finally, so the window manager ends even when an assertion fails.
                windowManager.Kill();
                windowManager.WaitForExit();
            }
        }

        [Fact]
        public void SplashShowsItsImageAndCloses()
        {
            using (Bitmap image = new Bitmap(300, 200))
            {
                Color colour = Color.FromArgb(200, 40, 160);
                using (Graphics graphics = Graphics.FromImage(image))
                    graphics.Clear(colour);
                Rectangle screen = Screen.PrimaryScreen.Bounds;
                Point centre = new Point(screen.Width / 2, screen.Height / 2);

                Splash splash = new Splash();
                splash.SplashImage = image;
                splash.Show();
                Pump(() => ScreenPixel(centre).ToArgb() == colour.ToArgb());

                // Closed and disposed at once after the fade, while the splash waits for Close.
                Pump(500);
                // Close and then Dispose straight away, after which the image must leave the
                // screen.
                splash.Close();
                splash.Dispose();
                Pump(() => ScreenPixel(centre).ToArgb() != colour.ToArgb());

                // Disposed without Close, it ends its thread too.
                splash = new Splash();
                splash.SplashImage = image;
                splash.Show();
                Pump(() => ScreenPixel(centre).ToArgb() == colour.ToArgb());
                splash.Dispose();
                // Field reads the private thread by name. Join with a 5-second limit shows Dispose
                // alone ended it.
                Assert.True(Field<Thread>(splash, "thread").Join(5000));
            }
        }
    }
}
