/*
 * Drives an EditorPanel hosted in a plain 800x600 form through loading an image, applying the
 * Waves filter, saving, and closing with unsaved changes. Tests that need dialogs build an array
 * of step functions and pass it to Run, which shows the host form modally while a 100 ms timer
 * tries each step until it returns true, then closes the form. ApplyWaves supplies three such
 * steps: click the Waves preview, fill in and confirm its settings dialog, and wait for the shown
 * image to change. Other tests append their own steps with Concat. Shown, WavesBox, Pattern and
 * Pixels read the panel's controls and compare images pixel by pixel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Dranefen.Editor;
using Dranefen.General;
using Dranefen.Plugins.Filtering;
using Xunit;
using static Dranefen.Tests.Ui;

namespace Dranefen.Tests
{
    public class EditorPanelTests
    {
        /// <summary>
        /// The numbers 2, 5, 1 and 7 and the Lime colour given here reappear in the expected
        /// formula of WavesWithItsSettingsChangesTheImageAsItsFormulaSays, so a change to one must
        /// be made in the other.
        /// </summary>
        static readonly WavesParameters Waves = new WavesParameters(2, 5, false, 1, 7, true, Color.Lime);

        [Fact]
        public void SetImageShowsTheImageAndTheWavesPreview()
        {
            using (TempFolder folder = new TempFolder())
            using (Host(out EditorPanel panel))
            {
                // The colour passed is blue, but the assertion below expects red near the top-left
                // corner at (5,5) and blue near the bottom-right at (150,70), so the image made
                // here is not a flat fill.
                panel.SetImage(folder.Image("photo.jpg", 160, 80, Color.Blue));
                Bitmap shown = (Bitmap)Shown(panel);
                Assert.Equal(new Size(160, 80), shown.Size);
                Assert.True(shown.GetPixel(5, 5).R > 200 && shown.GetPixel(150, 70).B > 200);
                // The header shows the bare file name, not the full path returned by folder.Image.
                Assert.Equal("photo.jpg", Find(panel, "titleHeader").Text);
                // Setting an image also gives the Waves preview box an image of its own.
                Assert.NotNull(((Dranefen.GUI.PictureBox)WavesBox(panel)).Image);
            }
        }

        [Fact]
        public void WavesWithItsSettingsChangesTheImageAsItsFormulaSays()
        {
            using (TempFolder folder = new TempFolder())
            using (Host(out EditorPanel panel))
            {
                int w = 64, h = 48;
                // Every pixel of the pattern has its own colour, so each output pixel can be
                // traced back to exactly one input pixel.
                string file = Pattern(folder, w, h);
                panel.SetImage(file);
                int[] before = Pixels((Bitmap)Shown(panel));
                Run(panel, ApplyWaves(panel));
                int[] after = Pixels((Bitmap)Shown(panel));
                // One full sine period spans the width, and another spans the height.
                double xAngle = 2.0 * Math.PI / w, yAngle = 2.0 * Math.PI / h;
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                    {
                        // Worked case for x = 8, y = 12: 8·(2π/64)·2 = π/2, so newY = (int)(12 +
                        // 5) = 17; 12·(2π/48) = π/2, so newX = (int)(8 − 7) = 1; output pixel
                        // (8,12) must equal input pixel (1,17). The cast truncates toward zero.
                        int newX = (int)(x - 7 * Math.Sin(y * yAngle * 1)), newY = (int)(y + 5 * Math.Sin(x * xAngle * 2));
                        bool inside = newX >= 0 && newX < w && newY >= 0 && newY < h;
                        // Where the source position falls outside the image, the pixel takes the
                        // Lime fill colour instead.
                        Assert.Equal(inside ? before[newY * w + newX] : Color.Lime.ToArgb(), after[y * w + x]);
                    }
            }
        }

        [Fact]
        public void SaveWritesTheFileAndRaisesTheFileEvent()
        {
            using (TempFolder folder = new TempFolder())
            using (Host(out EditorPanel panel))
            {
                string file = Pattern(folder, 64, 48);
                List<FileEventArgs> events = new List<FileEventArgs>();
                // Records every FileEvent the panel raises, so the assertions can check that
                // saving raised exactly one.
                panel.FileEvent += (sender, e) => events.Add(e);
                panel.SetImage(file);
                // The save click runs as an extra step once the filtered image is shown, inside
                // the same modal run.
                Run(panel, ApplyWaves(panel).Concat(new Func<bool>[] { () => { Click(panel, "saveButton"); return true; } }).ToArray());
                using (Bitmap saved = new Bitmap(file))
                    Assert.Equal(Pixels((Bitmap)Shown(panel)), Pixels(saved));
                // Single also fails if saving raised no event or more than one.
                Assert.Equal(FileEventType.Changed, events.Single().FileEventType);
                Assert.Equal(file, events.Single().ImagePath);
            }
        }

        [Fact]
        public void LeavingWithUnsavedChangesAsksAndCancelKeepsTheProgramOpen()
        {
            using (TempFolder folder = new TempFolder())
            using (Form form = Host(out EditorPanel panel))
            {
                // As the main form does when it closes.
                form.FormClosing += (sender, e) => { panel.AbortAllOperations(); e.Cancel = !panel.UnloadPanel(false); };
                string asked = null;
                panel.SetImage(Pattern(folder, 64, 48));
                // The first close brings up the unsaved-changes question, and Cancel keeps the
                // form visible; the second close is answered No, which lets the form close and
                // ends the modal run.
                Run(panel, ApplyWaves(panel).Concat(new Func<bool>[]
                {
                    () => { form.BeginInvoke(new MethodInvoker(form.Close)); return true; },
                    () => Answer("buttonCancel", text => asked = text),
                    () => { Assert.True(form.Visible); form.BeginInvoke(new MethodInvoker(form.Close)); return true; },
                    () => Answer("buttonYesNoCancelNo", null)
                }).ToArray());
                // The captured question text names the edited file.
                Assert.Contains("pattern.png", asked);
            }
        }

        [Fact]
        public void SetImageWithATitleAndAFlickrPhotoIdOpensItWithThatTitle()
        {
            using (TempFolder folder = new TempFolder())
            using (Form form = Host(out EditorPanel panel))
            {
                // Shown directly because this test does not go through Run, which would otherwise
                // show the form.
                form.Show();
                // The title argument replaces the file name in the header.
                panel.SetImage(folder.Image("72157.jpg", 120, 90, Color.Green), "Harbour at dawn", "72157");
                Assert.Equal("Harbour at dawn", Find(panel, "titleHeader").Text);
                Assert.Equal(new Size(120, 90), Shown(panel).Size);
                form.Close();
            }
        }

        #region Helpers

        /// <summary>The panel in a form, as the main program hosts it.</summary>
        static Form Host(out EditorPanel panel)
        {
            // The form is not shown here; Run shows it modally, or a test shows it itself.
            Form form = new Form { ClientSize = new Size(800, 600) };
            panel = new EditorPanel { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            return form;
        }

        /// <summary>Clicks the Waves preview, sets its settings in the dialog that opens, and waits for the new image.</summary>
        static Func<bool>[] ApplyWaves(EditorPanel panel)
        {
            // Taken when ApplyWaves is called, before any step runs, so the last step waits until
            // the shown image differs from the one loaded before the filter.
            Image before = Shown(panel);
            return new Func<bool>[]
            {
                () => { panel.BeginInvoke(new MethodInvoker(() => Call(WavesBox(panel), "OnClick", EventArgs.Empty))); return true; },
                () =>
                {
                    // Returns false until a visible form holding WavesSettings exists, so Run
                    // retries this step on the next tick.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Controls.OfType<WavesSettings>().Any());
                    if (dialog == null)
                        return false;
                    // The parameters must be in place before okButton is clicked, since the click
                    // confirms the dialog.
                    dialog.Controls.OfType<WavesSettings>().Single().Parameters = Waves;
                    Click(dialog, "okButton");
                    return true;
                },
                () => Shown(panel) != before
            };
        }

        /// <summary>Shows the host form modally while a timer tries the steps in turn every 100 ms, each until it returns true; a tick later it closes the form if still open. A failure, or 20 s, closes the open forms.</summary>
        static void Run(EditorPanel panel, params Func<bool>[] steps)
        {
            Exception failure = null;
            // ticks bounds the wait, and step is the index of the step being tried.
            int ticks = 0, step = 0;
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    try
                    {
                        // 200 ticks of 100 ms give the 20 s limit; the message names the step that
                        // stalled.
                        if (++ticks > 200)
                            throw new TimeoutException("Step " + step + " did not happen.");
                        // A step only counts once it returns true. After the last one, the next
                        // tick closes the host form, and that ends ShowDialog.
                        if (step < steps.Length && steps[step]())
                            step++;
                        else if (step == steps.Length && panel.FindForm().Visible)
                            panel.FindForm().Close();
                    }
                    catch (Exception e)
                    {
                        // Keeps the first exception; closing forms below may raise further ones.
                        failure = failure ?? e;
                        timer.Stop();
                        // ToArray copies the list first, because closing forms changes
                        // Application.OpenForms during the loop.
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                            form.Close();
                    }
                };
                timer.Start();
                // Blocks in a modal message loop, and the timer's ticks run on this same thread
                // inside it.
                panel.FindForm().ShowDialog();
            }
            // Rethrown only after the modal loop has ended, so the test fails with the step's own
            // exception.
            if (failure != null)
                throw failure;
            // Fails if the form closed some other way before every step had succeeded.
            Assert.Equal(steps.Length, step);
        }

        static Image Shown(EditorPanel panel)
        {
            return ((Dranefen.GUI.PictureBox)Find(panel, "imageBox")).Image;
        }

        static Control WavesBox(EditorPanel panel)
        {
            // Single throws if the filters panel holds no child, or more than one, tagged with a
            // WavesFilter.
            return Find(panel, "filtersPanel").Controls.Cast<Control>().Single(box => box.Tag is WavesFilter);
        }

        /// <summary>Writes a PNG whose pixels all differ.</summary>
        static string Pattern(TempFolder folder, int width, int height)
        {
            string path = folder.File("pattern.png");
            using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                for (int y = 0; y < height; y++)
                    for (int x = 0; x < width; x++)
                        bitmap.SetPixel(x, y, Color.FromArgb(255, x * 4, y * 5, 128));
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        static int[] Pixels(Bitmap bitmap)
        {
            int[] pixels = new int[bitmap.Width * bitmap.Height];
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    pixels[y * bitmap.Width + x] = bitmap.GetPixel(x, y).ToArgb();
            return pixels;
        }

        #endregion
    }
}
