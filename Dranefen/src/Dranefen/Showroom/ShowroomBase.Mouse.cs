/*
 * Turns mouse input over the 3D showroom into hits on boards and thumbnails, and drags thumbnails
 * around the cursor. Each mouse override first calls Pick. Pick unprojects the cursor into a ray
 * in the local space of each visible board and thumbnail and keeps the nearest mesh hit. The
 * override then passes the resulting ItemEventArgs to a virtual handler that raises the matching
 * item event. OnMouseMove also stores the cursor in mouseX and mouseY, which OnDragTimerTick reads
 * to pull dragged thumbnails around it. StartDrag moves a thumbnail from board space into world
 * space and StopDrag moves it back, and dragTimer runs while DraggedItems holds anything.
 */
using System;
using System.Collections.Generic;
using SlimDX;
using SlimDX.Direct3D9;
using System.Windows.Forms;
using Dranefen.General;
using System.Drawing;

namespace Dranefen.Showroom
{
    public partial class ShowroomBase : Control, ITextureManager
    {
        /// <summary>
        /// Wraps the point in a button-less MouseEventArgs, so callers that only have a location
        /// get the same hit test as real mouse events.
        /// </summary>
        public ItemEventArgs Pick(Point mouseLocation)
        {
            return Pick(new MouseEventArgs(MouseButtons.None, 0, mouseLocation.X, mouseLocation.Y, 0));
        }

        /// <summary>
        /// Tests every board and then its thumbnails, keeps the hit with the smallest distance, and
        /// refreshes the scene before returning. A right click also records the hit in the matching
        /// context menu's ClickedItem.
        /// </summary>
        public ItemEventArgs Pick(MouseEventArgs e)
        {
            // When deviceLost is set, no hit test runs and the result carries no item.
            if (deviceLost) { return new ItemEventArgs(null, e); }
            // Picking needs initialized to be set; otherwise it throws.
            if (!initialized)
            {
                throw new Exception(StringConverter.To("UwBoAG8AdwByAG8AbwBtACAAbgBvAHQAIABpAG4AaQB0AGkAYQBsAGkAegBlAGQALgA="));
            }
            Camera camera = CurrentCamera;
            Vector3 rayS;
            Vector3 rayD;

            // A hit replaces the current item only when strictly nearer, so on equal distances the
            // board or thumbnail tested first wins.
            float dist = 10000000f;
            Item item = null;

            // Cleared first, so a right click on empty space does not leave the board from an
            // earlier click recorded.
            if (BoardContextMenu != null && e.Button == MouseButtons.Right)
            {
                BoardContextMenu.ClickedItem = null;
            }

            for (int iBoard = 0; iBoard < Boards.Count; iBoard++)
            {
                Board board = Boards[iBoard];

                // The continue also skips the thumbnail loop, so thumbnails on a fully transparent
                // board are never picked.
                if(board.Alpha <= 0) { continue; }

                // Screen depths 0 and 1 are the near and far planes. Unprojecting both with the
                // board's world matrix gives two points in board-local space, so the shared
                // boardMesh is tested without being transformed.
                rayS = new Vector3(e.X, e.Y, 0f);
                rayD = new Vector3(e.X, e.Y, 1f);
                rayS = Vector3.Unproject(rayS, Device.Viewport, camera.ProjectionMatrix, camera.ViewMatrix, board.WorldMatrix);
                rayD = Vector3.Unproject(rayD, Device.Viewport, camera.ProjectionMatrix, camera.ViewMatrix, board.WorldMatrix);
                rayD = Vector3.Subtract(rayD, rayS);

                float testDist;
                // A miss also skips this board's thumbnails, so a thumbnail can only be picked
                // when the ray also hits its board's mesh.
                if (!boardMesh.Intersects(new Ray(rayS, rayD), out testDist)) { continue; }

                if (testDist < dist)
                {
                    dist = testDist;
                    item = board;

                    if (BoardContextMenu != null && e.Button == MouseButtons.Right)
                    {
                        BoardContextMenu.ClickedItem = board;
                    }
                }

                // Thumbnails are tested after their board and replace it only when nearer, so a
                // thumbnail lying in front of its board wins.
                if (board.Thumbnails == null) { continue; }
                for (int iThumbnail = 0; iThumbnail < board.Thumbnails.Count; iThumbnail++)
                {
                    Thumbnail thumb = board.Thumbnails[iThumbnail];
                    if (!thumb.InScene || thumb.Alpha <= 0) { continue; }

                    // Dragged thumbnails are left out, so the item underneath a dragged thumbnail
                    // can still be found.
                    if (thumb.Dragged) { continue; }

                    rayS = new Vector3(e.X, e.Y, 0f);
                    rayD = new Vector3(e.X, e.Y, 1f);

                    // Undragged thumbnails are positioned relative to their board, so their matrix
                    // is combined with the board's to reach thumbnail-local space.
                    rayS = Vector3.Unproject(rayS, Device.Viewport, camera.ProjectionMatrix, camera.ViewMatrix, thumb.WorldMatrix * board.WorldMatrix);
                    rayD = Vector3.Unproject(rayD, Device.Viewport, camera.ProjectionMatrix, camera.ViewMatrix, thumb.WorldMatrix * board.WorldMatrix);

                    rayD = Vector3.Subtract(rayD, rayS);

                    if (thumbnailMesh.Intersects(new Ray(rayS, rayD), out testDist))
                    {
                        if (testDist < dist)
                        {
                            dist = testDist;
                            item = thumb;

                            // Only the thumbnail menu is updated here, so
                            // BoardContextMenu.ClickedItem can still hold the board that was hit
                            // before this thumbnail.
                            if (ThumbnailContextMenu != null && e.Button == MouseButtons.Right)
                            {
                                ThumbnailContextMenu.ClickedItem = thumb;
                            }
                        }
                    }
                }
            }

            var itemArgs = new ItemEventArgs(item, e);

            // Runs on every pick, including each mouse move.
            UpdateScene();
            return itemArgs;
        }

        protected sealed override void OnMouseClick(MouseEventArgs e)
        {
            this.OnMouseClick(this, Pick(e));
            base.OnMouseClick(e);
        }

        protected sealed override void OnMouseDoubleClick(MouseEventArgs e)
        {
            this.OnMouseDoubleClick(this, Pick(e));
            base.OnMouseDoubleClick(e);
        }

        protected sealed override void OnMouseMove(MouseEventArgs e)
        {
            // Only a thumbnail becomes the hover item; a board hit clears hover just as empty
            // space does.
            ItemEventArgs itemArgs = Pick(e);
            if (itemArgs.Item != null)
            {
                Item item = itemArgs.Item;
                switch (item.Type)
                {
                    case ItemTypes.Thumbnail:
                        SetHoverThumbnail(itemArgs.Item as Thumbnail);
                        break;

                    default:
                        SetHoverThumbnail(null);
                        break;
                }
            }
            else
            {
                SetHoverThumbnail(null);
            }

            if (lassoing)
            {
                LassoMouseMove(e);
            }

            // OnDragTimerTick arranges the dragged thumbnails around this stored position.
            mouseX = e.X;
            mouseY = e.Y;

            this.OnMouseMove(this, itemArgs);
            base.OnMouseMove(e);
        }

        protected sealed override void OnMouseDown(MouseEventArgs e)
        {
            ItemEventArgs itemArgs = Pick(e);
            // Shares the picked item with the menu handlers, which can set Cancel to keep the menu
            // from opening.
            var contextArgs = new ContextItemEventArgs(itemArgs.Item, e);

            if (e.Button == MouseButtons.Right)
            {
                if (itemArgs.Item == null)
                {
                    if (GeneralContextMenu != null)
                    {
                        OnShowGeneralMenu(this, contextArgs);

                        if (!contextArgs.Cancel)
                        {
                            // The menu needs screen coordinates, so the client-relative click
                            // location is converted.
                            GeneralContextMenu.Show(PointToScreen(e.Location));
                        }
                    }
                }
                else
                {
                    switch (itemArgs.Item.Type)
                    {
                        case ItemTypes.Board:

                            if (BoardContextMenu != null)
                            {
                                ShowBoardMenu(this, contextArgs);

                                if (!contextArgs.Cancel)
                                {
                                    BoardContextMenu.Show(PointToScreen(e.Location));
                                }
                            }
                            break;

                        case ItemTypes.Thumbnail:

                            if (ThumbnailContextMenu != null)
                            {
                                ShowThumbnailMenu(this, contextArgs);

                                if (!contextArgs.Cancel)
                                {
                                    ThumbnailContextMenu.Show(PointToScreen(e.Location));
                                }
                            }
                            break;
                    }
                }
            }

            // Raised after any menu handling, and for every button.
            this.OnMouseDown(this, itemArgs);
            base.OnMouseDown(e);
        }

        protected sealed override void OnMouseUp(MouseEventArgs e)
        {
            this.OnMouseUp(this, Pick(e));
            base.OnMouseUp(e);
        }

        protected sealed override void OnMouseWheel(MouseEventArgs e)
        {
            this.OnMouseWheel(this, Pick(e));
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// Each virtual handler here raises its event only when it has subscribers. A null Item is
        /// passed through, so subscribers also hear about empty-space input.
        /// </summary>
        protected virtual void OnMouseClick(object sender, ItemEventArgs e)
        {
            if (itemClicked != null)
            {
                itemClicked(sender, e);
            }
        }

        protected virtual void OnMouseDoubleClick(object sender, ItemEventArgs e)
        {
            if (itemDoubleClicked != null)
            {
                itemDoubleClicked(sender, e);
            }
        }

        protected virtual void OnMouseMove(object sender, ItemEventArgs e)
        {
            // Raised on every move, including while the cursor stays over the same item or over
            // nothing.
            if (itemEntered != null)
            {
                itemEntered(sender, e);
            }
        }

        protected virtual void OnMouseDown(object sender, ItemEventArgs e)
        {
            if (itemMouseDown != null)
            {
                itemMouseDown(sender, e);
            }
        }

        protected virtual void OnMouseUp(object sender, ItemEventArgs e)
        {
            if (itemMouseUp != null)
            {
                itemMouseUp(sender, e);
            }
        }

        protected virtual void OnMouseWheel(object sender, ItemEventArgs e)
        {
            if (itemMouseWheel != null)
            {
                itemMouseWheel(sender, e);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // Takes keyboard focus only when this control's form is the active form, so Escape can
            // reach OnKeyDown without pulling focus from another window.
            if (FindForm() == Form.ActiveForm)
            {
                Focus();
            }
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (DraggedItems.Count > 0)
            {
                // While dragging, a synthetic move to the client centre sets mouseX and mouseY
                // there, so the dragged thumbnails gather in the middle instead of at the point
                // where the cursor left.
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, ClientRectangle.Width / 2, ClientRectangle.Height / 2, 0));
            }
            SetHoverThumbnail(null);

            base.OnMouseLeave(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Escape leaves full screen; other keys only pass on to the base.
                    ExitFullScreen();
                    break;
            }
            base.OnKeyDown(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Returning true for every key keeps arrows, Tab and similar keys from being used for
            // dialog navigation, so OnKeyDown sees them.
            return true;
        }

        public void StartDrag(Thumbnail thumbnail)
        {
            // Returns without changes when the thumbnail is already dragged, so its board
            // transform is never applied twice.
            if (thumbnail.Dragged) { return; }

            // Makes the next tick update every dragged item, not just the first ten, so that items
            // past the tenth get hidden.
            updateAllDraggedItems = true;

            Vector3 pos = thumbnail.Position;
            Board board = thumbnail.Board;

            // Moves the position into world space and adds the board's rotation, so the thumbnail
            // keeps its place on screen once it is no longer drawn under the board's transform.
            Vector4 newPos = Vector3.Transform(pos, board.WorldMatrix);
            thumbnail.Position = new Vector3(newPos.X, newPos.Y, newPos.Z);
            thumbnail.Rotation += board.Rotation;

            thumbnail.SetWorldMatrix();
            thumbnail.Dragged = true;
            DraggedItems.Add(ref thumbnail);

            dragTimer.Start();
        }

        public void StopDrag(Thumbnail thumbnail)
        {
            if (thumbnail.Dragged)
            {
                Vector3 pos = thumbnail.Position;
                Board board = thumbnail.Board;

                // Undoes StartDrag with the inverse board matrix, taking the position back into
                // board-local space.
                Vector4 newPos = Vector3.Transform(pos, Matrix.Invert(board.WorldMatrix));
                thumbnail.Position = new Vector3(newPos.X, newPos.Y, newPos.Z);
                thumbnail.Rotation -= thumbnail.Board.Rotation;

                thumbnail.SetWorldMatrix();
                thumbnail.Dragged = false;

                int index = DraggedItems.GetThumbnailIndex(ref thumbnail);
                if (index != -1)
                {
                    DraggedItems.Remove(ref thumbnail);
                }

                // Re-lays out the board's thumbnails after the dropped thumbnail rejoins them.
                thumbnail.Board.Thumbnails.Reposition();
            }

            // Checked even when the thumbnail was not dragged, so the timer stops whenever the
            // list is empty.
            if (DraggedItems.Count == 0)
            {
                dragTimer.Stop();
            }
        }

        public void StopDrag()
        {
            // Each call un-drags and removes the first item, and the last removal stops the timer.
            while (DraggedItems.Count > 0)
            {
                StopDrag(DraggedItems[0]);
            }
        }

        private void OnDragTimerTick(object sender, EventArgs e)
        {
            if (DraggedItems.Count > 0)
            {
                Camera camera = CurrentCamera;

                // At most ten thumbnails form a ring: column is the smaller of the dragged count
                // and ten. With 4 dragged, deg is π/2, which places them at 0°, 90°, 180° and
                // 270°.
                int column = 10;
                if (DraggedItems.Count < 10) { column = DraggedItems.Count; }

                // Usually only the ring members are updated. After StartDrag, every item is
                // visited once.
                int count = column;
                if (updateAllDraggedItems)
                {
                    count = DraggedItems.Count;
                }
                updateAllDraggedItems = false;

                float deg = (float)(Math.PI * 2) / column;

                Matrix view = camera.GetViewMatrix();

                for (int i = 0; i < count; i++)
                {
                    Thumbnail thumb = DraggedItems[i];

                    Vector3 rayS = thumb.Position;
                    // Projecting to the screen gives the current depth in Z; X and Y are then
                    // replaced by the target screen point.
                    rayS = Vector3.Project(rayS, Device.Viewport, camera.ProjectionMatrix, view, Matrix.Identity);

                    if (DraggedItems.Count == 1)
                    {
                        rayS.X = mouseX;
                        rayS.Y = mouseY;
                    }
                    else
                    {
                        // The ring radius is 100 pixels. Item 0 sits straight above the cursor
                        // (sin 0 = 0, −cos 0 · 100 = −100, and screen Y grows downward). With 4
                        // items, item 1 sits 100 pixels to the right.
                        rayS.X = mouseX + (float)Math.Sin(deg * i) * 100;
                        rayS.Y = mouseY - (float)Math.Cos(deg * i) * 100;
                    }
                    
                    if (Boards.Focused)
                    {
                        // With a focused board, each item gets a fixed screen depth, and later
                        // items lie slightly deeper. Otherwise Z is set after unprojecting, at 10
                        // units below the camera's Z and 0.1 deeper per index.
                        rayS.Z = 0.9f + i * 0.0001f;
                    }

                    rayS = Vector3.Unproject(rayS, Device.Viewport, camera.ProjectionMatrix, view, Matrix.Identity);

                    if (!Boards.Focused)
                    {
                        rayS.Z = camera.PositionItem.Position.Z - 10 - i * 0.1f;
                    }

                    // Items past the tenth are made invisible and are not moved.
                    if (i >= column)
                    {
                        thumb.Alpha = 0;
                        continue;
                    }

                    // Covers 20% of the remaining distance per tick: a gap of 100 units shrinks to
                    // 80 and then to 64.
                    thumb.Position = thumb.Position + (rayS - thumb.Position) * 0.2f;

                    var pos = new Vector3(0f, 0f, 0f);
                    if (Boards.Focused)
                    {
                        pos = Boards.FocusedBoard.Rotation;
                    }

                    // Rotation around Z matches the item's angle in the ring. X and Y follow the
                    // focused board's rotation, or stay at zero.
                    pos.Z = deg * i;
                    thumb.Rotation = thumb.Rotation + (pos - thumb.Rotation) * 0.2f;

                    // Items fade by index. With 4 dragged, the targets are 255, 191, 127 and 63,
                    // since the short cast drops the fractions.
                    short dragAlpha = (short)(255 - (255f / DraggedItems.Count * i));
                    if (dragAlpha < 0) { dragAlpha = 0; }

                    // Moves 10% of the gap per tick. The short cast truncates, so once the gap is
                    // under 10 the step becomes 0.
                    thumb.Alpha += (short)((dragAlpha - thumb.Alpha) * 0.1f);

                    Vector3 scale = thumb.Scale;

                    float w = (1f * thumb.AspectRatio.Width);
                    float h = (1f * thumb.AspectRatio.Height);

                    // The target scale follows the aspect ratio, with a fixed thin depth of 0.04.
                    // The scale eases toward it by 10% per tick.
                    Vector3 newScale = new Vector3(w, h, 0.04f);

                    thumb.Scale = scale + (newScale - scale) * 0.1f;
                    thumb.SetWorldMatrix();
                }
                UpdateScene();
            }
        }

        public void EnterFullScreen()
        {
            EnterFullScreen(this);
        }
    }
}
