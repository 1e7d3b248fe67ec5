using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

using SlimDX.Direct3D9;

using Dranefen.General;

namespace Dranefen.Showroom
{
    /// <summary>
    /// Control for displaying pictures in a nice display using Direct3D.
    /// </summary>
    public partial class ShowroomBase : Control, ITextureManager
    {
        /// <summary>
        /// Possible sizes
        /// 
        /// The texture sizes of the thumbnails generated.
        /// </summary>
        public enum ImagePreviewSizes
        {
            /// <summary>
            /// Small texture size of 128x128.
            /// </summary>
            Small = 128,

            /// <summary>
            /// Normal texture size of 256x256.
            /// </summary>
            Normal = 256,

            /// <summary>
            /// Large texture of size 512x512.
            /// </summary>
            Large = 512
        }

        /// <summary>
        /// This method puts the showroom controll into full screen mode.
        /// </summary>
        /// <param name="control">The control to be shown in the full
        /// screen form.</param>
        public void EnterFullScreen(Control control)
        {
            if (fullScreen)
                throw new Exception("Already in full screen mode.");

            fullScreenControl = control;

            // create new form
            fullScreenForm = new Form();

            // set form settings
            fullScreenForm.FormBorderStyle = FormBorderStyle.None;
            fullScreenForm.WindowState = FormWindowState.Maximized;
            fullScreenForm.ControlBox = false;

            fullScreenForm.MinimizeBox = false;
            fullScreenForm.MaximizeBox = false;
            fullScreenForm.ShowInTaskbar = false;
            fullScreenForm.BackColor = this.BackColor;

            fullScreenForm.FormClosing +=
                new FormClosingEventHandler(fullscreenForm_FormClosing);

            // remeber changes
            normalParent = fullScreenControl.Parent;
            normalDock = fullScreenControl.Dock;

            normalChildIndex = fullScreenControl.Parent.Controls.IndexOf(fullScreenControl);

            // remove control from parent
            fullScreenControl.Parent.Controls.Remove(fullScreenControl);

            // add control to form
            fullScreenForm.Controls.Add(fullScreenControl);
            fullScreenControl.Dock = DockStyle.Fill;

            fullScreen = true;

            this.OnFullScreenModeChanged(this, EventArgs.Empty);

            fullScreenForm.ShowDialog();
            fullScreenForm.Dispose();
        }

        // handels when form is closing due to any reason
        private void fullscreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(fullScreen)
                ExitFullScreen();
        }

        /// <summary>
        /// Switches back to normal mode.
        /// </summary>
        public void ExitFullScreen()
        {
            if (!fullScreen)
                return;

            fullScreen = false;

            fullScreenForm.Controls.Remove(fullScreenControl);

            normalParent.SuspendLayout();

            // set changes
            normalParent.Controls.Add(fullScreenControl);
            fullScreenControl.Dock = normalDock;
            normalParent.Controls.SetChildIndex(fullScreenControl, normalChildIndex);

            normalParent.ResumeLayout();

            normalParent.PerformLayout();

            fullScreenForm.Close();

            this.OnFullScreenModeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Enters lassoing mode.
        /// </summary>
        /// <param name="startPoint">The start point of the lasso.
        /// This point is in screen coordinates.</param>
        public void StartLassoing(Point startPoint)
        {
            lassoStart = startPoint;
            lassoRectangle = new Rectangle();

            lassoing = true;
        }

        /// <summary>
        /// Exits lassoing mode.
        /// </summary>
        /// <returns>The final lasso rectangle in screen coordinates.</returns>
        public Rectangle StopLassoing()
        {
            lassoing = false;

            UpdateScene();

            return lassoRectangle;
        }

        // handles mouse move if lassing
        private void LassoMouseMove(MouseEventArgs e)
        {
            int xw = lassoStart.X < e.X ? lassoStart.X : e.X;
            int yh = lassoStart.Y < e.Y ? lassoStart.Y : e.Y;

            lassoRectangle = new Rectangle(new Point(xw, yh),
                new Size(Math.Abs(e.X - lassoStart.X), Math.Abs(e.Y - lassoStart.Y)));

            UpdateScene();
        }


        // stores the clicked thumbnail and starts or stops the idle command
        private void SetHoverThumbnail(Thumbnail t)
        {
            if (hoverThumbnail == t)
                return;

            hoverThumbnail = t;

            // dispose the texture of the selection thumbnail
            if ((previewTexture != null) &&
                (!previewTexture.Disposed))
            {
                Memory.DisposeObject(previewTexture);
            }

            if ((t != null) && showImagePreview)
                previewInitCommand.Touch();
            else
                previewInitCommand.Stop();

            UpdateScene();
        }

        /// <summary>
        /// Select thumbnails within a rectangle.
        /// </summary>
        /// <param name="screenRectangle">A rectangle specifying the area where
        /// to select thumbnails in. This rectangle must be relative to screen
        /// coordinates.</param>
        /// <param name="notOperation">Toggles the selection of the thumbnails
        /// instead of selecting them.</param>
        public void SelectThumbnailsInRectangle(Rectangle screenRectangle, bool notOperation)
        {
            ShowroomBase_ThumbnailsInRectangle(screenRectangle, true, notOperation);
        }

        /// <summary>
        /// Deselect thumbnails in a rectangle.
        /// </summary>
        /// <param name="screenRectangle">A rectangle specifying the area where
        /// to select thumbnails in. This rectangle must be relative to screen
        /// coordinates.</param>
        public void DeselectThumbnailsInRectangle(Rectangle screenRectangle)
        {
            ShowroomBase_ThumbnailsInRectangle(screenRectangle, false, false);
        }

        // handles both selecting and deselecting thumbnails
        private void ShowroomBase_ThumbnailsInRectangle(Rectangle rectangle, bool select, bool notOperation)
        {

            List<Thumbnail> processedThumbnails = new List<Thumbnail>();

            for (int x = rectangle.Left; x < rectangle.Right; x += 10)
            {
                if (x > rectangle.Right) x = rectangle.Right;

                for (int y = rectangle.Top; y < rectangle.Bottom; y += 10)
                {
                    if (y > rectangle.Bottom) y = rectangle.Bottom;

                    Item item = Pick(new Point(x, y)).Item;

                    // set thumbnails
                    if (!(item == null) && (item.Type == ItemTypes.Thumbnail) &&
                        (!processedThumbnails.Contains(item as Thumbnail)))
                    {
                        if (notOperation)
                        {
                            if ((item as Thumbnail).Selected)
                                (item as Thumbnail).Deselect();
                            else
                                (item as Thumbnail).Select();
                        }
                        else if (select)
                            (item as Thumbnail).Select();
                        else
                            (item as Thumbnail).Deselect();

                        // incase we check it again
                        processedThumbnails.Add(item as Thumbnail);
                    }
                }
            }
        }

        // Updates the reference count of the requested texture.
        void ITextureManager.UpdateTextureCount(int key)
        {
            loadedTextures[key].count++;
        }

        // Adds a new texture from a file.
        void ITextureManager.LoadTexture(int key, Texture texture, SizeF aspectRatio)
        {
            if (loadedTextures.ContainsKey(key))
                loadedTextures[key].count++;
            else if ((key != 0) && (texture != null) && !texture.Disposed)
                loadedTextures.Add(key, new TextureInfo(texture, 1, aspectRatio));
        }

        // Remove a texture from the manager.
        void ITextureManager.UnloadTexture(int key)
        {
            if (key == 0 || !loadedTextures.ContainsKey(key))
                return;

            TextureInfo t = loadedTextures[key];
            t.count--;

            if (t.count == 0)
                RemoveTexture(key, t);
        }

        // Returns the aspect ratio of a texture.
        SizeF ITextureManager.GetAspectRatio(int key)
        {
            if (key == 0 || !loadedTextures.ContainsKey(key))
                return SizeF.Empty;

            return loadedTextures[key].GetAspectRatio();
        }

        // Remove a texture from the manager.
        void ITextureManager.RemoveTexture(int key)
        {
            if (key == 0 || !loadedTextures.ContainsKey(key))
                return;
            RemoveTexture(key, loadedTextures[key]);
        }

        // Checks whether the control contains the requested 
        // texture.
        public bool ContainsKey(int key)
        {
            return loadedTextures.ContainsKey(key);
        }

        // Return a reference to the requested texture.
        Texture ITextureManager.GetTexture(int key)
        {
            if (ContainsKey(key))
                return loadedTextures[key].GetInternalTexture();

            return null;
        }

        // Removes a texture from the showroom.
        private void RemoveTexture(int key, TextureInfo texture)
        {
            lock (textureLock)
            {
                Memory.DisposeObject(texture.GetInternalTexture());

                loadedTextures.Remove(key);
            }
        }

        // a texture with its reference count and aspect ratio
        private sealed class TextureInfo
        {
            private Texture texture;
            private SizeF aspectRatio;
            internal int count;

            public TextureInfo(Texture texture, int count, SizeF aspectRatio)
            {
                this.texture = texture;
                this.count = count;
                this.aspectRatio = aspectRatio;
            }

            public Texture GetInternalTexture()
            {
                return texture;
            }

            public SizeF GetAspectRatio()
            {
                return aspectRatio;
            }
        }
    }
}
