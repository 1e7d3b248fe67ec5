/*
 * Exercises FolderTreeView on real temporary folders. It covers background loading of roots,
 * expansion, and folder tiles of 1, 4 or 9 thumbnails chosen by row height. It also covers keeping
 * those tiles in a cache folder, multi-selection and dragging, loading limited by depth, and
 * adding, removing and aborting roots. ShowTree places the tree in a shown form so that loading
 * and painting take place. Loaded waits until a root is fully loaded with a given child count.
 * Because the tree works in the background, the tests pump messages until a condition holds rather
 * than asserting at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dranefen.GUI;
using Dranefen.Thumbnails;
using Xunit;
using static Dranefen.Tests.Ui;

namespace Dranefen.Tests
{
    public class FolderTreeTests
    {
        private static readonly string[] Jpegs = { "*.jpg" };

        private static FolderTreeView ShowTree(Form form, string cacheFolder)
        {
            // CacheFolder may be null; the tests that pass null still get tiles made.
            FolderTreeView tree = new FolderTreeView { Dock = DockStyle.Left, Width = 300, CacheFolder = cacheFolder };
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(0, 0, 600, 500);
            form.Controls.Add(tree);
            form.Show();
            return tree;
        }

        private static FolderTreeNode Loaded(FolderTreeView tree, int index, int children)
        {
            FolderTreeNode node = (FolderTreeNode)tree.Nodes[index];
            // Waits for both the Full state and the expected child count before the node is used.
            Pump(() => node.LogicalNode.LoadingState == NodeLoadingState.Full && node.Nodes.Count == children);
            return node;
        }

        private static void AssertColor(Color expected, Bitmap tile, int x, int y)
        {
            Color c = tile.GetPixel(x, y);
            // Allows a summed channel difference below 90 because JPEG and scaling shift colours;
            // for red, a found (230, 20, 15) differs by 60 and passes.
            Assert.True(Math.Abs(c.R - expected.R) + Math.Abs(c.G - expected.G) + Math.Abs(c.B - expected.B) < 90, expected + " at " + x + "," + y + " is " + c);
        }

        [Fact]
        public void TreeLoadsFoldersExpandsDrawsTilesAndKeepsItsCache()
        {
            // Nine distinct colours, so each tile cell can be matched to the file that fills it.
            Color[] colors = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Cyan, Color.Magenta, Color.White, Color.Black, Color.Gray };
            using (TempFolder root = new TempFolder())
            using (TempFolder cache = new TempFolder())
            {
                Directory.CreateDirectory(root.File("A"));
                for (int i = 0; i < 9; i++)
                    root.Image("A/a" + i + ".jpg", 80, 80, colors[i]);
                // Empty holds no images of its own, only subfolder B. With false as the last
                // AddRoot argument, the top level lists B directly, while the roots test passes
                // true and sees Empty kept.
                Directory.CreateDirectory(root.File("Empty/B"));
                root.Image("Empty/B/b.jpg", 80, 80, Color.Blue);

                using (Form form = new Form())
                {
                    FolderTreeView tree = ShowTree(form, cache.Path);
                    tree.AddRoot(root.Path, Jpegs, 5, false);
                    FolderTreeNode top = Loaded(tree, 0, 2);
                    Assert.Equal(new[] { "A", "B" }, top.Nodes.Cast<GraphicTreeNode>().Select(n => n.Text));

                    FolderTreeNode a = (FolderTreeNode)top.Nodes[0];
                    // Children are not visible until their parent is expanded, and the tile checks
                    // below wait for that.
                    Assert.False(a.IsVisible);
                    top.Expand();
                    Pump(() => a.IsVisible);

                    // 1, 4 and 9 thumbnails by tile size, in file order.
                    ExtendedFolderData data = (ExtendedFolderData)a.LogicalNode.FolderData;
                    Pump(() => data.SmallImage != null);
                    // The small tile shows only the first file, checked at its centre.
                    AssertColor(colors[0], data.SmallImage, 16, 16);
                    // A taller row asks for the 2x2 tile, read at cell centres 32 pixels apart;
                    // file 3 sits at (48,48).
                    tree.ItemHeight = 64;
                    Pump(() => data.MediumImage != null);
                    for (int i = 0; i < 4; i++)
                        AssertColor(colors[i], data.MediumImage, 16 + 32 * (i % 2), 16 + 32 * (i / 2));
                    // The tallest row uses the 3x3 tile with cells 42 pixels apart; file 5 sits at
                    // (21 + 84, 21 + 42) = (105,63).
                    tree.ItemHeight = 128;
                    Pump(() => data.LargeImage != null);
                    for (int i = 0; i < 9; i++)
                        AssertColor(colors[i], data.LargeImage, 21 + 42 * (i % 3), 21 + 42 * (i / 3));
                    ExtendedFolderData b = (ExtendedFolderData)((FolderTreeNode)top.Nodes[1]).LogicalNode.FolderData;
                    // B's large tile is awaited too, so both folders' tiles are in the cache
                    // before it is written.
                    Pump(() => b.LargeImage != null);

                    top.Collapse();
                    Pump(() => !a.IsVisible);
                    // Writes the cache before the form and tree are disposed; the next assertion
                    // needs files on disk.
                    tree.FlushCacheChanges();
                }
                Assert.NotEmpty(Directory.GetFiles(cache.Path));

                // A new tree takes folders and tiles from the cache: no thumbnail is asked for.
                int thumbnails = 0;
                StaticThumbnailDataEventHandler count = e => thumbnails++;
                // ThumbnailReceived is static, so the handler is removed in finally so that it
                // does not count thumbnails in later tests.
                ThumbnailsManager.ThumbnailReceived += count;
                try
                {
                    using (Form form = new Form())
                    {
                        FolderTreeView tree = ShowTree(form, cache.Path);
                        // The row height is set before AddRoot so that the large tile is the one
                        // read back from the cache.
                        tree.ItemHeight = 128;
                        tree.AddRoot(root.Path, Jpegs, 5, false);
                        FolderTreeNode top = Loaded(tree, 0, 2);
                        FolderTreeNode a = (FolderTreeNode)top.Nodes[0];
                        // The tile is present as soon as loading ends, without any thumbnail work.
                        Assert.NotNull(((ExtendedFolderData)a.LogicalNode.FolderData).LargeImage);
                        top.Expand();
                        Pump(() => a.IsVisible);
                        // An extra half second lets any late thumbnail request show up in the
                        // count.
                        Pump(500);
                    }
                }
                finally
                {
                    ThumbnailsManager.ThumbnailReceived -= count;
                }
                Assert.Equal(0, thumbnails);
            }
        }

        [Fact]
        public void SelectedFoldersGiveTheirFilesAndDragToADropTarget()
        {
            using (TempFolder root = new TempFolder())
            {
                Directory.CreateDirectory(root.File("A"));
                Directory.CreateDirectory(root.File("B"));
                string[] files = { root.Image("A/a1.jpg", 40, 40, Color.Red), root.Image("A/a2.jpg", 40, 40, Color.Lime), root.Image("B/b1.jpg", 40, 40, Color.Blue) };

                using (Form form = new Form())
                {
                    FolderTreeView tree = ShowTree(form, null);
                    Panel target = new Panel { Dock = DockStyle.Fill, AllowDrop = true };
                    GraphicTreeDragNodeEventArgs dropped = null;
                    // Accepting with Link lets the drop go through.
                    target.DragEnter += (s, e) => e.Effect = DragDropEffects.Link;
                    target.DragDrop += (s, e) => dropped = e.Data.GetData(typeof(GraphicTreeDragNodeEventArgs)) as GraphicTreeDragNodeEventArgs;
                    form.Controls.Add(target);
                    // Docking runs in reverse z-order, so the Fill panel must be in front to take
                    // only the space left by the tree docked at the left.
                    target.BringToFront();

                    tree.AddRoot(root.Path, Jpegs, 5, false);
                    FolderTreeNode top = Loaded(tree, 0, 2);
                    top.Expand();
                    // Without a cache folder, tiles are made too.
                    Pump(() => ((ExtendedFolderData)((FolderTreeNode)top.Nodes[0]).LogicalNode.FolderData).SmallImage != null);
                    top.Nodes[0].Select(false);
                    // The true argument adds B to the selection instead of replacing A.
                    top.Nodes[1].Select(true);
                    // Sorted, because the order of the selection's files is not part of the check.
                    Assert.Equal(files, tree.GetSelectionFilesList().OrderBy(f => f));
                    Pump(300);

                    // Press on folder A (row 1), move onto the panel, release.
                    Point from = tree.PointToScreen(new Point(120, tree.ItemHeight * 3 / 2));
                    Point to = target.PointToScreen(new Point(target.Width / 2, target.Height / 2));
                    // An external process sends real mouse input: a press on A, a 20-pixel move
                    // that starts the drag, a move onto the panel, a 5-pixel move over it, and
                    // then the release.
                    using (Process xdotool = Process.Start("xdotool", string.Format(
                        "mousemove {0} {1} sleep 0.2 mousedown 1 sleep 0.2 mousemove {2} {1} sleep 0.2 mousemove {3} {4} sleep 0.3 mousemove {5} {4} sleep 0.3 mouseup 1",
                        from.X, from.Y, from.X + 20, to.X, to.Y, to.X + 5)))
                        Pump(() => dropped != null);

                    // The dropped data carries the node that was pressed, the left button, and the
                    // whole selection in order.
                    Assert.Same(top.Nodes[0], dropped.Node);
                    Assert.Equal(MouseButtons.Left, dropped.MouseEventArgs.Button);
                    Assert.Equal(new[] { top.Nodes[0], top.Nodes[1] }, dropped.Collection);
                }
            }
        }

        [Fact]
        public void AFolderAtTheLoadingDepthLoadsItsSubfoldersOnceShown()
        {
            using (TempFolder root = new TempFolder())
            using (Form form = new Form())
            {
                Directory.CreateDirectory(root.File("A/B"));
                root.Image("A/a.jpg", 40, 40, Color.Red);
                root.Image("A/B/b.jpg", 40, 40, Color.Blue);

                FolderTreeView tree = ShowTree(form, null);
                // A loading depth of 1 loads the root's children but not theirs.
                tree.AddRoot(root.Path, Jpegs, 1, false);
                FolderTreeNode a = (FolderTreeNode)Loaded(tree, 0, 1).Nodes[0];
                // A is listed, but its own subfolder has not been loaded yet.
                Assert.Equal(0, a.Nodes.Count);
                tree.Nodes[0].Expand();
                // Expanding the root makes A visible, which starts the loading of A's subfolder.
                Pump(() => a.Nodes.Count == 1 && a.LogicalNode.LoadingState == NodeLoadingState.Full);
                Assert.Equal("B", a.Nodes[0].Text);
            }
        }

        [Fact]
        public void RootsAreAddedRemovedAndClearedAndAbortStopsLoading()
        {
            using (TempFolder first = new TempFolder())
            using (TempFolder second = new TempFolder())
            using (TempFolder big = new TempFolder())
            using (Form form = new Form())
            {
                Directory.CreateDirectory(first.File("X"));
                first.Image("X/x.jpg", 40, 40, Color.Red);
                Directory.CreateDirectory(second.File("Empty/Y"));
                second.Image("Empty/Y/y.jpg", 40, 40, Color.Red);
                // 200 subfolders give the loading enough work that it can be stopped partway.
                for (int i = 0; i < 200; i++)
                {
                    Directory.CreateDirectory(big.File("F" + i));
                    big.Image("F" + i + "/f.jpg", 16, 16, Color.Red);
                }

                FolderTreeView tree = ShowTree(form, null);
                tree.AddRoot(first.Path, Jpegs, 5, false);
                tree.AddRoot(second.Path, Jpegs, 5, true);
                // GetRoots returns the roots in the order they were added.
                Assert.Equal(new[] { first.Path, second.Path }, tree.GetRoots());
                Loaded(tree, 0, 1);
                FolderTreeNode emptyShown = (FolderTreeNode)Loaded(tree, 1, 1).Nodes[0];
                Assert.Equal("Empty", emptyShown.Text);
                Assert.Equal("Y", emptyShown.Nodes[0].Text);

                tree.RemoveRoot(first.Path);
                Assert.Equal(new[] { second.Path }, tree.GetRoots());
                tree.ClearRoots();
                Assert.Empty(tree.GetRoots());
                // ClearRoots empties the roots list and the visible nodes together.
                Assert.Equal(0, tree.Nodes.Count);

                // Slow the loading down, then abort it half way.
                tree.AddRoot(big.Path, Jpegs, 5, false);
                FolderTreeNode top = (FolderTreeNode)tree.Nodes[0];
                // Each child's details now take at least 50 ms, so all 200 children would need
                // about 10 s.
                top.LogicalNode.RequestingChildNodeDetails += (s, e) => Thread.Sleep(50);
                Pump(() => top.Nodes.Count > 0);
                tree.Abort();
                Pump(300);
                // The count is taken after a 300 ms settle; it must not grow over the next 700 ms.
                int shown = top.Nodes.Count;
                Pump(700);
                Assert.Equal(shown, top.Nodes.Count);
                // At least one child and fewer than all 200 show that loading started and was
                // stopped partway.
                Assert.InRange(shown, 1, 199);
                Assert.NotEqual(NodeLoadingState.Full, top.LogicalNode.LoadingState);
            }
        }
    }
}
