/*
 * Drives the showroom's Direct3D side from the moment the control gets a window handle: setup runs
 * once, then boards already in Boards join the scene timeline. Drawing turns boards and thumbnails
 * into scaled, textured boxes through DrawBox, and draws the lasso, the preview and the selection
 * marks as sprite overlays through DrawOverlay. A thumbnail with no texture is queued while it is
 * drawn, and LoadThumbnailTextures drains UntexturedThumbnails under its lock on the load queue.
 * ResetDevice holds deviceLock while resetting, and the public events forward to private handler
 * fields that the methods at the end raise.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using SlimDX;
using SlimDX.Direct3D9;
using Dranefen.General;
using Dranefen.General.Threading;

namespace Dranefen.Showroom
{
    public partial class ShowroomBase : Control, ITextureManager
    {
        private EventHandler notification;
        private int animationStartTick;
        private bool keepRendering;
        private bool updateAllDraggedItems;

        /// <summary>
        /// These accessors store handlers in private delegate fields; the three menu events are
        /// raised by the methods at the end, which call only when a handler is attached.
        /// </summary>
        public event ItemEventHandler ItemClicked { add { itemClicked += value; } remove { itemClicked -= value; } }
        public event ItemEventHandler ItemEntered { add { itemEntered += value; } remove { itemEntered -= value; } }
        public event ItemEventHandler ItemMouseWheel { add { itemMouseWheel += value; } remove { itemMouseWheel -= value; } }
        public event ContextMenuShow GeneralContextItemSelecting { add { generalMenuShow += value; } remove { generalMenuShow -= value; } }
        public event ContextMenuShow BoardContextItemSelecting { add { boardMenuShow += value; } remove { boardMenuShow -= value; } }
        public event ContextMenuShow ThumbnailContextItemSelecting { add { imageMenuShow += value; } remove { imageMenuShow -= value; } }
        public event EventHandler FullScreenModeChanged;
        public event EventHandler ThumbnailsSelectionChanged;

        /// <summary>
        /// The device, resources, scene and render thread start once the control has a window,
        /// and only once: re-parenting (full screen) keeps them.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Re-creating the handle calls this again; the flags make it return early, so the tick
            // handler is attached once and Initialize never runs twice.
            if (DesignMode || initialized || initializing)
                return;
            dragTimer.Tick += new EventHandler(OnDragTimerTick);
            Initialize();
            // Boards added before the handle existed only reach the timeline here.
            foreach (Board board in Boards)
                scene.GetTimeline().Items.Add(board);
        }

        /// <summary>Adds a board holding one thumbnail for each image of the folder, named after it.</summary>
        public Board AddFolder(string path)
        {
            Board board = new Board(Boards);
            // The path serves as both the identifier and the subtitle, so the board can later be
            // found and saved by its folder.
            board.Identifier = board.Subtitle = path;
            // Trimming the trailing separator matters: for "C:\Photos\" GetFileName would give an
            // empty title, while "C:\Photos" gives "Photos".
            board.Title = Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar));
            Boards.Add(board);
            // Animation is suspended while thumbnails are added one by one and resumed once, after
            // the last is in.
            board.Thumbnails.SuspendAnimation();
            foreach (string file in Files.ListFilesRaw(path, MainApplication.Configuration.GetSupportedImageFilesExtensions("*.", ""), SearchOption.TopDirectoryOnly))
                board.Thumbnails.Add(new Thumbnail(board.Thumbnails, file), -1);
            board.Thumbnails.ResumeAnimation();
            return board;
        }

        // Resets the device with the present parameters (new back buffer size or multisampling).
        private void ResetDevice()
        {
            // Other users of the device wait on deviceLock, so they don't use it during the reset.
            lock (deviceLock)
            {
                device.Reset(presentParameters);
                // Device states don't survive a reset, so they are set again before anything is
                // drawn.
                SetupDeviceStates();
            }
            deviceLost = false;
            // The flag is cleared only after a successful reset; if Reset throws, deviceLost stays
            // set.
            UpdateScene();
        }

        // Stops what could still call back into a disposed control.
        private void StopCallbacks()
        {
            resizeIdleCommand.Stop();
            previewInitCommand.Stop();
            dragTimer.Dispose();
        }

        // Asks for a frame after the view changed.
        private void OnViewChanged()
        {
            UpdateScene();
        }

        // The worker queue has finished: show what it did.
        private void OnWorkerQueueCompleted(object sender, EventArgs e)
        {
            UpdateScene();
        }

        internal Texture LoadTextureFromImage(Bitmap image, ImageFormat format, int mipLevels, Format textureFormat)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, format);
                // Save leaves the stream at its end; rewinding to 0 lets FromStream read the
                // encoded image from its start.
                stream.Position = 0;
                // The texture takes the bitmap's width and height, lives in the managed pool, is
                // filtered linearly, and the colour key 0 turns colour keying off.
                return Texture.FromStream(device, stream, image.Width, image.Height, mipLevels, Usage.None, textureFormat, Pool.Managed, Filter.Linear, Filter.Linear, 0);
            }
        }

        private Mesh LoadMeshFromResource(byte[] data, ref Material[] materials, ref Texture[] textures)
        {
            using (MemoryStream stream = new MemoryStream(data))
            {
                Mesh mesh = Mesh.FromStream(device, stream, MeshFlags.Managed);
                ExtendedMaterial[] extendedMaterials = mesh.GetMaterials();
                // Both arrays get one entry per material, so index i of each belongs to subset i
                // of the mesh; a material without a texture file name leaves its texture entry
                // null.
                materials = new Material[extendedMaterials.Length];
                textures = new Texture[extendedMaterials.Length];
                for (int i = 0; i < extendedMaterials.Length; i++)
                {
                    materials[i] = extendedMaterials[i].MaterialD3D;
                    if (!string.IsNullOrEmpty(extendedMaterials[i].TextureFileName))
                        textures[i] = Texture.FromFile(device, extendedMaterials[i].TextureFileName);
                }
                return mesh;
            }
        }

        private void OnResourcesLoaded()
        {
        }

        // Draws a board as the cube scaled to the board size.
        private void DrawBoard(Board board)
        {
            // Row-vector order applies the scaling first, then the board's world matrix; with a
            // board 4 wide, 3 high and 0.1 deep the cube is stretched to that size before being
            // placed.
            DrawBox(Matrix.Scaling(Boards.BoardWidth, Boards.BoardHeight, Boards.BoardDepth) * board.WorldMatrix, boardTexture);
        }

        // Draws a thumbnail; one without a texture is queued for loading.
        private void DrawThumbnail(Thumbnail thumbnail)
        {
            Texture texture = thumbnail.Texture;
            // The texture read above is drawn this frame even while a load is requested, so the
            // box shows whatever texture it had until loading finishes.
            if (thumbnail.TextureLoadingState == Thumbnail.TextureLoadingStates.Unloaded)
            {
                thumbnail.LoadTextureAsync();
                textureLoadQueue.EnqueueThread(LoadThumbnailTextures);
            }
            // A dragged thumbnail's matrix already places it in the world; otherwise its matrix is
            // relative to its board and is combined with the board's.
            DrawBox(thumbnail.Dragged ? thumbnail.WorldMatrix : thumbnail.WorldMatrix * thumbnail.Board.WorldMatrix, texture);
        }

        private void DrawBox(Matrix world, Texture texture)
        {
            // With shaders the matrix and texture go to the effect and CommitChanges pushes them
            // before the draw; without shaders they go to the fixed-function world transform and
            // texture stage 0.
            if (shadersSupported)
            {
                effect.SetValue(a.l("VwBvAHIAbABkAA=="), world);
                effect.SetValue(a.l("QwBvAGwAbwByAGUAZABUAGUAeAB0AHUAcgBlAA=="), texture);
                effect.CommitChanges();
            }
            else
            {
                device.SetTransform(TransformState.World, world);
                device.SetTexture(0, texture);
            }
            // Draws 12 triangles from vertex 0 of the stream already set: two per face of a box,
            // 36 vertices.
            device.DrawPrimitives(PrimitiveType.TriangleList, 0, 12);
        }

        // Loads the textures of the thumbnails queued in UntexturedThumbnails, on the load queue.
        private void LoadThumbnailTextures(QueuedThreadState state)
        {
            while (true)
            {
                Thumbnail thumbnail;
                // Only taking a thumbnail off the list happens under the lock; the load runs
                // outside it, so drawing can keep queueing meanwhile.
                lock (UntexturedThumbnails)
                {
                    if (UntexturedThumbnails.Count == 0)
                        return;
                    thumbnail = UntexturedThumbnails[0];
                    // Remove locks the same list again, which the same thread may do while holding
                    // the lock.
                    UntexturedThumbnails.Remove(ref thumbnail);
                }
                // A thumbnail whose state is no longer Started when its turn comes is skipped.
                if (thumbnail.TextureLoadingState == Thumbnail.TextureLoadingStates.Started)
                    thumbnail.LoadTexture();
            }
        }

        // The lasso rectangle.
        private void DrawLasso()
        {
            if (lassoing)
                DrawOverlay(lassoTexture, lassoRectangle);
        }

        // The preview of the thumbnail under the cursor.
        private void DrawPreview()
        {
            // The disposed check keeps a released preview texture from being drawn.
            if (showImagePreview && hoverThumbnail != null && previewTexture != null && !previewTexture.Disposed)
                DrawOverlay(previewTexture, new Rectangle(mouseX, mouseY, (int)imagePreviewSize, (int)imagePreviewSize));
        }

        // A mark on the centre of each selected thumbnail.
        private void DrawSelectionMarks()
        {
            // The loop runs over a copy of the selection, so a change to the selection while marks
            // are drawn doesn't break the enumeration.
            foreach (Thumbnail thumbnail in SelectedThumbnails.ToArray())
            {
                if (!thumbnail.InScene || thumbnail.Dragged)
                    continue;
                // Projecting the local origin through the thumbnail's full world matrix gives its
                // centre in control pixels; the 16 by 16 mark is then offset by 8 to sit centred
                // on it.
                Vector3 centre = Vector3.Project(new Vector3(), device.Viewport, CurrentCamera.ProjectionMatrix, CurrentCamera.ViewMatrix, thumbnail.WorldMatrix * thumbnail.Board.WorldMatrix);
                DrawOverlay(selectionMarkTexture, new Rectangle((int)centre.X - 8, (int)centre.Y - 8, 16, 16));
            }
        }

        // Draws the texture stretched over a rectangle of the control.
        private void DrawOverlay(Texture texture, Rectangle rectangle)
        {
            SurfaceDescription size = texture.GetLevelDescription(0);
            // A zero size would make the scale infinite, so nothing is drawn.
            if (size.Width == 0 || size.Height == 0)
                return;
            sprite.Begin(SpriteFlags.AlphaBlend);
            // Scales the texture to the rectangle, then moves it there: a 256 by 256 texture in a
            // 16 by 16 rectangle at (100, 50) is scaled by 0.0625 and translated to (100, 50).
            sprite.Transform = Matrix.Scaling((float)rectangle.Width / size.Width, (float)rectangle.Height / size.Height, 1f) * Matrix.Translation(rectangle.X, rectangle.Y, 0f);
            sprite.Draw(texture, new Color4(Color.White));
            sprite.End();
        }

        private void OnShowGeneralMenu(ShowroomBase sender, ContextItemEventArgs e)
        {
            if (generalMenuShow != null)
                generalMenuShow(sender, e);
        }

        private void ShowBoardMenu(ShowroomBase sender, ContextItemEventArgs e)
        {
            if (boardMenuShow != null)
                boardMenuShow(sender, e);
        }

        private void ShowThumbnailMenu(ShowroomBase sender, ContextItemEventArgs e)
        {
            if (imageMenuShow != null)
                imageMenuShow(sender, e);
        }

        protected virtual void OnFullScreenModeChanged(object sender, EventArgs e)
        {
            if (FullScreenModeChanged != null)
                FullScreenModeChanged(sender, e);
        }

        internal void OnThumbnailsSelectionChanged(object sender, EventArgs e)
        {
            if (ThumbnailsSelectionChanged != null)
                ThumbnailsSelectionChanged(sender, e);
        }
    }
}
