/*
 * Drives a ShowroomControl hosted in a real form. A nested subclass feeds it mouse events
 * directly, holds Ctrl through xdotool so ModifierKeys sees it, and projects items to screen
 * points so presses can aim at them. Each test calls Open first, which waits for the device, the
 * camera intro and the resize refit before anything is picked or pressed. AddFolder turns folders
 * of generated images into boards. The tests then check picking, selection, lassoing, context
 * menus, dragging with its dialogs, focus, levels, fading, swing and full screen, and reach the
 * private render thread and Render method by reflection.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dranefen.Showroom;
using Dranefen.Thumbnails;
using SlimDX;
using Xunit;
using static Dranefen.Tests.Ui;

namespace Dranefen.Tests
{
    /// <summary>The 3-D showroom on the SlimDX stand-in, in a form on the display (Xvfb).</summary>
    public class ShowroomTests
    {
        /// <summary>
        /// Exposes the protected mouse handlers and the device's projection, so tests act on screen
        /// points without moving the real pointer.
        /// </summary>
        private sealed class TestShowroom : ShowroomControl
        {
            // A press at from, a move to to and the release there, as the control gets them; the click follows the release.
            public void Press(Point from, Point to, MouseButtons button = MouseButtons.Left)
            {
                // Down, move, up and click in that order: a drag or lasso begun on the down sees
                // its end point before the up ends it. Clicks is 1 except on the move.
                OnMouseDown(new MouseEventArgs(button, 1, from.X, from.Y, 0));
                OnMouseMove(new MouseEventArgs(button, 0, to.X, to.Y, 0));
                OnMouseUp(new MouseEventArgs(button, 1, to.X, to.Y, 0));
                OnMouseClick(new MouseEventArgs(button, 1, to.X, to.Y, 0));
            }

            public void Press(Point at, MouseButtons button = MouseButtons.Left)
            {
                // A plain press is a drag of zero length, so it still sends a move to the same
                // point.
                Press(at, at, button);
            }

            // Ctrl held (on the display, with the pointer over the showroom) while the action runs.
            public void WithCtrl(Action action)
            {
                // For the 640×480 client that Open sets, the centre is (320, 240), turned into
                // display coordinates for xdotool.
                Point pointer = PointToScreen(new Point(Width / 2, Height / 2));
                // WaitForExit makes sure xdotool has sent the key before polling starts.
                Process.Start("xdotool", string.Format("mousemove {0} {1} keydown ctrl", pointer.X, pointer.Y)).WaitForExit();
                // The action runs only once X reports Ctrl, and only Ctrl, as held.
                Pump(() => ModifierKeys == Keys.Control);
                action();
                // The key is released and the release waited out, so later presses in the same
                // test are not Ctrl presses.
                Process.Start("xdotool", "keyup ctrl").WaitForExit();
                Pump(() => ModifierKeys == Keys.None);
            }

            // The centre of an item on screen; thumbnails sit in their board's space.
            public Point Centre(Item item, Vector3 local)
            {
                Thumbnail thumbnail = item as Thumbnail;
                // A thumbnail's WorldMatrix is relative to its board, so the board's matrix
                // follows it in SlimDX's row-vector order: local, then board.
                Matrix world = thumbnail == null ? item.WorldMatrix : item.WorldMatrix * thumbnail.Board.WorldMatrix;
                // Vector3.Project maps the local point through world, view and projection into the
                // device viewport, giving pixel X and Y.
                Vector3 p = Vector3.Project(local, Device.Viewport, CurrentCamera.ProjectionMatrix, CurrentCamera.ViewMatrix, world);
                // Truncated to whole pixels, and the depth in Z is dropped.
                return new Point((int)p.X, (int)p.Y);
            }
        }

        // Shows a showroom and waits until its intro has brought the camera to z = 10 and the resize refit has run.
        private static TestShowroom Open(Form form)
        {
            // Dock Fill makes the control take the whole 640×480 client area set next, which the
            // viewport check relies on.
            TestShowroom showroom = new TestShowroom { Dock = DockStyle.Fill };
            form.ClientSize = new Size(640, 480);
            form.Controls.Add(showroom);
            form.Show();
            // Polled with exact equality, so the wait ends only once the intro lands the camera on
            // 10.
            Pump(() => showroom.Initialized && showroom.CurrentCamera.PositionItem.Position.Z == 10f);
            // The refit is waited for by a fixed pause rather than a condition, after which queued
            // messages are handled once.
            Thread.Sleep(400);
            Application.DoEvents();
            return showroom;
        }

        /// <summary>
        /// Writes 64×64 blue JPEGs named by prefix and index, so "a" and 3 give a0.jpg, a1.jpg and
        /// a2.jpg. It then returns the board the showroom makes for the folder.
        /// </summary>
        private static Board AddFolder(TestShowroom showroom, TempFolder folder, string prefix, int images)
        {
            for (int i = 0; i < images; i++)
                folder.Image(prefix + i + ".jpg", 64, 64, Color.Blue);
            return showroom.AddFolder(folder.Path);
        }

        [Fact]
        public void StartsDeviceSceneAndRenderThreadAndStopsThemOnDispose()
        {
            Form form = new Form();
            TestShowroom showroom = Open(form);
            // The render thread is a private field of ShowroomBase, so reflection fetches it.
            Thread render = (Thread)typeof(ShowroomBase).GetField("renderThread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(showroom);
            Assert.NotNull(showroom.Device);
            // A viewport as wide as the client shows the device was sized to the control.
            Assert.Equal(showroom.ClientSize.Width, showroom.Device.Viewport.Width);
            Assert.True(render.IsAlive);
            form.Dispose();
            // Disposing the form must end the thread. The 5-second Join fails the test rather than
            // hanging it.
            Assert.True(render.Join(5000));
        }

        [Fact]
        public void FolderGivesBoardOfTexturedThumbnailsAndFormationsLayBoardsOut()
        {
            using (TempFolder first = new TempFolder())
            using (TempFolder second = new TempFolder())
            using (Form form = new Form())
            {
                TestShowroom showroom = Open(form);
                Board board = AddFolder(showroom, first, "a", 3);
                // A second board makes Boards[1] exist for the formation check.
                AddFolder(showroom, second, "b", 1);
                Assert.Equal(3, board.Thumbnails.Count);
                // Textures may still be loading after AddFolder returns, so the test waits for
                // every one.
                Pump(() => board.Thumbnails.All(t => t.Texture != null));
                Assert.All(board.Thumbnails, t => Assert.True(File.Exists(t.ThumbnailPath) && t.ThumbnailPath.StartsWith(ThumbnailsManager.ThumbnailsFolder)));

                // With animation suspended, setting a formation places boards at once, so the
                // positions read next are final.
                showroom.Boards.SuspendAnimation();
                // Each formation is applied in turn, and the second board's position and rotation
                // are recorded as one string. Distinct strings mean no two formations place it
                // alike.
                var layouts = Enum.GetValues(typeof(BoardCollection.FormationTypes)).Cast<BoardCollection.FormationTypes>()
                    .Select(f => { showroom.BoardsFormation = f; return showroom.Boards[1].Position + "/" + showroom.Boards[1].Rotation; }).ToList();
                Assert.Equal(layouts.Count, layouts.Distinct().Count());
                Vector3 before = board.Position;
                // One step of rotation moves even the first board.
                showroom.Boards.RotateFormation(1);
                Assert.NotEqual(before, board.Position);
            }
        }

        [Fact]
        public void PickClickLassoAndContextMenusFindTheItemsUnderTheCursor()
        {
            using (TempFolder folder = new TempFolder())
            using (Form form = new Form())
            {
                TestShowroom showroom = Open(form);
                Board board = AddFolder(showroom, folder, "p", 3);
                Thumbnail[] thumbnails = board.Thumbnails.ToArray();
                Point centre = showroom.Centre(thumbnails[0], new Vector3());
                // Pick at the projected centre must return that very thumbnail, which confirms
                // Centre and Pick agree before presses rely on them.
                Assert.Same(thumbnails[0], showroom.Pick(centre).Item);

                // A click selects, Ctrl toggles, and a click beside the thumbnails clears.
                Point next = showroom.Centre(thumbnails[1], new Vector3()), corner = new Point(1, 1);
                // Pressing next and then centre leaves only the first thumbnail, so a plain click
                // replaces the selection.
                showroom.Press(next);
                showroom.Press(centre);
                Assert.Equal(new[] { thumbnails[0] }, showroom.SelectedThumbnails.ToArray());
                // Ctrl on next adds it. Comparing by Index makes the order of the selection
                // irrelevant.
                showroom.WithCtrl(() => showroom.Press(next));
                Assert.Equal(thumbnails.Take(2), showroom.SelectedThumbnails.OrderBy(t => t.Index));
                // Ctrl on centre removes the first thumbnail and keeps next.
                showroom.WithCtrl(() => showroom.Press(centre));
                Assert.Equal(new[] { thumbnails[1] }, showroom.SelectedThumbnails.ToArray());
                // (1, 1) is the client's top-left corner, where Pick finds nothing, as asserted
                // further down.
                showroom.Press(corner);
                Assert.Empty(showroom.SelectedThumbnails);

                // A lasso from empty space selects what it encloses; with Ctrl it toggles.
                Point lasso = showroom.Centre(thumbnails[0], new Vector3(-0.7f, 0.7f, 0)), end = new Point(next.X + 5, next.Y + 5);
                Assert.False(showroom.Pick(lasso).Item is Thumbnail);
                // thumbnails[2] is selected beforehand and is gone afterwards, so a plain lasso
                // replaces the selection.
                thumbnails[2].Select();
                showroom.Press(lasso, end);
                Assert.False(showroom.IsLassoing);
                Assert.Equal(thumbnails.Take(2), showroom.SelectedThumbnails.OrderBy(t => t.Index));
                // A Ctrl lasso over thumbnails[0] alone toggles it off and leaves thumbnails[1].
                showroom.WithCtrl(() => showroom.Press(lasso, new Point(centre.X + 5, centre.Y + 5)));
                Assert.Equal(new[] { thumbnails[1] }, showroom.SelectedThumbnails.ToArray());

                // Each kind of right-click gets its own menu, so which one shows reveals what was
                // hit.
                showroom.GeneralContextMenu = new ShowroomMenuStrip();
                showroom.BoardContextMenu = new ShowroomMenuStrip();
                showroom.ThumbnailContextMenu = new ShowroomMenuStrip();
                // selecting starts as the board, not null, so a null afterwards proves the event
                // fired with no item.
                Item selecting = board;
                showroom.GeneralContextItemSelecting += (s, e) => selecting = e.Item;
                Assert.Null(showroom.Pick(corner).Item);
                showroom.Press(corner, MouseButtons.Right);
                Assert.True(showroom.GeneralContextMenu.Visible);
                Assert.Null(selecting);
                // (0, -3, 0) in the board's space hits the board but no thumbnail, so the board's
                // menu opens with the board as ClickedItem.
                showroom.Press(showroom.Centre(board, new Vector3(0, -3, 0)), MouseButtons.Right);
                Assert.True(showroom.BoardContextMenu.Visible);
                Assert.Same(board, showroom.BoardContextMenu.ClickedItem);
                showroom.Press(centre, MouseButtons.Right);
                Assert.True(showroom.ThumbnailContextMenu.Visible);
                Assert.Same(thumbnails[0], showroom.ThumbnailContextMenu.ClickedItem);
            }
        }

        [Fact]
        public void DragFocusLevelsSizesAndCameraSwing()
        {
            using (TempFolder first = new TempFolder())
            using (TempFolder second = new TempFolder())
            using (TempFolder third = new TempFolder())
            using (Form form = new Form())
            {
                TestShowroom showroom = Open(form);
                // Six images on the first board and one on the other give counts that the moves
                // below change from 6 and 1.
                Board board = AddFolder(showroom, first, "d", 6);
                Board other = AddFolder(showroom, second, "e", 1);
                // A third board and the camera farther back bring the other board into view beside the first.
                AddFolder(showroom, third, "f", 1);
                Vector3 far = new Vector3(0, 0, 30);
                // Every offset is the same vector. The camera then sits at 10 + 30 = 40, which the
                // wait checks along with the other board lying beyond x = 6.
                showroom.Boards.SetCameraOffsets(far, far, far, far, far, far);
                Pump(() => other.Position.X > 6 && showroom.CurrentCamera.PositionItem.Position.Z == 40);
                // Scans the middle row, y = 240, for the first pixel that picks the other board.
                // First throws if none does.
                Point onOther = Enumerable.Range(0, 640).Select(x => new Point(x, 240)).First(p => showroom.Pick(p).Item == other);

                // A selected thumbnail dragged onto empty space goes back; onto the other folder's board, it and its file move there once the user agrees.
                Thumbnail dragged = board.Thumbnails[0];
                string file = dragged.Info.FullName, question = null;
                dragged.Select();
                // Dropped at (1, 1), where nothing is picked, the thumbnail goes back to its board
                // and no drag remains.
                showroom.Press(showroom.Centre(dragged, new Vector3()), new Point(1, 1));
                Assert.False(dragged.Dragged || showroom.IsDragging);
                Assert.Same(board, dragged.Board);
                // The question appears while Press is still running. The timer, whose ticks run in
                // the dialog's message loop, hands Answer buttonYes and a callback that records
                // the text shown.
                using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    answer.Tick += (s, e) => Answer("buttonYes", shown => question = shown);
                    answer.Start();
                    showroom.Press(showroom.Centre(dragged, new Vector3()), onOther);
                }
                Assert.Equal("Move 1 image(s) to " + other.Title + "?", question);
                Assert.False(dragged.Dragged || showroom.IsDragging);
                // Five and two: one of the six left the first board and joined the other board's
                // one.
                Assert.Equal(new[] { 5, 2 }, new[] { board.Thumbnails.Count, other.Thumbnails.Count });
                Assert.Same(other, dragged.Board);
                // The moved file keeps its name, d0.jpg, in the second folder.
                Assert.Equal(second.File("d0.jpg"), dragged.Info.FullName);
                Assert.True(File.Exists(dragged.Info.FullName) && !File.Exists(file));

                // Onto a folder that holds a file of that name: the user is told, the thumbnail and both files stay, and the program goes on.
                showroom.Boards.ClearThumbnailsSelection();
                Thumbnail kept = board.Thumbnails[0];
                string keptFile = kept.Info.FullName, told = null;
                // A file with kept's name and the text "other" is written into the target folder
                // first, to force a clash.
                File.WriteAllText(second.File(kept.Info.Name), "other");
                kept.Select();
                question = null;
                using (System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    // The first dialog is the question, answered Yes. The next is the notice,
                    // answered Ok, and whether question is still null tells the two apart.
                    answer.Tick += (s, e) => Answer(question == null ? "buttonYes" : "buttonOk", shown => { if (question == null) question = shown; else told = shown; });
                    answer.Start();
                    showroom.Press(showroom.Centre(kept, new Vector3()), onOther);
                }
                Assert.Equal("Move 1 image(s) to " + other.Title + "?", question);
                Assert.StartsWith(kept.Info.Name + " could not be moved to " + other.Title, told);
                Assert.False(kept.Dragged || showroom.IsDragging);
                Assert.Same(board, kept.Board);
                Assert.Equal(new[] { 5, 2 }, new[] { board.Thumbnails.Count, other.Thumbnails.Count });
                Assert.Equal(keptFile, kept.Info.FullName);
                // Neither file is overwritten: the target still holds "other" and the source does
                // not.
                Assert.Equal("other", File.ReadAllText(second.File(kept.Info.Name)));
                Assert.NotEqual("other", File.ReadAllText(keptFile));

                // Under click-to-focus, a click on a board focuses it.
                Camera camera = showroom.CurrentCamera;
                showroom.Boards.FocusType = BoardCollection.FocusTypes.ClickToFocus;
                showroom.Press(onOther);
                Assert.Same(other, showroom.Boards.FocusedBoard);
                Func<bool> inFront = () =>
                {
                    // Transforming (0, 0, 1) by the board's world matrix and subtracting its
                    // position gives the board's front normal. The camera counts as in front when
                    // it targets the board and its direction from the board has a dot product
                    // above 0.999 with that normal, about 2.6 degrees for a unit normal.
                    Vector4 front = Vector3.Transform(new Vector3(0, 0, 1), other.WorldMatrix);
                    Vector3 normal = new Vector3(front.X, front.Y, front.Z) - other.Position;
                    return camera.TargetItem.Position == other.Position && Vector3.Dot(Vector3.Normalize(camera.PositionItem.Position - other.Position), normal) > 0.999f;
                };
                Pump(inFront);
                // Turning the formation twice keeps the camera in front of the focused board at its new place.
                Vector3 before = other.Position;
                showroom.Boards.RotateFormation(1);
                showroom.Boards.RotateFormation(1);
                // Waits until the board has moved and the camera is in front of it again.
                Pump(() => other.Position != before && inFront());
                showroom.Boards.UnFocus();
                // Unfocused, the camera returns to the intro's z = 10 plus the far offset, which
                // is (0, 0, 40).
                Pump(() => camera.PositionItem.Position == new Vector3(0, 0, 10) + far);

                Vector3 place = board.Thumbnails[1].Position;
                board.ThumbnailWidth = 6f;
                board.ThumbnailHeight = 3f;
                // Suspended so that Reposition places thumbnails at once.
                board.Thumbnails.SuspendAnimation();
                board.Thumbnails.Reposition();
                Assert.NotEqual(place, board.Thumbnails[1].Position);
                // At 6×3 a level holds 4 thumbnails, so of six, indexes 4 and 5 fall on level 1.
                Assert.Equal(4, board.Columns * board.Rows);
                Assert.False(board.Thumbnails[4].InScene);
                board.ThumbnailsLevel = 1;
                board.Thumbnails.Reposition();
                Assert.True(board.Thumbnails[4].InScene && !board.Thumbnails[0].InScene);
                // Going back a level fades the two levels over each other: halfway through, each is half seen, however many frames came before.
                board.Thumbnails.ResumeAnimation();
                Pump(() => board.Timeline.Timers.Count == 0);  // the timeline has played out and starts again at frame 0
                board.SetThumbnailsLevel(0);
                // Progress is set frame by frame up to half of AnimationDuration, and Render runs
                // for each frame through reflection with a null sender.
                for (int frame = 0; frame <= showroom.Boards.AnimationDuration / 2; frame++)
                {
                    board.Timeline.Progress = frame;
                    typeof(ShowroomBase).GetMethod("Render", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(showroom, new object[] { null, EventArgs.Empty });
                }
                // 127 is about half of 255, both for the level-0 thumbnail fading in and for the
                // level-4 one fading out.
                Assert.Equal(new short[] { 127, 127 }, new[] { board.Thumbnails[0].Alpha, board.Thumbnails[4].Alpha });

                Assert.False(showroom.IsSwinging);
                // Each toggle flips IsSwinging, so two toggles bring it back to false.
                showroom.ToggleCameraSwing();
                Assert.True(showroom.IsSwinging);
                showroom.ToggleCameraSwing();
                Assert.False(showroom.IsSwinging);
            }
        }

        [Fact]
        public void FullScreenReparentsIntoFullScreenFormAndBack()
        {
            using (Form form = new Form())
            {
                TestShowroom showroom = Open(form);
                Form fullScreen = null;
                bool wasFullScreen = false;
                DockStyle dock = DockStyle.None;
                int changes = 0;
                showroom.FullScreenModeChanged += (s, e) => changes++;
                // The checks inside the tick only run if EnterFullScreen is still running when it
                // fires 300 ms later. The tick records the full-screen state and then calls
                // ExitFullScreen.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    // Stopped first so that the tick runs only once.
                    timer.Stop();
                    // At this point FindForm gives the full-screen form that holds the control.
                    fullScreen = showroom.FindForm();
                    wasFullScreen = showroom.IsFullScreen;
                    dock = showroom.Dock;
                    showroom.ExitFullScreen();
                };
                timer.Start();
                showroom.EnterFullScreen();
                Assert.True(wasFullScreen);
                Assert.NotSame(form, fullScreen);
                Assert.Equal(DockStyle.Fill, dock);
                Assert.Equal(FormBorderStyle.None, fullScreen.FormBorderStyle);
                // After exit the control is back in the original form and docked as before.
                Assert.Same(form, showroom.Parent);
                Assert.Equal(DockStyle.Fill, showroom.Dock);
                Assert.False(showroom.IsFullScreen);
                // One change on entry and one on exit.
                Assert.Equal(2, changes);
            }
        }
    }
}
