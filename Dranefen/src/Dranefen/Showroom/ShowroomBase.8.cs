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
            if (sMTaLffLAV)
                throw new Exception("Already in full screen mode.");

            tT9m5QYh8d = control;

            // create new form
            TiQmaYr87J = new Form();

            // set form settings
            TiQmaYr87J.FormBorderStyle = FormBorderStyle.None;
            TiQmaYr87J.WindowState = FormWindowState.Maximized;
            TiQmaYr87J.ControlBox = false;

            TiQmaYr87J.MinimizeBox = false;
            TiQmaYr87J.MaximizeBox = false;
            TiQmaYr87J.ShowInTaskbar = false;
            TiQmaYr87J.BackColor = this.BackColor;

            TiQmaYr87J.FormClosing +=
                new FormClosingEventHandler(fullscreenForm_FormClosing);

            // remeber changes
            jE4aKwWlq2 = tT9m5QYh8d.Parent;
            PZWazjHjMW = tT9m5QYh8d.Dock;

            dytmW8hdsF = tT9m5QYh8d.Parent.Controls.IndexOf(tT9m5QYh8d);

            // remove control from parent
            tT9m5QYh8d.Parent.Controls.Remove(tT9m5QYh8d);

            // add control to form
            TiQmaYr87J.Controls.Add(tT9m5QYh8d);
            tT9m5QYh8d.Dock = DockStyle.Fill;

            sMTaLffLAV = true;

            this.OnFullScreenModeChanged(this, EventArgs.Empty);

            TiQmaYr87J.ShowDialog();
            TiQmaYr87J.Dispose();
        }

        // handels when form is closing due to any reason
        private void fullscreenForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(sMTaLffLAV)
                ExitFullScreen();
        }

        /// <summary>
        /// Switches back to normal mode.
        /// </summary>
        public void ExitFullScreen()
        {
            if (!sMTaLffLAV)
                return;

            sMTaLffLAV = false;

            TiQmaYr87J.Controls.Remove(tT9m5QYh8d);

            jE4aKwWlq2.SuspendLayout();

            // set changes
            jE4aKwWlq2.Controls.Add(tT9m5QYh8d);
            tT9m5QYh8d.Dock = PZWazjHjMW;
            jE4aKwWlq2.Controls.SetChildIndex(tT9m5QYh8d, dytmW8hdsF);

            jE4aKwWlq2.ResumeLayout();

            jE4aKwWlq2.PerformLayout();

            TiQmaYr87J.Close();

            this.OnFullScreenModeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Enters lassoing mode.
        /// </summary>
        /// <param name="startPoint">The start point of the lasso.
        /// This point is in screen coordinates.</param>
        public void StartLassoing(Point startPoint)
        {
            MaWatg7FIF = startPoint;
            bn = new Rectangle();

            bm = true;
        }

        /// <summary>
        /// Exits lassoing mode.
        /// </summary>
        /// <returns>The final lasso rectangle in screen coordinates.</returns>
        public Rectangle StopLassoing()
        {
            bm = false;

            UpdateScene();

            return bn;
        }

        // handles mouse move if lassing
        private void LassoMouseMove(MouseEventArgs e)
        {
            int xw = MaWatg7FIF.X < e.X ? MaWatg7FIF.X : e.X;
            int yh = MaWatg7FIF.Y < e.Y ? MaWatg7FIF.Y : e.Y;

            bn = new Rectangle(new Point(xw, yh),
                new Size(Math.Abs(e.X - MaWatg7FIF.X), Math.Abs(e.Y - MaWatg7FIF.Y)));

            UpdateScene();
        }


        // stores the clicked thumbnail and starts or stops the idle command
        private void of0XllOva(Thumbnail t)
        {
            if (hoverThumbnail == t)
                return;

            hoverThumbnail = t;

            // dispose the texture of the selection thumbnail
            if ((i8jadUTI3v != null) &&
                (!i8jadUTI3v.Disposed))
            {
                Memory.DisposeObject(i8jadUTI3v);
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
            kZnmLOfyvm[key].count++;
        }

        // Adds a new texture from a file.
        void ITextureManager.LoadTexture(int key, Texture texture, SizeF aspectRatio)
        {
            if (kZnmLOfyvm.ContainsKey(key))
                kZnmLOfyvm[key].count++;
            else if ((key != 0) && (texture != null) && !texture.Disposed)
                kZnmLOfyvm.Add(key, new TextureInfo(texture, 1, aspectRatio));
        }

        // Remove a texture from the manager.
        void ITextureManager.UnloadTexture(int key)
        {
            if (key == 0 || !kZnmLOfyvm.ContainsKey(key))
                return;

            TextureInfo t = kZnmLOfyvm[key];
            t.count--;

            if (t.count == 0)
                RemoveTexture(key, t);
        }

        // Returns the aspect ratio of a texture.
        SizeF ITextureManager.GetAspectRatio(int key)
        {
            if (key == 0 || !kZnmLOfyvm.ContainsKey(key))
                return SizeF.Empty;

            return kZnmLOfyvm[key].GetAspectRatio();
        }

        // Remove a texture from the manager.
        void ITextureManager.RemoveTexture(int key)
        {
            if (key == 0 || !kZnmLOfyvm.ContainsKey(key))
                return;
            RemoveTexture(key, kZnmLOfyvm[key]);
        }

        // Checks whether the control contains the requested 
        // texture.
        public bool ContainsKey(int key)
        {
            return kZnmLOfyvm.ContainsKey(key);
        }

        // Return a reference to the requested texture.
        Texture ITextureManager.GetTexture(int key)
        {
            if (ContainsKey(key))
                return kZnmLOfyvm[key].GetInternalTexture();

            return null;
        }

        // Removes a texture from the showroom.
        private void RemoveTexture(int key, TextureInfo texture)
        {
            lock (syncRoot3)
            {
                TextureInfo t = texture;

                Memory.DisposeObject(t.GetInternalTexture());
                t = null;

                kZnmLOfyvm.Remove(key);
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
