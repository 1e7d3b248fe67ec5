/*
 * Exercises ShowroomPanel inside a real Form on the display, reaching private fields and handlers
 * through Ui's Field and Call helpers, and waiting with Pump. Open deletes the saved configuration
 * and albums files, puts a fresh static ShowroomConfiguration in place and docks a panel whose
 * Host records UpdateBasketFile calls. It then waits until the showroom's camera reaches its start
 * position. AddFolder makes images and feeds the folder path to the private drop handler as a new
 * board. The local Click aims a menu command at an item, and Modal acts on a form shown by a
 * blocking call. Several tests expect specific exceptions while settings are read, and check where
 * those exceptions were raised.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dranefen.General;
using Dranefen.GUI;
using Dranefen.ImageViewer;
using Dranefen.Showroom;
using Dranefen.Showroom.Albums;
using Dranefen.Slideshow;
using Dranefen.Thumbnails;
using Xunit;
using static Dranefen.Tests.Ui;

namespace Dranefen.Tests
{
    /// <summary>The showroom panel's jobs in a form on the display, with the SlimDX stand-in.</summary>
    public class ShowroomPanelTests
    {
        /// <summary>The basket of the main form, as far as the showroom uses it.</summary>
        private sealed class Host : IApplicationHost
        {
            /// <summary>
            /// Every file passed to UpdateBasketFile, in call order; the quick-edit test compares
            /// this list with the edited files.
            /// </summary>
            public readonly List<string> Updated = new List<string>();
            public event EventHandler<ApplicationPanelEventArgs> ActivePanelChanged;
            /// <summary>
            /// The events are never raised, and the basket is always empty.
            /// </summary>
            public event EventHandler BasketChanged;
            public string CurrentBasketFile { get { return null; } }
            public int BasketImagesCount { get { return 0; } }
            public int BasketSelectionCount { get { return 0; } }
            public BaseApplicationPanel ActivePanel { get { return null; } }
            public string[] GetFilenamesFromBasket() { return new string[0]; }
            public string[] GetSelectedFilenamesFromBasket() { return new string[0]; }
            public void UpdateBasketFile(string filename) { Updated.Add(filename); }
            public bool AddImageToBasket(string path) { return true; }
            public void RemoveCurrentImageFromBasket() { }
            public void RemoveSelectionFromBasket() { }
            public void RepositionBasketImages() { }
            public void ClearBasket() { }
            public void UpdateExtraDetails(string caption, string content) { }
            public void UpdateExtraDetails(string imagePath) { }
            public void LaunchPreferencesPanel() { }
        }

        /// <summary>Runs show (which opens a modal form) while a timer hands the form of the type to act, which closes it.</summary>
        private static void Modal(string typeName, Action show, Action<Form> act)
        {
            // Unlike QuickShareTests.Run, this waits only for a form of the named type, and act
            // must close that form itself; on an exception the form is closed so that show can
            // return.
            Exception failure = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.GetType().Name == typeName);
                    if (form == null)
                        return;
                    // The timer stops before act, so act runs once even if it pumps messages.
                    timer.Stop();
                    try { act(form); }
                    catch (Exception e) { failure = e; form.Close(); }
                };
                timer.Start();
                show();
            }
            if (failure != null)
                throw failure;
        }

        /// <summary>A showroom panel on a fresh configuration, shown with its showroom up.</summary>
        private static ShowroomPanel Open(Form form, out ShowroomEnviroment enviroment, out ShowroomControl showroom)
        {
            // FileName is a non-public instance property read through reflection. Deleting both
            // files lets the new configuration start from its defaults.
            File.Delete((string)typeof(Configuration).GetProperty("FileName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ShowroomPanel.Configuration));
            File.Delete(ShowroomPanel.Configuration.AlbumsDataFilePath);
            // The panel and its showroom read this static configuration.
            ShowroomPanel.Configuration = new ShowroomConfiguration();
            ShowroomPanel panel = new ShowroomPanel { Dock = DockStyle.Fill, Host = new Host() };
            // A fixed client size of 900×600 keeps layout and the click grid the same from run to
            // run.
            form.ClientSize = new Size(900, 600);
            form.Controls.Add(panel);
            form.Show();
            enviroment = Field<ShowroomEnviroment>(panel, "enviroment");
            ShowroomControl control = showroom = Field<ShowroomControl>(enviroment, "showroom");
            // Waits until the showroom is initialized and the camera is at Z = 10, the start
            // position this test expects.
            Pump(() => control.Initialized && control.CurrentCamera.PositionItem.Position.Z == 10f);
            // The refit after the form's first layout runs before the test goes on.
            Thread.Sleep(400);
            Application.DoEvents();
            return panel;
        }

        private static Board AddFolder(ShowroomEnviroment enviroment, ShowroomControl showroom, TempFolder folder, int images)
        {
            for (int i = 0; i < images; i++)
                folder.Image("i" + i + ".jpg", 64, 32, Color.Blue);
            // Calls the private drop handler with the folder path as a FileDrop, allowing and
            // choosing Link.
            Call(enviroment, "showroom_DragDrop", showroom, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { folder.Path }), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
            // The new board is expected to be the last one in the collection.
            return showroom.Boards[showroom.Boards.Count - 1];
        }

        private static void Click(ShowroomEnviroment enviroment, string item, Item clicked = null)
        {
            ToolStripItem menuItem = Field<ToolStripItem>(enviroment, item);
            // For a context command, ClickedItem tells the strip which board or thumbnail the
            // command acts on.
            if (clicked != null)
                ((ShowroomMenuStrip)menuItem.Owner).ClickedItem = clicked;
            Pump(() => menuItem.Enabled);  // commands follow the selection on the next idle update
            menuItem.PerformClick();
        }

        [Fact]
        public void PanelOpensAndFoldersBecomeBoardsThatTheMenusAct()
        {
            using (TempFolder first = new TempFolder())
            using (TempFolder second = new TempFolder())
            using (Form form = new Form())
            {
                ShowroomEnviroment enviroment;
                ShowroomControl showroom;
                ShowroomPanel panel = Open(form, out enviroment, out showroom);
                // After opening, the toolbar, the folder tree and the albums panel are all shown.
                Assert.True(Field<Control>(enviroment, "toolbarPanel").Visible && Field<FolderTreeView>(panel, "foldersTree").Visible && Field<AlbumsPanel>(panel, "albumsPanel").Visible);

                Board board = AddFolder(enviroment, showroom, first, 3);
                Assert.Equal(Path.GetFileName(first.Path), board.Title);
                FolderTreeView tree = Field<FolderTreeView>(panel, "foldersTree");
                // The tree's first node is expected to be the Personal folder, which becomes the
                // second board. An 8×8 image is saved there and deleted at the end.
                string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal), homeImage = Path.Combine(home, "home.jpg");
                using (Bitmap image = new Bitmap(8, 8))
                    image.Save(homeImage);
                tree.Nodes[0].Select(false);
                Call(tree, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(new[] { first.Path, home }, showroom.GetBoardsIdentifiers());
                Board other = AddFolder(enviroment, showroom, second, 1);

                first.Image("new.jpg", 64, 32, Color.Green);
                Click(enviroment, "boardMenuRefresh", board);
                // Refresh picks up new.jpg: 3 images plus 1 makes 4 thumbnails.
                Assert.Equal(4, board.Thumbnails.Count);
                Click(enviroment, "boardMenuSort", board);
                Assert.Equal(new[] { "i0.jpg", "i1.jpg", "i2.jpg", "new.jpg" }, board.Thumbnails.Select(t => t.Info.Name));
                Click(enviroment, "boardMenuFocus", board);
                Assert.Same(board, showroom.Boards.FocusedBoard);
                // At 6×6 thumbnails, Maximize is expected to fit all 4 on one level: the grid
                // holds at least 4 and no further levels are left.
                board.ThumbnailWidth = board.ThumbnailHeight = 6f;
                Click(enviroment, "boardMenuMaximize", board);
                Assert.True(board.Columns * board.Rows >= 4 && board.MaxThumbnailsLevel == 0);
                Click(enviroment, "menuArrangeBoards");
                Click(enviroment, "menuSelectAllBoards");
                // Three boards: first, the Personal folder and second.
                Assert.Equal(3, showroom.SelectedBoards.Count);

                string question = null;
                Modal("MessageBoxForm", () => Click(enviroment, "boardMenuRemoveOthers", other), box =>
                {
                    question = Find(box, "labelText").Text;
                    Ui.Click(box, "buttonYes"); // the file's own Click, for menu items, hides Ui's
                });
                // Removing the boards other than other leaves out two of the three, so the
                // question names 2.
                Assert.Contains("2", question);
                Assert.Same(other, showroom.Boards.Single());
                Click(enviroment, "menuSelectAllBoards");
                Click(enviroment, "menuCloseSelectedBoards");
                Assert.Equal(0, showroom.Boards.Count);
                File.Delete(homeImage);
            }
        }

        [Fact]
        public void ClickOnAThumbnailEnablesTheSelectionCommandsAndUnderClickToFocusOnABoardFocusesIt()
        {
            using (TempFolder folder = new TempFolder())
            using (Form form = new Form())
            {
                ShowroomEnviroment enviroment;
                ShowroomControl showroom;
                Open(form, out enviroment, out showroom);
                Board board = AddFolder(enviroment, showroom, folder, 3);
                // A click on the display at the first point of the showroom where the item is hit.
                Action<Func<Item, bool>> click = hit =>
                {
                    // Scans a 40×30 grid over the showroom: index i maps to column i % 40 and row
                    // i / 40, so i = 41 gives (W/40, H/30). First throws if no grid point hits.
                    Point at = Enumerable.Range(0, 40 * 30).Select(i => new Point(i % 40 * showroom.Width / 40, i / 40 * showroom.Height / 30)).First(p => hit(showroom.Pick(p).Item));
                    at = showroom.PointToScreen(at);
                    // xdotool moves the real pointer and clicks on the display, so the click goes
                    // through the showroom's own input handling; WaitForExit comes before polling.
                    Process.Start("xdotool", string.Format("mousemove {0} {1} click 1", at.X, at.Y)).WaitForExit();
                };
                // The selection commands (Quick edit among them) follow the selection on the next idle update.
                ToolStripItem quickEdit = Field<ToolStripItem>(enviroment, "tsmiRotateRight");
                // With nothing selected, Quick edit starts disabled.
                Pump(() => !quickEdit.Enabled);
                click(item => item is Thumbnail);
                Pump(() => showroom.SelectedThumbnails.Count == 1);
                Pump(() => quickEdit.Enabled);

                Click(enviroment, "btnBoardFocusClickToFocus");
                // In click-to-focus mode, clicking the board focuses it, and the assert below
                // shows that this also clears the thumbnail selection.
                click(item => item == board);
                Pump(() => showroom.Boards.FocusedBoard == board);
                Assert.Empty(showroom.SelectedThumbnails);
            }
        }

        [Fact]
        public void FormationsTourCameraSwingLevelAndSizeControlsAct()
        {
            using (TempFolder folder = new TempFolder())
            using (Form form = new Form())
            {
                ShowroomEnviroment enviroment;
                ShowroomControl showroom;
                Open(form, out enviroment, out showroom);
                // With no boards yet, the size bar's steps stop at its ends: a scroll or Ctrl+- at its minimum, a click at its maximum.
                TrackBar size = Field<TrackBar>(enviroment, "tbThumbnailSize");
                size.Value = size.Minimum;
                Call(enviroment, "tbThumbnailSize_Scroll", size, EventArgs.Empty);
                Call(enviroment, "OnShowroomKeyDown", showroom, new KeyEventArgs(Keys.Control | Keys.OemMinus));
                // Both the scroll and Ctrl+- leave the value at Minimum.
                Assert.Equal(size.Minimum, size.Value);
                size.Value = size.Maximum;
                Call(enviroment, "tbThumbnailSize_MouseClick", size, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                // A click at Maximum leaves the value there.
                Assert.Equal(size.Maximum, size.Value);
                Board board = AddFolder(enviroment, showroom, folder, 6);

                Click(enviroment, "tsmiColosseum");
                Assert.Equal(BoardCollection.FormationTypes.Colosseum, showroom.Boards.Formation);
                Keys[] keys = { Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6 };
                // Ctrl+1 to Ctrl+6 pick the formations in this order; each formation is read right
                // after its key.
                Assert.Equal(new[] { "Cylinder", "Colosseum", "Discs", "VerticalWheel", "HorizontalWheel", "Carousel" }, keys.Select(k =>
                {
                    enviroment.PerformKeyDown(new KeyEventArgs(Keys.Control | k));
                    return showroom.Boards.Formation.ToString();
                }));

                // The same item toggles swinging. While swinging, its text is the OFF_SWING
                // string; a second click stops it.
                Click(enviroment, "tsmiSwingOff");
                Assert.True(showroom.IsSwinging && Field<ToolStripItem>(enviroment, "tsmiSwingOff").Text == Field<string>(enviroment, "OFF_SWING"));
                Click(enviroment, "tsmiSwingOff");
                Assert.False(showroom.IsSwinging);

                board.ThumbnailWidth = board.ThumbnailHeight = 6f;
                board.Thumbnails.Reposition();
                showroom.Boards.Focus(board);
                // The last key left the Carousel formation, which the formation button's text
                // shows.
                Assert.Equal("Carousel", Field<Control>(enviroment, "btnFormationType").Text);
                VScrollBar level = Field<VScrollBar>(enviroment, "vsbThumbnailsLevel");
                // A scroll bar's reachable top is Maximum - LargeChange + 1; for example, Maximum
                // 10 and LargeChange 8 give 3, which must equal the board's maximum level.
                Assert.True(board.MaxThumbnailsLevel > 0 && level.Maximum - level.LargeChange + 1 == board.MaxThumbnailsLevel);
                // Setting the bar's value alone moves the focused board to level 1.
                level.Value = 1;
                Assert.Equal(1, board.ThumbnailsLevel);

                // The size bar sizes the focused board, then stops at AnimateThumbnailsSizeChange, whose key is a.j("").
                Assert.Throws<FormatException>(() => size.Value = 200);
                Assert.Equal(2f, board.ThumbnailWidth);

                // The tour starts on the first board and stops; its timer step stops at a tour interval setting (TourThumbnailsInterval: key a.j(""); TourBoardInterval: default hidden).
                showroom.Boards.UnFocus();
                ((IButtonControl)Field<Control>(enviroment, "btnTouring")).PerformClick();
                Assert.True(enviroment.IsTouring && showroom.Boards.FocusedBoard == board);
                Click(enviroment, "tsmiTourStop");
                Assert.False(enviroment.IsTouring);
                // The private StartTouring handler starts the tour again without the button.
                Call(enviroment, "showroom_Boards_StartTouring", showroom.Boards, EventArgs.Empty);
                Assert.True(enviroment.IsTouring);
                enviroment.StopTour();
                // Animations must settle before the timer step is called directly.
                Pump(() => !showroom.IsAnimating);
                Exception step = Assert.Throws<FormatException>(() => Call(enviroment, "TourTimerTick", null, EventArgs.Empty));
                // The stack trace shows that the exception came from the Tour getter of
                // ShowroomConfiguration.
                Assert.Contains("ShowroomConfiguration.get_Tour", step.StackTrace);
            }
        }

        [Fact]
        public void SlideshowStopsAtItsSettingsAndTheFormPlaysSlidesWithGdiPlus()
        {
            using (TempFolder folder = new TempFolder())
            using (Form form = new Form())
            {
                ShowroomEnviroment enviroment;
                ShowroomControl showroom;
                Open(form, out enviroment, out showroom);
                Board board = AddFolder(enviroment, showroom, folder, 1);
                string red = folder.Image("red.png", 80, 60, Color.Red), green = folder.Image("green.png", 80, 60, Color.Lime);

                // Board and file-list slideshows read SlideshowEngineType first; its key is a.j("").
                Assert.Throws<ArgumentException>(() => Click(enviroment, "boardMenuSlideshow", board));
                Assert.Throws<ArgumentException>(() => enviroment.StartSlideshow(new[] { red, green }, green));

                // The form, set up as StartSlideshow sets it up.
                Color shown = Color.Empty;
                using (SlideshowForm slideshow = new SlideshowForm())
                {
                    SlideshowStage stage = slideshow.Stage;
                    stage.AllowPlaying = true;
                    stage.EngineType = EngineType.GdiPlus;
                    stage.BackgroundBrush = new SolidBrush(Color.Black);
                    stage.ImageFitType = ThumbnailFitTypes.Fit;
                    slideshow.Size = new Size(400, 300);
                    // The stage size is copied only after the form is sized, and the engine is
                    // initialized after that.
                    stage.StageSize = stage.Size;
                    stage.InitializeEngine();
                    foreach (string file in new[] { red, green })
                    {
                        // Each slide lasts 3000 ms with a 300 ms fade, and its caption sits near
                        // the top-left corner, at 2% in from each edge.
                        Slide slide = new Slide { Time = 3000, TransitionTime = 300, ImagePath = file, Text = Path.GetFileName(file), Font = new Font("Arial", 10f, FontStyle.Bold), TextRelativePosition = new PointF(0.02f, 0.02f), FontColor = Color.White };
                        slide.SetImageTransitionType(TransitionType.Fade);
                        stage.Slides.Add(slide);
                    }
                    // Skips to the green slide, so the stage's center is expected to show green.
                    stage.SkipTo(green);
                    slideshow.FocusStage();
                    stage.Play();
                    Modal("SlideshowForm", () => slideshow.ShowSlideshow(form, false), f =>
                    {
                        // 400 ms is longer than the 300 ms fade, so the frame captured below is
                        // past the transition.
                        Thread.Sleep(400);
                        Application.DoEvents();
                        using (Bitmap bitmap = new Bitmap(stage.Width, stage.Height))
                        {
                            stage.DrawToBitmap(bitmap, new Rectangle(Point.Empty, stage.Size));
                            // The center pixel is far from the top-left caption.
                            shown = bitmap.GetPixel(stage.Width / 2, stage.Height / 2);
                        }
                        f.Close();
                    });
                }
                // Lime is (0, 255, 0); the thresholds allow for the drawn color differing
                // slightly.
                Assert.True(shown.G > 200 && shown.R < 60 && shown.B < 60, shown.ToString());
            }
        }

        [Fact]
        public void ViewerOpensAtTheThumbnailAndItsRequestsActOnTheFileAndTheBoard()
        {
            using (TempFolder folder = new TempFolder())
            using (Form form = new Form())
            {
                ShowroomEnviroment enviroment;
                ShowroomControl showroom;
                ShowroomPanel panel = Open(form, out enviroment, out showroom);
                Board board = AddFolder(enviroment, showroom, folder, 3);
                Thumbnail[] thumbnails = board.Thumbnails.ToArray();
                string edited = null, title = null;
                panel.EditImageRequested += (s, e) => edited = e.SourcePath;
                bool quickEdited = false;
                // View opens the viewer on thumbnails[1], whose file name the title ends with.
                Modal("ImageViewerForm", () => Click(enviroment, "thumbnailMenuView", thumbnails[1]), viewer =>
                {
                    title = viewer.Text;
                    // A delete request removes the file and its thumbnail, leaving 2 of 3.
                    Call(viewer, "OnImageDeleteRequest", viewer, new ImageViewerForm.FileEventArgs(thumbnails[2].Info));
                    // An edit request is passed on through the panel's EditImageRequested event
                    // with the file's path.
                    Call(viewer, "OnImageEditRequest", viewer, new ImageViewerForm.FileEventArgs(thumbnails[0].Info));
                    ImageViewerForm.QuickEditEventArgs rotate = new ImageViewerForm.QuickEditEventArgs(thumbnails[0].Info, QuickEditActions.RotateClockwise);
                    Call(viewer, "OnImageQuickEditRequest", viewer, rotate);
                    // Handled reports that the panel carried out the rotation; the 64×32 file then
                    // reads as 32×64.
                    quickEdited = rotate.Handled;
                    viewer.Close();
                });
                Assert.EndsWith("i1.jpg", title);
                Assert.False(File.Exists(thumbnails[2].Info.FullName));
                Assert.Equal(2, board.Thumbnails.Count);
                Assert.Equal(thumbnails[0].Info.FullName, edited);
                Assert.True(quickEdited);
                using (Bitmap rotated = new Bitmap(thumbnails[0].Info.FullName))
                    Assert.Equal(new Size(32, 64), rotated.Size);
            }
        }

        [Fact]
        public void QuickEditOfSelectedThumbnailsRunsTheBatchAndReloadsTheirTextures()
        {
            using (TempFolder folder = new TempFolder())
            using (Form form = new Form())
            {
                ShowroomEnviroment enviroment;
                ShowroomControl showroom;
                ShowroomPanel panel = Open(form, out enviroment, out showroom);
                Board board = AddFolder(enviroment, showroom, folder, 3);
                // Waits for every texture, so the reload after editing can be observed.
                Pump(() => board.Thumbnails.All(t => t.Texture != null));
                board.Thumbnails[0].Select();
                board.Thumbnails[2].Select();
                Click(enviroment, "tsmiRotateRight");
                string[] files = { board.Thumbnails[0].Info.FullName, board.Thumbnails[2].Info.FullName };
                // Rotate Right on thumbnails 0 and 2 reports both files to the host, in selection
                // order.
                Assert.Equal(files, ((Host)panel.Host).Updated);
                foreach (string file in files)
                    using (Bitmap rotated = new Bitmap(file))
                        Assert.Equal(new Size(32, 64), rotated.Size);
                // After reloading, thumbnail 0 turns portrait, while the unselected thumbnail 1
                // stays landscape.
                Pump(() => board.Thumbnails[0].AspectRatio.Height > board.Thumbnails[0].AspectRatio.Width && board.Thumbnails[2].Texture != null);
                Assert.True(board.Thumbnails[1].AspectRatio.Width > board.Thumbnails[1].AspectRatio.Height);
            }
        }

        [Fact]
        public void AlbumsAreMadeFilledShownAsBoardsAndComeBackAfterARestart()
        {
            using (TempFolder folder = new TempFolder())
            using (Form form = new Form())
            {
                ShowroomEnviroment enviroment;
                ShowroomControl showroom;
                ShowroomPanel panel = Open(form, out enviroment, out showroom);
                AlbumsPanel albums = Field<AlbumsPanel>(panel, "albumsPanel");
                ListBox list = Field<ListBox>(albums, "list");
                // The list's first context item makes a new album, which becomes the selected one.
                list.ContextMenuStrip.Items[0].PerformClick();
                Album album = albums.SelectedAlbum;
                string[] images = { folder.Image("a.jpg", 64, 32, Color.Blue), folder.Image("b.jpg", 64, 32, Color.Red) };
                // Screen coordinates 2 px inside the first item's rectangle, so the drop lands on
                // that album.
                Point item = list.PointToScreen(list.GetItemRectangle(0).Location + new Size(2, 2));
                Call(list, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.FileDrop, images), 0, item.X, item.Y, DragDropEffects.Copy, DragDropEffects.Copy));
                Assert.Equal(images, album.Images);

                // Double-clicking the album opens it as an album board with its title and both
                // images.
                Call(list, "OnDoubleClick", EventArgs.Empty);
                Board board = showroom.Boards.Single();
                Assert.True(showroom.IsAlbumBoard(board) && board.Title == album.Name && board.Thumbnails.Count == 2);
                GraphicImagesList dragged = new GraphicImagesList { new GraphicImage { Tag = album } };
                // Dropping a GraphicImage tagged with the album is expected to leave the showroom
                // at one board, the same board as before.
                Call(enviroment, "showroom_DragDrop", showroom, new DragEventArgs(new DataObject(dragged), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
                Assert.Same(board, showroom.Boards.Single());

                // The second context item opens the properties dialog, where the single text box
                // renames the album.
                Modal("AlbumPropertiesDialog", () => list.ContextMenuStrip.Items[1].PerformClick(), dialog =>
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = "Holidays";
                    dialog.AcceptButton.PerformClick();
                });
                Assert.Equal("Holidays", list.Items[0].ToString());
                // The board's Properties command is expected to open the same dialog type.
                Modal("AlbumPropertiesDialog", () => Click(enviroment, "boardMenuProperties", board), dialog => dialog.Close());

                // A new AlbumsManager reads the data file, showing that the rename and the images
                // were stored.
                AlbumsManager restarted = new AlbumsManager(ShowroomPanel.Configuration.AlbumsDataFilePath);
                Assert.Equal("Holidays", restarted.Albums.Single().Name);
                Assert.Equal(images, restarted.Albums.Single().Images);
            }
        }

        [Fact]
        public void StateIsSavedAndItsRestoreStopsAtTheFormationSetting()
        {
            using (TempFolder folder = new TempFolder())
            {
                using (Form form = new Form())
                {
                    ShowroomEnviroment enviroment;
                    ShowroomControl showroom;
                    ShowroomPanel panel = Open(form, out enviroment, out showroom);
                    AddFolder(enviroment, showroom, folder, 2);
                    // Two values differ from their defaults, so the reload below can show that
                    // they were saved.
                    showroom.ShowSkyBox = false;
                    showroom.Boards.AnimationDuration = 30;
                    panel.SavePanelState();
                    // The file is written, then the saved-settings handler stops at ImagePreviewSize (key a.j("")).
                    Assert.Throws<ArgumentException>(() => ShowroomPanel.Configuration.SaveConfiguration());
                    // The restore (the panel runs it once it is up) stops at the formation: BoardsFormationTypes' key is a.j("").
                    Exception restore = Assert.Throws<ArgumentException>(() => enviroment.LoadShowroomEnviroment());
                    Assert.Contains("BoardsFormationTypes", restore.StackTrace);
                }
                // A fresh configuration reads the written file, so both values survive even though
                // SaveConfiguration threw after writing.
                ShowroomConfiguration saved = new ShowroomConfiguration();
                Assert.False(saved.ShowSkyBox);
                Assert.Equal(30, saved.AnimationDuration);
                // Boards, formation, offsets and swing share the key a.j(""), which ends up holding the quick-edit flag.
                Assert.Equal(new[] { "False" }, saved.LoadedBoards);
            }
        }
    }
}
