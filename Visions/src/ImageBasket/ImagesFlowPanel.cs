/*
 * Lays out a list of images as a grid of thumbnails in a vertically scrolling panel, and turns
 * mouse input into selection, hover, context-menu and drag actions. The nested list reports each
 * insert, removal and clear back to the panel, which prunes the selection, recomputes the scroll
 * height, repaints and raises its events. No positions are stored: painting and hit-testing both
 * map an index to a cell from the column count, cell size and scroll offset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Dranefen.GUI;

namespace ImageBasket
{
    /// <summary>
    /// The image basket: the images in rows that scroll down, each in a square cell of
    /// ScaleFactor times the thumbnail size. A click selects an image (Ctrl adds to the selection),
    /// a right click opens the image or the general menu, and dragging hands on the selection.
    /// </summary>
    public class ImagesFlowPanel : Panel
    {
        #region Images List

        /// <summary>
        /// The panel's images: every change is laid out and told by the panel's events
        /// </summary>
        private class ImagesList : GraphicImagesList
        {
            /// <summary>
            /// Notified after each base change, so the panel's handlers see the list already
            /// updated.
            /// </summary>
            private readonly ImagesFlowPanel m_Panel;

            public ImagesList(ImagesFlowPanel panel)
            {
                m_Panel = panel;
            }

            protected override void InsertItem(int index, GraphicImage item)
            {
                base.InsertItem(index, item);
                m_Panel.OnImagesChanged();
            }

            protected override void RemoveItem(int index)
            {
                // Taken before the removal, since afterwards the index no longer points at this
                // image.
                GraphicImage image = this[index];

                base.RemoveItem(index);
                m_Panel.OnImageRemoved(image);
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                m_Panel.OnImagesCleared();
            }
        }

        #endregion

        /// <summary>
        /// A cell is ThumbnailSize times the scale factor plus Spacing: 134 pixels at scale 1 and
        /// 70 at 0.5.
        /// </summary>
        private const int ThumbnailSize = 128;
        private const int Spacing = 6;

        private readonly GraphicImagesList m_Images;
        private readonly GraphicImagesList m_Selection = new GraphicImagesList();
        private float m_ScaleFactor = 1f;
        private GraphicImage m_HoverImage;
        /// <summary>
        /// Where the last press happened; this is the origin of the drag threshold in OnMouseMove.
        /// </summary>
        private Point m_MouseDownLocation;

        public event EventHandler<ImageMouseEventArgs> ImageClick;
        public event EventHandler<ImageMouseEventArgs> ImageDoubleClick;
        public event EventHandler<ImageMouseEventArgs> ImageMouseHover;
        public event EventHandler<ImageEventArgs> ImageRemoved;
        public event EventHandler ImagesChanged;
        public event EventHandler ImagesCleared;
        public event EventHandler<ImageContextEventArgs> ImageContextShowing;
        public event EventHandler<ContextEventArgs> GeneralContextShowing;

        public ImagesFlowPanel()
        {
            m_Images = new ImagesList(this);
            AutoScroll = true;
            // Double buffering with all painting in WM_PAINT avoids flicker, and ResizeRedraw
            // repaints on every resize. Selectable lets the Focus call in OnMouseDown take
            // keyboard focus, so key presses reach KeyDown handlers.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }

        #region Properties

        public GraphicImagesList Images
        {
            get { return m_Images; }
        }

        public GraphicImagesList Selection
        {
            get { return m_Selection; }
        }

        public ContextMenuStrip ImageContextMenuStrip { get; set; }

        public ContextMenuStrip GeneralContextMenuStrip { get; set; }

        public float ScaleFactor
        {
            get { return m_ScaleFactor; }
            // There is no range check, and every setting recomputes the scroll height and
            // repaints.
            set
            {
                m_ScaleFactor = value;
                RepositionImages();
            }
        }

        private int CellSize
        {
            // Truncates before adding the spacing: scale 0.75 gives 96 + 6 = 102.
            get { return (int)(ThumbnailSize * m_ScaleFactor) + Spacing; }
        }

        private int Columns
        {
            // There is at least one column even when the panel is narrower than a cell; a panel
            // 500 pixels wide with 134-pixel cells gives 3.
            get { return Math.Max(1, ClientSize.Width / CellSize); }
        }

        #endregion

        #region Methods

        public void RepositionImages()
        {
            // Rounds the row count up: 7 images in 3 columns make 3 rows, a scroll height of 402
            // at scale 1.
            AutoScrollMinSize = new Size(0, (m_Images.Count + Columns - 1) / Columns * CellSize);
            Invalidate();
        }

        public void ScrollToDistance(int distance)
        {
            AutoScrollPosition = new Point(0, distance);
            Invalidate();
        }

        public void RemoveSelected()
        {
            // Iterates a copy because each removal also takes the image out of m_Selection through
            // OnImageRemoved.
            foreach (GraphicImage image in new List<GraphicImage>(m_Selection))
                m_Images.Remove(image);
        }

        private Rectangle GetImageBounds(int index)
        {
            // Insets each cell by half the spacing and shifts it by the scroll offset, which is
            // zero or negative. At scale 1, index 4 in 3 columns lands at x 137 and y 137 plus the
            // offset, 128 pixels square.
            return new Rectangle(index % Columns * CellSize + Spacing / 2,
                index / Columns * CellSize + Spacing / 2 + AutoScrollPosition.Y,
                CellSize - Spacing, CellSize - Spacing);
        }

        private GraphicImage GetImageAt(Point location)
        {
            // The first cell containing the point wins; the gaps between cells and the empty area
            // return null.
            for (int i = 0; i < m_Images.Count; i++)
                if (GetImageBounds(i).Contains(location))
                    return m_Images[i];

            return null;
        }

        private void OnImagesChanged()
        {
            RepositionImages();

            if (ImagesChanged != null)
                ImagesChanged(this, EventArgs.Empty);
        }

        private void OnImageRemoved(GraphicImage image)
        {
            // The selection is pruned before ImageRemoved fires, and ImagesChanged follows, so a
            // removal raises both events.
            m_Selection.Remove(image);

            if (ImageRemoved != null)
                ImageRemoved(this, new ImageEventArgs(image));

            OnImagesChanged();
        }

        private void OnImagesCleared()
        {
            m_Selection.Clear();

            if (ImagesCleared != null)
                ImagesCleared(this, EventArgs.Empty);

            OnImagesChanged();
        }

        #endregion

        #region Overrides

        protected override void OnPaint(PaintEventArgs e)
        {
            for (int i = 0; i < m_Images.Count; i++)
            {
                Bitmap image = m_Images[i].Image;
                Rectangle cell = GetImageBounds(i);
                // Shrinks to fit but never enlarges: a 256 by 128 image in a 128-pixel cell gets
                // scale 0.5, draws at 128 by 64 and sits 32 pixels down to centre it.
                float scale = Math.Min(1f, Math.Min((float)cell.Width / image.Width, (float)cell.Height / image.Height));
                Size size = new Size((int)(image.Width * scale), (int)(image.Height * scale));
                Rectangle bounds = new Rectangle(cell.X + (cell.Width - size.Width) / 2,
                    cell.Y + (cell.Height - size.Height) / 2, size.Width, size.Height);

                e.Graphics.DrawImage(image, bounds);

                if (m_Selection.Contains(m_Images[i]))
                {
                    using (Pen pen = new Pen(SystemColors.Highlight, 3))
                        e.Graphics.DrawRectangle(pen, bounds);
                }
                else if (m_Images[i] == m_HoverImage)
                {
                    e.Graphics.DrawRectangle(Pens.Gray, bounds);
                }
            }

            // Called after the thumbnails are drawn, so Paint subscribers draw over them.
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            RepositionImages();
            base.OnResize(eventargs);
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            // Cell positions follow AutoScrollPosition, so a scroll needs a full repaint.
            Invalidate();
            base.OnScroll(se);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            m_MouseDownLocation = e.Location;

            GraphicImage image = GetImageAt(e.Location);

            // A left press on empty space clears the selection; a right press there keeps it for
            // the general menu.
            if (image == null)
            {
                if (e.Button == MouseButtons.Left)
                    m_Selection.Clear();
            }
            else if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                // Ctrl toggles the image in or out of the selection.
                if (!m_Selection.Remove(image))
                    m_Selection.Add(image);
            }
            else if (!m_Selection.Contains(image))
            {
                // A plain press on an unselected image makes it the only selection. A plain press
                // on an image that is already selected keeps the whole selection, ready to be
                // dragged together.
                m_Selection.Clear();
                m_Selection.Add(image);
            }

            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            GraphicImage image = GetImageAt(e.Location);

            if (image != null)
            {
                // On release, a plain left click on an image narrows the selection to that image,
                // dropping the multi-selection kept at the press.
                if (e.Button == MouseButtons.Left && (ModifierKeys & Keys.Control) != Keys.Control)
                {
                    m_Selection.Clear();
                    m_Selection.Add(image);
                    Invalidate();
                }

                if (ImageClick != null)
                    ImageClick(this, new ImageMouseEventArgs(image, e));
            }

            if (e.Button == MouseButtons.Right)
            {
                // args is an ImageContextEventArgs whenever an image was hit, so the cast for
                // ImageContextShowing succeeds. A handler can set Cancel, and a null menu shows
                // nothing.
                ContextEventArgs args = image != null ? new ImageContextEventArgs(e.Location) : new ContextEventArgs(e.Location);
                ContextMenuStrip menu = image != null ? ImageContextMenuStrip : GeneralContextMenuStrip;

                if (image != null && ImageContextShowing != null)
                    ImageContextShowing(this, (ImageContextEventArgs)args);
                else if (image == null && GeneralContextShowing != null)
                    GeneralContextShowing(this, args);

                if (!args.Cancel && menu != null)
                    menu.Show(this, e.Location);
            }

            base.OnMouseClick(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            GraphicImage image = GetImageAt(e.Location);

            if (image != null && ImageDoubleClick != null)
                ImageDoubleClick(this, new ImageMouseEventArgs(image, e));

            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            GraphicImage image = GetImageAt(e.Location);

            // Fires only when the image under the pointer changes, not on every move. Moving onto
            // empty space repaints but raises no event.
            if (image != m_HoverImage)
            {
                m_HoverImage = image;
                Invalidate();

                if (image != null && ImageMouseHover != null)
                    ImageMouseHover(this, new ImageMouseEventArgs(image, e));
            }

            Size drag = SystemInformation.DragSize;

            // Needs the left button, a non-empty selection and a move beyond the system drag size
            // on either axis from the press point.
            if (e.Button == MouseButtons.Left && m_Selection.Count > 0 &&
                (Math.Abs(e.X - m_MouseDownLocation.X) > drag.Width || Math.Abs(e.Y - m_MouseDownLocation.Y) > drag.Height))
            {
                // Drags a copy, so later changes to the selection leave the dragged list as it
                // was.
                GraphicImagesList dragged = new GraphicImagesList();

                foreach (GraphicImage selected in m_Selection)
                    dragged.Add(selected);

                DoDragDrop(dragged, DragDropEffects.Link | DragDropEffects.Copy);
            }

            base.OnMouseMove(e);
        }

        #endregion
    }
}
