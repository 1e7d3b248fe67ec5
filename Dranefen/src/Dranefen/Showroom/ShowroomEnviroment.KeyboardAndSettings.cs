/*
 * Handles keyboard input for the showroom control and copies its settings to and from the
 * configuration object returned by GetConfiguration(). OnShowroomKeyDown handles navigation,
 * selection, clipboard and thumbnail-size keys, then calls PerformKeyDown for formation, tour,
 * slideshow, basket and close commands. OnShowroomKeyUp does the same with PerformKeyUp. Both
 * pairs share the keyHandled flag: the public Perform methods set it and the event handlers clear
 * it, so a Perform call made from outside makes the next handler skip its own call.
 * LoadShowroomEnviroment and SaveShowroomEnviroment move the same settings in opposite directions.
 */
using System.Windows.Forms;
using SlimDX;
using SlimDX.Direct3D9;
using Dranefen.GUI;
using Dranefen.Showroom;
using Dranefen.Showroom.Albums;

namespace Dranefen.Showroom
{
    public partial class ShowroomEnviroment : UserControl
    {
        /// <summary>
        /// Each block tests e.Modifiers for exact equality, so Ctrl+Shift+B reaches only the
        /// Shift|Control block and not the Ctrl+B case. The two Control blocks run one after the
        /// other, but their key codes don't overlap, so at most one of their actions fires per key.
        /// </summary>
        public void PerformKeyDown( KeyEventArgs e )
        {
            // The focused board is read once, before any command runs. Most commands below fall
            // back to all boards or to the selected boards when it is null.
            Board focusedBoard = showroom.Boards.FocusedBoard;

            // Escape ends both a drag and a tour. Every later block needs a modifier, so nothing
            // else runs for a plain Escape.
            if( e.Modifiers == Keys.None && e.KeyCode == Keys.Escape )
            {
                showroom.StopDrag();
                StopTour();
            }

            if( e.Modifiers == Keys.Control )
            {
                switch( e.KeyCode )
                {
                    case Keys.D1:
                        ChangeFormationTo( BoardCollection.FormationTypes.Cylinder );
                        break;

                    case Keys.D2:
                        ChangeFormationTo( BoardCollection.FormationTypes.Colosseum );
                        break;

                    case Keys.D3:
                        ChangeFormationTo( BoardCollection.FormationTypes.Discs );
                        break;

                    case Keys.D4:
                        ChangeFormationTo( BoardCollection.FormationTypes.VerticalWheel );
                        break;

                    case Keys.D5:
                        ChangeFormationTo( BoardCollection.FormationTypes.HorizontalWheel );
                        break;

                    case Keys.D6:
                        ChangeFormationTo( BoardCollection.FormationTypes.Carousel );
                        break;

                    case Keys.T:
                        ToggleTour();
                        break;
                }
            }
            if( e.Modifiers == Keys.Control )
            {
                switch( e.KeyCode )
                {
                    case Keys.S:
                    {
                        if( focusedBoard != null )
                        {
                            StartBoardSlideshow( focusedBoard );
                        }
                        else
                        {
                            StartSlideshowOfAllBoards();
                        }
                        break;
                    }
                    case Keys.R:
                        CloseSelectedBoards();
                        break;
                    case Keys.B:
                        AddSelectedThumbnailsToBasket();
                        break;
                }
            }
            // Matches only when exactly Shift and Control are held together.
            if( e.Modifiers == ( Keys.Shift | Keys.Control ) )
            {
                switch( e.KeyCode )
                {
                    case Keys.B:
                    {
                        if( focusedBoard != null )
                        {
                            AddBoardToBasket( focusedBoard );
                        }
                        else
                        {
                            AddAllBoardsToBasket();
                        }
                        break;
                    }
                }
            }
            // Ctrl+Alt+B needs a focused board and does nothing without one. Ctrl+Alt+R refreshes
            // every board.
            if( e.Modifiers == ( Keys.Control | Keys.Alt ) )
            {
                switch( e.KeyCode )
                {
                    case Keys.B:
                    {
                        if( focusedBoard != null )
                        {
                            ReplaceBasketWithBoard( focusedBoard );
                        }
                        break;
                    }

                    case Keys.R:
                        RefreshAllBoards();
                        break;
                }
            }
            // Shift+Delete closes boards. Plain Delete is handled in OnShowroomKeyDown, where it
            // deletes the selected thumbnails instead.
            if( e.Modifiers == Keys.Shift )
            {
                switch( e.KeyCode )
                {
                    case Keys.Delete:
                    {
                        if( focusedBoard != null )
                        {
                            CloseBoard( focusedBoard );
                        }
                        else
                        {
                            CloseSelectedBoards();
                        }
                        break;
                    }
                }
            }
            // Setting the flag here lets OnShowroomKeyDown see that the commands already ran when
            // this method was called from elsewhere. The handler then skips its own call and
            // clears the flag.
            keyHandled = true;
        }

        /// <summary>
        /// Releasing any key, not only cameraControlKey, leaves camera-control mode and redraws the
        /// scene.
        /// </summary>
        public void PerformKeyUp(KeyEventArgs e)
        {
            showroom.CameraControlMode = false;
            showroom.UpdateScene();
            keyHandled = true;
        }

        private void OnShowroomKeyDown( object sender, KeyEventArgs e )
        {
            // Only the key code is compared, so camera-control mode turns on whatever modifiers
            // are held.
            if( e.KeyCode == cameraControlKey )
            {
                showroom.CameraControlMode = true;
            }

            BoardCollection boards = showroom.Boards;
            Board focusedBoard = boards.FocusedBoard;

            if( e.Modifiers == Keys.None )
            {
                switch( e.KeyCode )
                {
                    // Left and Up rotate the formation by +1; Right and Down rotate it by -1.
                    case Keys.Left:
                    case Keys.Up:
                    {
                        showroom.Boards.RotateFormation( 1 );
                        break;
                    }
                    case Keys.Right:
                    case Keys.Down:
                    {
                        showroom.Boards.RotateFormation( -1 );
                        break;
                    }
                    case Keys.Delete:
                    {
                        DeleteThumbnails( showroom.SelectedThumbnails );
                        break;
                    }
                }
            }
            if( e.Modifiers == Keys.Control )
            {
                switch( e.KeyCode )
                {
                    // Ctrl+A selects the focused board's thumbnails, or every board when none is
                    // focused.
                    case Keys.A:
                    {
                        if( focusedBoard != null )
                        {
                            focusedBoard.Thumbnails.SelectAll();
                        }
                        else
                        {
                            showroom.Boards.SelectAll();
                        }
                        break;
                    }
                    // Ctrl+D clears thumbnail selection on the focused board only, or on all
                    // boards when none is focused.
                    case Keys.D:
                    {
                        if( focusedBoard != null )
                        {
                            focusedBoard.Thumbnails.ClearSelection();
                        }
                        else
                        {
                            showroom.Boards.ClearThumbnailsSelection();
                        }
                        break;
                    }
                    case Keys.V:
                    {
                        // Pasting needs a target board, so Ctrl+V does nothing without focus.
                        if( focusedBoard != null )
                        {
                            showroom.Paste( focusedBoard );
                        }
                        break;
                    }
                    case Keys.C:
                    {
                        // The argument picks the operation: true copies the selection, false cuts
                        // it.
                        showroom.CopyOrCutSelection( true );
                        break;
                    }
                    case Keys.X:
                    {
                        showroom.CopyOrCutSelection( false );
                        break;
                    }
                    case Keys.Add:
                    case Keys.Oemplus:
                    {
                        // Clamped because TrackBar.Value throws when set outside Minimum..Maximum.
                        // For example, with Value 40, LargeChange 10 and Maximum 45, Math.Min(50,
                        // 45) gives 45.
                        tbThumbnailSize.Value = System.Math.Min( tbThumbnailSize.Value + tbThumbnailSize.LargeChange, tbThumbnailSize.Maximum );
                        break;
                    }
                    case Keys.Subtract:
                    case Keys.OemMinus:
                    {
                        // Same clamp at the bottom. For example, with Value 5, LargeChange 10 and
                        // Minimum 1, Math.Max(-5, 1) gives 1.
                        tbThumbnailSize.Value = System.Math.Max( tbThumbnailSize.Value - tbThumbnailSize.LargeChange, tbThumbnailSize.Minimum );
                        break;
                    }
                }
            }

            // There is no modifier check here, so Page Down (Next) and Page Up (Prior) work with
            // any modifiers held. Without a focused board, Page Down rotates the formation +1 like
            // Left/Up, and Page Up rotates it -1.
            switch( e.KeyCode )
            {
                case Keys.Next:
                {
                    if( focusedBoard != null )
                    {
                        focusedBoard.NextThumbnailLevel();
                    }
                    else
                    {
                        showroom.Boards.RotateFormation( 1 );
                    }
                    break;
                }
                case Keys.Prior:
                {
                    if( focusedBoard != null )
                    {
                        focusedBoard.PreviousThumbnailLevel();
                    }
                    else
                    {
                        showroom.Boards.RotateFormation( -1 );
                    }
                    break;
                }
            }

            // The scene is refreshed after every key down, including keys that matched nothing
            // above.
            showroom.UpdateScene();

            // After the local keys, the command keys run through PerformKeyDown, unless an outside
            // call already handled them. The flag is then reset for the next event.
            if( !keyHandled )
            {
                PerformKeyDown( e );
            }
            keyHandled = false;
        }

        private void OnShowroomKeyUp( object sender, KeyEventArgs e )
        {
            // As a workaround to missed keyboard messages from window, we need to send new key messages
            // similar to KeyUp events.
            if( !keyHandled )
            {
                PerformKeyUp( e );
            }
            // Cleared on every key up, so a skipped call suppresses only one event.
            keyHandled = false;
        }

        /// <summary>
        /// Layout is suspended while the settings are applied. The board state is restored before
        /// the formation and the other display settings are set.
        /// </summary>
        public void LoadShowroomEnviroment()
        {
            SuspendLayout();

            showroom.Boards.LoadBoardsState( GetConfiguration().BoardsState );
            showroom.BoardsFormation = GetConfiguration().BoardsFormationTypes;
            showroom.ShowSkyBox = GetConfiguration().ShowSkyBox;
            showroom.Boards.AnimationDuration = GetConfiguration().AnimationDuration;
            showroom.MultiSample = GetConfiguration().ShowroomMultiSampling;
            showroom.ShowImagesTitles = GetConfiguration().ShowImagesTitles;
            showroom.UseThumbnailMipMapping = GetConfiguration().UseThumbnailMipMapping;
            showroom.ThumbnailMipMappingLevel = GetConfiguration().ThumbnailMipMappingLevel;

            if( AlbumsPanel != null )
            {
                // Boards are reloaded from their saved identifiers against the albums list, and
                // only when an albums panel exists.
                string[] preloadedBoards = GetConfiguration().LoadedBoards;
                AlbumsList preloadedAlbums = AlbumsPanel.AlbumsManager.Albums;
                showroom.LoadBoards( preloadedBoards, preloadedAlbums );
            }

            // Board and view updates are requested right after the boards are loaded, before the
            // sizing and camera settings below are applied.
            RequestBoardsUpdate();
            RequestViewUpdate();

            showroom.FitBoardsWidthToScreen = GetConfiguration().FitBoardsWidthToScreen;
            showroom.MaximalBoardRatio = GetConfiguration().MaximalBoardRatio;
            showroom.CurrentCamera.SwingEnabled = GetConfiguration().CameraSwing;
            // The menu text names the action the item will take: OFF_SWING while swing is on,
            // ON_SWING while it is off.
            tsmiSwingOff.Text = GetConfiguration().CameraSwing ? OFF_SWING : ON_SWING;

            // The offsets are passed by position in the order cylinder, colosseum, horizontal
            // wheel, vertical wheel, discs, carousel. This order must match the out parameters
            // read back in SaveShowroomEnviroment.
            showroom.Boards.SetCameraOffsets( GetConfiguration().CylinderCameraPositionOffest, GetConfiguration().ColosseumCameraPositionOffest, GetConfiguration().HorizontalWheelCameraPositionOffest, GetConfiguration().VerticalWheelCameraPositionOffest, GetConfiguration().DiscsCameraPositionOffest, GetConfiguration().CarouselWheelCameraPositionOffest);
            // The stored value is assigned without clamping, so it must lie within the trackbar's
            // Minimum..Maximum.
            tbThumbnailSize.Value = GetConfiguration().ThumbnailSizeTrackbarValue;
            showroom.ShowImagePreview = GetConfiguration().ShowImagePreview;
            showroom.ImagePreviewSize = GetConfiguration().ImagePreviewSize;
            // The two menu items are always set to opposite states. The same flag picks
            // FocusTypes.Camera when true and NoCamera when false.
            menuBringBoardsToCamera.Checked = GetConfiguration().BringBoardsToCamera;
            menuTakeCameraToBoards.Checked = !GetConfiguration().BringBoardsToCamera;
            showroom.Boards.FocusType = GetConfiguration().BringBoardsToCamera ? BoardCollection.FocusTypes.Camera : BoardCollection.FocusTypes.NoCamera;

            // quickEditVisible is kept equal to the panel's visibility. Saving writes that field,
            // not the panel's Visible property.
            bool showQuickEdit = GetConfiguration().ShowQuickEdit;
            quickEditVisible = showQuickEdit;
            quickEditPanel.Visible = showQuickEdit;
            RequestQuickEditUpdate();

            // Resumes layout without forcing it, then lays out once explicitly after all the
            // changes.
            ResumeLayout();
            PerformLayout();
        }

        /// <summary>
        /// Mirrors LoadShowroomEnviroment, writing each showroom and control setting back into the
        /// configuration object.
        /// </summary>
        public void SaveShowroomEnviroment()
        {
            // The board state is cleaned before it is captured, so the saved state comes from the
            // cleaned collection.
            showroom.Boards.CleanBoardsState();
            GetConfiguration().BoardsState = showroom.Boards.SaveBoardsState();
            // These identifiers are the values LoadShowroomEnviroment later passes to
            // showroom.LoadBoards.
            GetConfiguration().LoadedBoards = showroom.GetBoardsIdentifiers();
            GetConfiguration().CameraSwing = showroom.CurrentCamera.SwingEnabled;
            GetConfiguration().BoardsFormationTypes = showroom.Boards.Formation;
            GetConfiguration().ShowSkyBox = showroom.ShowSkyBox;
            GetConfiguration().AnimationDuration = showroom.Boards.AnimationDuration;
            GetConfiguration().ShowroomMultiSampling = showroom.MultiSample;
            GetConfiguration().ShowImagesTitles = showroom.ShowImagesTitles;
            GetConfiguration().UseThumbnailMipMapping = showroom.UseThumbnailMipMapping;
            GetConfiguration().ThumbnailMipMappingLevel = showroom.ThumbnailMipMappingLevel;

            Vector3 cylinderOffest;
            Vector3 colosseumOffest;
            Vector3 horizontalWheelOffest;
            Vector3 verticalWheelOffest;
            Vector3 disksOffest;
            Vector3 carouselWheelOffest;
            // The out parameters come back in the same positional order that SetCameraOffsets
            // takes them.
            showroom.Boards.GetCameraOffsets(out cylinderOffest, out colosseumOffest, out horizontalWheelOffest, out verticalWheelOffest, out disksOffest, out carouselWheelOffest);
            GetConfiguration().CylinderCameraPositionOffest = cylinderOffest;
            GetConfiguration().ColosseumCameraPositionOffest = colosseumOffest;
            GetConfiguration().HorizontalWheelCameraPositionOffest = horizontalWheelOffest;
            GetConfiguration().VerticalWheelCameraPositionOffest = verticalWheelOffest;
            GetConfiguration().DiscsCameraPositionOffest = disksOffest;
            GetConfiguration().CarouselWheelCameraPositionOffest = carouselWheelOffest;
            GetConfiguration().ThumbnailSizeTrackbarValue = tbThumbnailSize.Value;
            // Stored as a boolean: true only for FocusTypes.Camera. On load, false is mapped back
            // to NoCamera.
            GetConfiguration().BringBoardsToCamera = showroom.Boards.FocusType == BoardCollection.FocusTypes.Camera;

            GetConfiguration().ShowImagePreview = showroom.ShowImagePreview;
            GetConfiguration().ImagePreviewSize = showroom.ImagePreviewSize;
            GetConfiguration().ShowQuickEdit = quickEditVisible;
        }

    }
}
