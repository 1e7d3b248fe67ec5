/*
 * Runs the image viewer's features end to end. It either invokes ImageViewer.exe's Main through
 * reflection with command-line switches, or builds an ImageViewerForm and, where Program's
 * handlers matter, attaches them through Viewer. Each test gives Run a show action and a list of
 * steps; Run starts a 100 ms timer, then calls show, and the timer tries the current step until it
 * returns true. Actions that open a modal dialog go through Later, which posts them to the message
 * loop and counts them in pending, so later steps can answer the dialog and wait on LaterDone.
 * Exceptions from posted actions are kept in laterFailure and rethrown on the next tick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.GUI;
using Dranefen.ImageViewer;
using Xunit;
using static Dranefen.Tests.Ui;

namespace Dranefen.Tests
{
    /// <summary>
    /// The image viewer's jobs, driven as ImageViewer.exe joins them: through its Program.Main, or a
    /// viewer with Program's handlers attached.
    /// </summary>
    public class ImageViewerTests
    {
        /// <summary>A GIF of three 8x6 frames: red, lime, blue.</summary>
        const string ThreeFrameGif = "R0lGODlhCAAGAPAAAP8AAAAAACH5BAAAAAAAIf8LTkVUU0NBUEUyLjADAQAAACwAAAAACAAGAAACBoSPqct9BQAh+QQAAAAAACwAAAAACAAGAIAA/wAAAAACBoSPqct9BQAh+QQAAAAAACwAAAAACAAGAIAAAP8AAAACBoSPqct9BQA7";

        /// <summary>The message MainApplication shows when no printer is installed (a hidden string, shown as it stands).</summary>
        const string NoPrinterMessage = "YZdU9xk2G4DBkxoClh40Ry8NBYEclNTAYWf5sjiB5u4=";

        [Fact]
        public void ImageOpensTheFolderAndNextPreviousWrap()
        {
            using (TempFolder folder = new TempFolder())
            {
                // Three formats plus a text file; the text file must stay out of the list.
                string a = folder.Image("a.jpg", 64, 48, Color.Blue), b = folder.Image("b.png", 64, 48, Color.Green, ImageFormat.Png), c = folder.Image("c.bmp", 64, 48, Color.Gray, ImageFormat.Bmp);
                File.WriteAllText(folder.File("notes.txt"), "not an image");
                List<string> seen = new List<string>();
                ImageViewerForm viewer = null;
                string status = null;
                Run(() => Main("/image", b),
                    () => (viewer = Open("ImageViewerForm") as ImageViewerForm) != null,
                    () =>
                    {
                        Control box = Find(viewer, "apbxViewer");
                        status = Find(viewer, "lblStatus").Text;
                        // Opened at b, the sequence is next to c, Right wraps to a, Left wraps
                        // back to c, and Previous returns to b.
                        seen.Add(viewer.Text);
                        Click(viewer, "icbNext");
                        seen.Add(viewer.Text);
                        Key(box, Keys.Right);
                        seen.Add(viewer.Text);
                        Key(box, Keys.Left);
                        seen.Add(viewer.Text);
                        Click(viewer, "icbPrevious");
                        seen.Add(viewer.Text);
                        viewer.Close();
                        return true;
                    });
                // The folder's images in name order, without notes.txt.
                Assert.Equal(new[] { a, b, c }, viewer.FilesList);
                Assert.Equal(new[] { "b.png", "c.bmp", "a.jpg", "c.bmp", "b.png" }, seen.Select(text => text.Replace("Image Viewer - ", "")));
                // 64 x 48 pixels at 96 dpi print 0.67 x 0.5 inches.
                Assert.EndsWith("64 x 48 pixels, 1.7 x 1.3 cm", status);
                // Opened at a file that is not in its list, the previous image is the last one.
                using (ImageViewerForm outside = new ImageViewerForm(new[] { a, b }, c, false))
                    Assert.Equal(1, outside.GetPreviousImageIndex());

                // Given relative to the working folder, the file opens in its folder's list too.
                string working = Environment.CurrentDirectory, next = null;
                // The working folder is process-wide, so it is restored in finally for the tests
                // that follow.
                Environment.CurrentDirectory = folder.Path;
                try
                {
                    Run(() => Main("/image", "b.png"),
                        () => (viewer = Open("ImageViewerForm") as ImageViewerForm) != null,
                        () => { Click(viewer, "icbNext"); next = viewer.Text; viewer.Close(); return true; });
                }
                finally
                {
                    Environment.CurrentDirectory = working;
                }
                // The relative name still yields the full paths of the whole folder.
                Assert.Equal(new[] { a, b, c }, viewer.FilesList);
                Assert.Equal("Image Viewer - c.bmp", next);
            }
        }

        [Fact]
        public void FromListOpensTheListedImagesAndAnEmptyListSaysSo()
        {
            using (TempFolder folder = new TempFolder())
            {
                string a = folder.Image("a.jpg", 64, 48, Color.Blue), c = folder.Image("c.jpg", 64, 48, Color.Green);
                // The list is given as c then a; the viewer keeps that order instead of sorting.
                string list = Files.SaveListToTemp(new[] { c, a }), empty = Files.SaveListToTemp(new string[0]);
                try
                {
                    ImageViewerForm viewer = null;
                    string text = null, message = null;
                    Run(() => Main("/fromlist", list),
                        () => (viewer = Open("ImageViewerForm") as ImageViewerForm) != null,
                        () => { text = viewer.Text; viewer.Close(); return true; });
                    Assert.Equal(new[] { c, a }, viewer.FilesList);
                    Assert.Equal("Image Viewer - c.jpg", text);

                    // An empty list opens no viewer, only a message that the step answers with OK.
                    Run(() => Main("/fromlist", empty), () => Answer("buttonOk", shown => message = shown));
                    Assert.Equal("No images selected for preview.", message);

                    // With no arguments, Main returns without leaving any visible window.
                    Main();
                    Assert.Empty(Application.OpenForms.Cast<Form>().Where(form => form.Visible));
                }
                finally
                {
                    File.Delete(list);
                    File.Delete(empty);
                }
            }
        }

        [Fact]
        public void PrintBeforeImageOpensThePrintPreviewInsteadOfTheViewer()
        {
            using (TempFolder folder = new TempFolder())
            {
                string file = folder.Image("photo.jpg", 64, 48, Color.Blue);
                string shown = null;
                bool viewerOpened = false;
                // /print comes before /image, so the preview or the no-printer message opens
                // instead of the viewer.
                Run(() => Main("/print", "/image", file),
                    () => { viewerOpened |= Open("ImageViewerForm") != null; return (shown = ClosePrintPreviewOrNoPrinterMessage()) != null; });
                // Which result is expected depends on whether this machine has a printer
                // installed.
                Assert.Equal(PrinterSettings.InstalledPrinters.Count > 0 ? "Print Preview - photo.jpg" : NoPrinterMessage, shown);
                Assert.False(viewerOpened);
            }
        }

        [Fact]
        public void ZoomFitActualSizeAndFrames()
        {
            using (TempFolder folder = new TempFolder())
            {
                string big = folder.Image("big.jpg", 1600, 1200, Color.Blue), gif = folder.File("frames.gif");
                File.WriteAllBytes(gif, Convert.FromBase64String(ThreeFrameGif));
                using (ImageViewerForm viewer = new ImageViewerForm(new[] { big, gif }, big, false))
                {
                    Run(() => viewer.ShowDialog(), () =>
                    {
                        AdvancedPictureBox box = (AdvancedPictureBox)Find(viewer, "apbxViewer");
                        HorizontalTrackBar zoom = (HorizontalTrackBar)Find(viewer, "htbZoom");
                        // The fit zoom is the smaller of the two ratios; a 800x600 client area
                        // would give 0.5.
                        float fit = Math.Min(box.ClientSize.Width / 1600f, box.ClientSize.Height / 1200f);
                        Assert.Equal(fit, box.Zoom, 3);
                        // The track bar works in tenths, so a fit of 0.5 would read 5.
                        Assert.Equal((int)(fit * 10), zoom.Value);
                        // A value of 20 means 2x zoom, shown as 200%.
                        zoom.Value = 20;
                        Assert.Equal(2f, box.Zoom);
                        Assert.Equal("200%", Find(viewer, "lblZoom").Text);
                        // Ctrl with a digit sets that zoom factor and moves the track bar to
                        // match.
                        Key(viewer, Keys.Control | Keys.D3);
                        Assert.Equal(3f, box.Zoom);
                        Assert.Equal(30, zoom.Value);
                        Click(viewer, "icbActualSize");
                        Assert.Equal(1f, box.Zoom);
                        // The blue middle of the picture shows on the screen.
                        box.Refresh();
                        using (Bitmap pixel = new Bitmap(1, 1))
                        {
                            using (Graphics g = Graphics.FromImage(pixel))
                                g.CopyFromScreen(box.PointToScreen(new Point(box.Width / 2, box.Height / 2)), Point.Empty, pixel.Size);
                            Assert.True(pixel.GetPixel(0, 0).B > 200 && pixel.GetPixel(0, 0).R < 60);
                        }
                        // Ctrl+A returns to the fit zoom.
                        Key(viewer, Keys.Control | Keys.A);
                        Assert.Equal(fit, box.Zoom, 3);

                        // Next moves to the GIF, which shows the frame controls with three frames,
                        // starting on the first (red).
                        Click(viewer, "icbNext");
                        NumericUpDown frames = (NumericUpDown)Find(viewer, "nudFrames");
                        Assert.True(Find(viewer, "pnlMultiFrame").Visible);
                        Assert.Equal(3, frames.Maximum);
                        Assert.Equal(Color.Red.ToArgb(), viewer.CurrentImage.GetPixel(2, 2).ToArgb());
                        // Frame numbers start at 1, so the second frame (lime) reads 2.
                        Click(viewer, "icbNextFrame");
                        Assert.Equal(2, frames.Value);
                        Assert.Equal(Color.Lime.ToArgb(), viewer.CurrentImage.GetPixel(2, 2).ToArgb());
                        viewer.Close();
                        return true;
                    });
                }
            }
        }

        [Fact]
        public void DeleteAsksRemovesTheFileAndShowsTheNext()
        {
            using (TempFolder folder = new TempFolder())
            {
                string a = folder.Image("a.jpg", 64, 48, Color.Blue), b = folder.Image("b.jpg", 64, 48, Color.Green), c = folder.Image("c.jpg", 64, 48, Color.Gray);
                string question = null;
                using (ImageViewerForm viewer = Viewer(new[] { a, b, c }, b))
                {
                    // The delete click is posted so that the confirmation can open modally while
                    // the next step answers Yes and records the question; LaterDone then waits for
                    // the click handler to finish.
                    Run(() => viewer.ShowDialog(),
                        () => Later(viewer, () => Click(viewer, "icbDelete")),
                        () => Answer("buttonYes", shown => question = shown),
                        () => LaterDone,
                        () => { viewer.Close(); return true; });
                    Assert.Equal("Are you sure you want to delete b.jpg?", question);
                    Assert.False(File.Exists(b));
                    Assert.Equal(new[] { a, c }, viewer.FilesList);
                    // After b is deleted, the viewer shows the image that followed it.
                    Assert.Equal("Image Viewer - c.jpg", viewer.Text);
                }
            }
        }

        [Fact]
        public void QuickEditsRewriteTheFileAndShowItAgain()
        {
            using (TempFolder folder = new TempFolder())
            {
                string file = folder.Image("photo.jpg", 160, 80, Color.Blue);
                List<Size> shown = new List<Size>();
                using (ImageViewerForm viewer = Viewer(new[] { file }, file))
                {
                    // Each edit asks for confirmation; the size shown is recorded after each
                    // answer, before the next edit is posted.
                    Run(() => viewer.ShowDialog(),
                        () => Later(viewer, () => Click(viewer, "icbRotateCW")),
                        () => Answer("buttonYes"),
                        () => LaterDone && Later(viewer, () => { shown.Add(viewer.CurrentImage.Size); Field<ToolStripMenuItem>(viewer, "tsmiReduceBy50").PerformClick(); }),
                        () => Answer("buttonYes"),
                        () => LaterDone && Later(viewer, () => { shown.Add(viewer.CurrentImage.Size); Click(viewer, "icbFlipHorizontally"); }),
                        () => Answer("buttonYes"),
                        () => LaterDone,
                        () => { viewer.Close(); return true; });
                }
                // Rotating 160x80 gives 80x160, and halving that gives 40x80; the flip keeps the
                // size.
                Assert.Equal(new[] { new Size(80, 160), new Size(40, 80) }, shown);
                using (Bitmap saved = new Bitmap(file))
                {
                    Assert.Equal(new Size(40, 80), saved.Size);
                    // The red corner, top-right after the rotation, is mirrored to the top left.
                    Assert.True(saved.GetPixel(2, 2).R > 200 && saved.GetPixel(37, 2).B > 200);
                }
            }
        }

        [Fact]
        public void CancelOrClosingTheProcessingDialogLeavesTheFileAsItWas()
        {
            using (TempFolder folder = new TempFolder())
            {
                // A 1600x1200 image makes Remove noise run long enough to be stopped while it
                // works.
                string file = folder.Image("photo.jpg", 1600, 1200, Color.Blue);
                byte[] before = File.ReadAllBytes(file);
                Form dialog = null;
                bool stayed = false;
                using (ImageViewerForm viewer = Viewer(new[] { file }, file))
                {
                    // Cancel, then the close box, while Remove noise runs; the dialog closes once the running step is done.
                    Func<Action<Form>, Func<bool>[]> edit = stop => new Func<bool>[] {
                        () => LaterDone && Later(viewer, () => Field<ToolStripMenuItem>(viewer, "tsmiRemoveNoise").PerformClick()),
                        () => Answer("buttonYes"),
                        () => (dialog = Open("BatchProcessDialog")) != null && Later(dialog, () => { stop(dialog); stayed = dialog.Visible; }) };
                    // The two stop methods run one after the other; the final steps wait until the
                    // dialog has closed and nothing is pending, then close the viewer.
                    Run(() => viewer.ShowDialog(), edit(box => Click(box, "btnCancel")).Concat(edit(box => box.Close()))
                        .Concat(new Func<bool>[] { () => LaterDone && !dialog.Visible, () => { viewer.Close(); return true; } }).ToArray());
                }
                // stayed holds the value noted for the second stop, the close box.
                Assert.True(stayed);
                // Every byte of the file is unchanged after both stopped runs.
                Assert.Equal(before, File.ReadAllBytes(file));
            }
        }

        [Fact]
        public void EditMetaSavesAChangedFieldIntoTheFile()
        {
            using (TempFolder folder = new TempFolder())
            {
                string file = folder.Image("photo.jpg", 64, 48, Color.Blue);
                bool reloaded = false;
                using (ImageViewerForm viewer = new ImageViewerForm(new[] { file }, file, false))
                {
                    Run(() => viewer.ShowDialog(),
                        () => Later(viewer, () => Field<ToolStripMenuItem>(viewer, "tsmiEditMeta").PerformClick()),
                        () =>
                        {
                            Form editor = Open("ExifEditorDialog");
                            if (editor == null)
                                return false;
                            DataGridView fields = (DataGridView)Find(editor, "dgvFields");
                            // Row 1 of the field grid is expected to be Artist.
                            Assert.Equal("Artist", fields.Rows[1].Cells[0].Value);
                            fields.Rows[1].Cells[1].Value = "Jane Doe";
                            Click(editor, "btnSave");
                            return true;
                        },
                        () => LaterDone,
                        () => { reloaded = viewer.CurrentImage != null; viewer.Close(); return true; });
                }
                Assert.True(reloaded);
                using (Bitmap saved = new Bitmap(file))
                {
                    // The property is read back as UTF-8 text with a trailing null, and the image
                    // size is unchanged.
                    Assert.Equal("Jane Doe\0", Encoding.UTF8.GetString(saved.GetPropertyItem(0x013B).Value));
                    Assert.Equal(new Size(64, 48), saved.Size);
                }
            }
        }

        [Fact]
        public void PrintOpensThePrintPreviewOfTheCurrentImage()
        {
            using (TempFolder folder = new TempFolder())
            {
                string file = folder.Image("photo.jpg", 64, 48, Color.Blue);
                string shown = null;
                using (ImageViewerForm viewer = new ImageViewerForm(new[] { file }, file, false))
                {
                    Run(() => viewer.ShowDialog(),
                        () => Later(viewer, () => Key(viewer, Keys.Control | Keys.P)),
                        () => (shown = ClosePrintPreviewOrNoPrinterMessage()) != null,
                        () => LaterDone,
                        () => { viewer.Close(); return true; });
                }
                Assert.Equal(PrinterSettings.InstalledPrinters.Count > 0 ? "Print Preview - photo.jpg" : NoPrinterMessage, shown);
            }
        }

        [Fact]
        public void PreviewsTrackerAndWindowComeBackOnTheNextStart()
        {
            // Settings are kept in this file; finally deletes it and resets Configuration so that
            // other tests start from defaults.
            string settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Dranefen", "Configuration", "ImageViewer.config");
            using (TempFolder folder = new TempFolder())
            {
                string a = folder.Image("a.jpg", 64, 48, Color.Blue), b = folder.Image("b.jpg", 64, 48, Color.Green), c = folder.Image("c.jpg", 64, 48, Color.Gray);
                // Minimizing is the window manager's work under X.
                System.Diagnostics.Process windowManager = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("openbox") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                try
                {
                    // Gives the window manager time to start before the viewer window appears.
                    System.Threading.Thread.Sleep(1500);
                    using (ImageViewerForm viewer = new ImageViewerForm(new[] { a, b, c }, a, false))
                    {
                        // Run as Program runs it: a modal viewer cannot be minimized here.
                        Run(() => Application.Run(viewer), () =>
                        {
                            Assert.True(Find(viewer, "pnlNext").Visible);
                            // Next shows b; Previous from a, the first image, wraps to c.
                            Assert.Equal("b.jpg", Find(viewer, "pbxNext").Text);
                            Assert.Equal("c.jpg", Find(viewer, "pbxPrevious").Text);
                            Assert.NotNull(((Dranefen.GUI.PictureBox)Find(viewer, "pbxNext")).Image);
                            // Both toggles switch their feature off, and the next start must
                            // restore them off.
                            Field<ToolStripMenuItem>(viewer, "tsmiDisplayPreviewImages").PerformClick();
                            Field<ToolStripMenuItem>(viewer, "tsmiImageTracker").PerformClick();
                            Assert.False(Find(viewer, "pnlNext").Visible);
                            Assert.False(viewer.ShowImageTracker);
                            // The bounds are set while the window is normal, so they are the ones
                            // to be saved.
                            viewer.Bounds = new Rectangle(40, 50, 900, 700);
                            // Closed while minimized, as from the taskbar.
                            viewer.WindowState = FormWindowState.Minimized;
                            return true;
                        }, () => viewer.WindowState == FormWindowState.Minimized && Later(viewer, viewer.Close));
                    }

                    // The next start reads the settings from the file, and opens in the Normal state.
                    ImageViewerForm.Configuration = new ImageViewerConfiguration();
                    // The window state comes back Normal even though the viewer was closed
                    // minimized.
                    Assert.Equal(FormWindowState.Normal, ImageViewerForm.Configuration.WindowState);
                    Rectangle bounds = Rectangle.Empty;
                    bool previews = true, tracker = true;
                    using (ImageViewerForm next = new ImageViewerForm(new[] { a, b, c }, a, false))
                        Run(() => next.ShowDialog(), () =>
                        {
                            bounds = next.Bounds;
                            previews = Find(next, "pnlNext").Visible;
                            tracker = next.ShowImageTracker;
                            next.Close();
                            return true;
                        });
                    // The bounds saved are those from before minimizing.
                    Assert.Equal(new Rectangle(40, 50, 900, 700), bounds);
                    Assert.False(previews);
                    Assert.False(tracker);
                }
                finally
                {
                    windowManager.Kill();
                    windowManager.WaitForExit();
                    File.Delete(settings);
                    ImageViewerForm.Configuration = new ImageViewerConfiguration();
                }
            }
        }

        [Fact]
        public void DroppedFilesJoinTheListAndTheFirstIsShown()
        {
            using (TempFolder folder = new TempFolder())
            {
                string a = folder.Image("a.jpg", 64, 48, Color.Blue), b = folder.Image("b.jpg", 64, 48, Color.Green), c = folder.Image("c.jpg", 64, 48, Color.Gray);
                string text = null;
                using (ImageViewerForm viewer = new ImageViewerForm(new[] { a }, a, false))
                {
                    Run(() => viewer.ShowDialog(), () =>
                    {
                        Control box = Find(viewer, "apbxViewer");
                        // Drops b, c and a, with a already in the list.
                        DragEventArgs drag = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { b, c, a }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                        Call(box, "OnDragEnter", drag);
                        // Dragging files over the picture box is accepted as a copy.
                        Assert.Equal(DragDropEffects.Copy, drag.Effect);
                        Call(box, "OnDragDrop", drag);
                        text = viewer.Text;
                        viewer.Close();
                        return true;
                    });
                    // a is not added a second time; b and c join the end, and the first dropped
                    // file, b, is shown.
                    Assert.Equal(new[] { a, b, c }, viewer.FilesList);
                    Assert.Equal("Image Viewer - b.jpg", text);
                }
            }
        }

        [Fact]
        public void EditSlideshowAndLaunchEndInTheCodesOwnFailure()
        {
            using (TempFolder folder = new TempFolder())
            {
                string a = folder.Image("a.jpg", 64, 48, Color.Blue), b = folder.Image("b.jpg", 64, 48, Color.Green);
                List<string> messages = new List<string>();
                Exception launch = null;
                bool reloaded = false;
                using (ImageViewerForm viewer = Viewer(new[] { a, b }, a))
                {
                    // Ctrl+E, the slideshow button and the launch button each open a message that
                    // is answered and recorded; the launch click's exception is caught inside the
                    // posted action, so it does not go to laterFailure.
                    Run(() => viewer.ShowDialog(),
                        () => Later(viewer, () => Key(viewer, Keys.Control | Keys.E)),
                        () => Answer("buttonOk", messages.Add),
                        () => LaterDone && Later(viewer, () => { reloaded = viewer.CurrentImage != null; Click(viewer, "icbStartSlideshow"); }),
                        () => Answer("buttonOk", messages.Add),
                        () => LaterDone && Later(viewer, () => { try { Click(viewer, "icbLaunchVisions"); } catch (Exception e) { launch = e; } }),
                        () => Answer("buttonYes", messages.Add));
                    // Answering Yes to the launch question closes the viewer.
                    Assert.False(viewer.Visible);
                }
                // The install folder comes from registry keys that are not on this machine.
                Assert.StartsWith("Cannot open image '" + a + "' for edit.", messages[0]);
                // The viewer still shows its image after the failed edit.
                Assert.True(reloaded);
                Assert.StartsWith("Failed to launch slideshow.", messages[1]);
                Assert.Equal("Close image viewer and start Visions?", messages[2]);
                Assert.NotNull(launch);
            }
        }

        #region Helpers

        static Type Program
        {
            get
            {
                // ImageViewer.exe is loaded from the folder that holds the assembly with
                // ImageViewerForm; GetType with true throws if the type is missing.
                string exe = Path.Combine(Path.GetDirectoryName(typeof(ImageViewerForm).Assembly.Location), "ImageViewer.exe");
                return Assembly.LoadFrom(exe).GetType("Dranefen.ImageViewer.Program", true);
            }
        }

        /// <summary>ImageViewer.exe's Main with these arguments.</summary>
        static void Main(params string[] args)
        {
            try
            {
                // Main is a non-public static method. Invoke wraps its exceptions in
                // TargetInvocationException, so the inner one is rethrown for the test to see.
                Program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>A viewer as Program makes it, with Program's handlers for delete, edit, quick edit and slideshow.</summary>
        static ImageViewerForm Viewer(string[] files, string first)
        {
            ImageViewerForm viewer = new ImageViewerForm(files, first, true);
            // Attaches Program's private handlers, as Program does for its own viewer.
            Program.GetMethod("AttachEventsToViewer", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { viewer });
            return viewer;
        }

        /// <summary>
        /// The number of posted actions not yet finished; it is static and reset by each Run.
        /// </summary>
        static int pending;
        /// <summary>
        /// The first exception thrown by a posted action.
        /// </summary>
        static Exception laterFailure;

        /// <summary>Runs the action from the message loop, so that a modal dialog it opens does not hold up the steps.</summary>
        static bool Later(Control control, Action action)
        {
            // Incremented before posting, so LaterDone turns false at once, even before the action
            // starts.
            pending++;
            control.BeginInvoke(new MethodInvoker(() =>
            {
                try { action(); }
                catch (Exception e) { laterFailure = laterFailure ?? e; }
                finally { pending--; }
            }));
            // Returns true so a step can end with && Later(...) and count as done once it has
            // posted.
            return true;
        }

        static bool LaterDone
        {
            get { return pending == 0; }
        }

        /// <summary>Runs show, which waits in a message loop, while a timer tries the steps in turn every 100 ms, each until it returns true; a failure, or 30 s, closes the open forms.</summary>
        static void Run(Action show, params Func<bool>[] steps)
        {
            Exception failure = null;
            int ticks = 0, step = 0;
            // Resets the shared state so that one test's leftovers cannot affect the next.
            pending = 0;
            laterFailure = null;
            using (Timer timer = new Timer())
            {
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    try
                    {
                        // A failure in a posted action stops the run on the next tick.
                        if (laterFailure != null)
                            throw laterFailure;
                        // 300 ticks of 100 ms give the 30 s limit.
                        if (++ticks > 300)
                            throw new TimeoutException("Step " + step + " did not happen.");
                        // Unlike the editor panel's Run, this never closes the form itself; the
                        // steps or show must end the loop.
                        if (step < steps.Length && steps[step]())
                            step++;
                    }
                    catch (Exception e)
                    {
                        failure = failure ?? e;
                        timer.Stop();
                        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                            form.Close();
                    }
                };
                timer.Start();
                // show blocks in its own message loop while the timer ticks on this thread.
                show();
            }
            if (failure != null)
                throw failure;
            // Fails if show returned before every step had succeeded.
            Assert.Equal(steps.Length, step);
        }

        /// <summary>Closes the print preview, or answers the no-printer message; gives the preview's title or the message.</summary>
        static string ClosePrintPreviewOrNoPrinterMessage()
        {
            // The preview's title can still be read after it is closed, and is returned.
            Form preview = Open("PrintPreviewDialog");
            if (preview != null)
            {
                preview.Close();
                return preview.Text;
            }
            string message = null;
            // When neither the preview nor a message has appeared, callers treat a null result as
            // not yet and retry.
            Answer("buttonOk", shown => message = shown);
            return message;
        }

        static void Key(Control control, Keys keys)
        {
            // Calls the protected OnKeyDown directly, so only KeyDown handlers run and no real key
            // message is sent.
            Call(control, "OnKeyDown", new KeyEventArgs(keys));
        }

        #endregion
    }
}
