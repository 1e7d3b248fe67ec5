/*
 * Toolbar, context-menu and slider handlers for the showroom control, each turning a user action
 * into calls on `this.showroom` and its board collection. Most direct manipulations call
 * `StopTour` first, so manual rotation, resizing or level changes end a running tour. Formation
 * changes go through `ChangeFormationTo`, which sets the formation only when that formation's
 * layout engine reports `CanLayout`. `BoardsFormation` then brings the toolbar back in line: it
 * falls back to Cylinder, stops an empty tour and refreshes the formation button, level controls,
 * size trackbar and navigation buttons. The thumbnail-size trackbar and the thumbnails-level
 * scroll bar push their values to the focused board, or to every board, through their
 * `ValueChanged` handlers.
 */
using System;
using System.Drawing;

using Dranefen.ImageViewer;
using Dranefen.Showroom.Properties;

namespace Dranefen.Showroom
{
    public partial class ShowroomEnviroment : System.Windows.Forms.UserControl
    {

        #region Event Handlers

        #region Events / Buttons / Formation

        // Button.

        private void btnFormationType_Click(object sender, EventArgs e)
        {

            // The tour item is rebuilt on every click, just before the menu opens, so its text and
            // image match whether a tour is running at that moment.
            this.tsmiTour.Text = !this.IsTouring ? global::a.j("UwB0AGEAcgB0ACAAVABvAHUAcgAhAA==") : global::a.j("UwB0AG8AcAAgAFQAbwB1AHIA");

            this.tsmiTour.Image = this.IsTouring ? Resources.TourStop : Resources.TourPlay;

            // Touring is offered only when at least one board exists.
            this.tsmiTour.Enabled = this.showroom.Boards.Count > 0;

            Dranefen.GUI.General.OpenControlContextMenu(this.btnFormationType, this.cmsFormationsTypes);

        }

        private void btnConfigureView_Click(object sender, EventArgs e)
        {

            Dranefen.GUI.General.OpenControlContextMenu(this.btnConfigureView, this.cmsCameraSwing);

        }

        private void btnRotateClockwise_Click(object sender, EventArgs e)
        {

            // Manual rotation ends any tour first. Then 1 steps the formation one way, and the
            // counter-clockwise handler passes -1 for the other.
            this.StopTour();

            this.showroom.Boards.RotateFormation(1);

        }

        private void btnRotateCounterClockwise_Click(object sender, EventArgs e)
        {

            this.StopTour();

            this.showroom.Boards.RotateFormation(-1);

        }

        #endregion

        #region Events / Zoom Wizard

        private void btnFullScreen_Click(object sender, EventArgs e)
        {

            // Each click toggles full screen; contentPanel is the control that is taken full
            // screen.
            if (this.showroom.IsFullScreen) {
                this.showroom.ExitFullScreen();
            } else {
                this.showroom.EnterFullScreen(this.contentPanel);
            }

        }

        private void vsbThumbnailsLevel_LostFocus(object sender, EventArgs e)
        {

            this.StopTour();

            // Setting `Value` to a different number raises `ValueChanged`, so leaving the scroll
            // bar also pushes the minimum level to the board.
            this.vsbThumbnailsLevel.Value = this.vsbThumbnailsLevel.Minimum;

        }

        private void vsbThumbnailsLevel_GotFocus(object sender, EventArgs e)
        {

            this.StopTour();

            // Gaining focus raises `ValueChanged` with the maximum level, so the board is driven
            // to its highest thumbnails level.
            this.vsbThumbnailsLevel.Value = this.vsbThumbnailsLevel.Maximum;

        }

        private void vsbThumbnailsLevel_ValueChanged(object sender, EventArgs e)
        {

            // Gets the focused board or, if only one exists, gets it.
            Board board = this.showroom.Boards.FocusedBoard;

            // With exactly one board, that board is used even when nothing is focused, and it
            // takes precedence over `FocusedBoard`.
            if (this.showroom.Boards.Count == 1) {
                board = this.showroom.Boards[0];
            }

            // With no board there is nothing to update. When the board already has this level, the
            // call is skipped, so the focus handlers' resets do not reapply an unchanged level.
            if (board == null || (board.ThumbnailsLevel == this.vsbThumbnailsLevel.Value)) {
                return;
            }

            board.SetThumbnailsLevel(this.vsbThumbnailsLevel.Value, true);

        }

        private void vsbThumbnailsLevel_MouseEnter(object sender, EventArgs e)
        {

            // Hovering gives the scroll bar focus, which runs the `GotFocus` handler and moves it
            // to `Maximum`.
            this.vsbThumbnailsLevel.Focus();

        }

        #endregion

        #region Events / Control

        private void tbThumbnailSize_Scroll(object sender, EventArgs e)
        {

            this.StopTour();

            // Each scroll event steps the size back by one LargeChange, down to Minimum. For
            // example, with value 30 and LargeChange 10 the result is 20; from 15 it is 10.
            this.tbThumbnailSize.Value = Math.Max(this.tbThumbnailSize.Value - this.tbThumbnailSize.LargeChange, this.tbThumbnailSize.Minimum);

        }

        /// <summary>
        /// Clicking steps up and scrolling steps down. Any change in `Value` then flows into
        /// `tbThumbnailSize_ValueChanged`, which resizes the thumbnails.
        /// </summary>
        private void tbThumbnailSize_MouseClick(object sender, EventArgs e)
        {

            this.StopTour();

            // A click steps the size forward by one LargeChange, up to Maximum.
            this.tbThumbnailSize.Value = Math.Min(this.tbThumbnailSize.Value + this.tbThumbnailSize.LargeChange, this.tbThumbnailSize.Maximum);

        }

        private void tsmiResetView_Click(object sender, EventArgs e)
        {

            this.showroom.ResetView();

        }

        #endregion

        #region Events / Thumbnails

        /// <summary>
        /// Each formation menu item goes through `ChangeFormationTo`. If the chosen layout engine
        /// cannot lay out the boards, the click leaves the formation as it was.
        /// </summary>
        private void tsmiCylinder_Click(object sender, EventArgs e)
        {

            this.ChangeFormationTo(BoardCollection.FormationTypes.Cylinder);

        }

        private void tsmiColosseum_Click(object sender, EventArgs e)
        {

            this.ChangeFormationTo(BoardCollection.FormationTypes.Colosseum);

        }

        private void tsmiHorizontalWheel_Click(object sender, EventArgs e)
        {

            this.ChangeFormationTo(BoardCollection.FormationTypes.HorizontalWheel);

        }

        private void tsmiVerticalWheel_Click(object sender, EventArgs e)
        {

            this.ChangeFormationTo(BoardCollection.FormationTypes.VerticalWheel);

        }

        private void tsmiDiscs_Click(object sender, EventArgs e)
        {

            this.ChangeFormationTo(BoardCollection.FormationTypes.Discs);

        }

        private void tsmiCarousel_Click(object sender, EventArgs e)
        {

            this.ChangeFormationTo(BoardCollection.FormationTypes.Carousel);

        }

        private void btnCameraSwingMode_Click(object sender, EventArgs e)
        {

            // Turn ON/OFF Camera Swing.
            this.showroom.ToggleCameraSwing();

            // The field is read back from the showroom after the toggle, so it mirrors the real
            // state rather than assuming the toggle succeeded.
            this.swing = this.showroom.IsSwinging;

            // While swinging, the item shows `OFF_SWING`; otherwise it shows `ON_SWING`.
            this.tsmiSwingOff.Text = this.swing ? this.OFF_SWING : this.ON_SWING;

        }

        #endregion

        #region Events / Camera Swing Speed

        private void tsmiSwingIncrease_Click(object sender, EventArgs e)
        {

            this.StopTour();

            // The increase item passes true and the decrease item passes false. Both end any tour
            // first.
            this.showroom.Boards.ResetFormationCameraOffset(true);

        }

        private void tsmiSwingDecrease_Click(object sender, EventArgs e)
        {

            this.StopTour();

            this.showroom.Boards.ResetFormationCameraOffset(false);

        }

        private void tsmiTourPlay_Click(object sender, EventArgs e)
        {

            this.StartTour();

        }

        private void tsmiTourStop_Click(object sender, EventArgs e)
        {

            this.StopTour();

        }

        private void tsmiCleanUp_Click(object sender, EventArgs e)
        {

            this.Compact();

        }

        private void tsmiGrid_Click(object sender, EventArgs e)
        {

            this.Grid();

        }

        #endregion

        #region Events / Zoom Wizard

        private void tsmiResetFocusedBoard_Click(object sender, EventArgs e)
        {

            // `FocusedBoard` is passed as it is, so `ResetSelectedBoard` receives whatever the
            // collection reports, including when no board is focused.
            Board focusedBoard = this.showroom.Boards.FocusedBoard;

            this.ResetSelectedBoard(focusedBoard);

        }

        private void tsmiRotateLeft_Click(object sender, EventArgs e)
        {

            // The four quick-edit items differ only in the `QuickEditActions` value they send,
            // each with null as the first argument.
            this.SelectedBoardImageQuickEditAction(null, QuickEditActions.RotateCounterclockwise);

        }

        private void tsmiRotateRight_Click(object sender, EventArgs e)
        {

            this.SelectedBoardImageQuickEditAction(null, QuickEditActions.RotateClockwise);

        }

        private void tsmiMirrorVertical_Click(object sender, EventArgs e)
        {

            this.SelectedBoardImageQuickEditAction(null, QuickEditActions.FlipVertically);

        }

        private void tsmiMirrorHorizontal_Click(object sender, EventArgs e)
        {

            this.SelectedBoardImageQuickEditAction(null, QuickEditActions.FlipHorizontally);

        }

        #endregion

        #endregion

        #region Private Methods

        private void RefreshControls()
        {

            // Board-dependent items are updated before command button visibility is recalculated.
            this.UpdateBoardsDependentItem();

            this.CommandButtonVisibility();

        }

        #region Methods / Boards Formation

        /// <summary>
        /// Re-syncs the toolbar with the board collection after its formation or contents change.
        /// </summary>
        private void BoardsFormation()
        {

            // An invalid current formation is replaced by Cylinder. If the Cylinder engine cannot
            // lay out either, `ChangeFormationTo` leaves the formation unchanged.
            if (ValidateBoardFormation(this.showroom.Boards.Formation) == false) {
                this.ChangeFormationTo(BoardCollection.FormationTypes.Cylinder);
            }

            // A tour with no boards left is stopped here, which matches the tour item being
            // disabled when the count is zero.
            if (this.showroom.Boards.Count == 0 && this.IsTouring) {
                this.StopTour();
            }

            // The formation button is refreshed only after any fallback above, so it shows the
            // formation actually in effect.
            this.ViewFormationButton();

            this.UpdateThumbnailsLevelControls();

            this.CommandButtonVisibility();

            this.UpdateThumbnailSizeTrackBar();

            this.UpdateNavigationButtons();

            this.idleCommand.Touch();

        }

        /// <summary>
        /// Returns true only when the layout engine belonging to the given formation reports
        /// `CanLayout`. Any value outside the six handled formations returns false.
        /// </summary>
        private bool ValidateBoardFormation(BoardCollection.FormationTypes formation)
        {

            switch (formation) {            
            
                case BoardCollection.FormationTypes.Cylinder:

                    if (!this.showroom.Boards.CylinderLayoutEngine.CanLayout) {
                        return false;
                    }

                    return true; 

                case BoardCollection.FormationTypes.Colosseum:

                    if (!this.showroom.Boards.ColosseumLayoutEngine.CanLayout) {
                        return false;
                    }

                    return true; 

                case BoardCollection.FormationTypes.HorizontalWheel:

                    if (!this.showroom.Boards.HorizontalWheelLayoutEngine.CanLayout) {
                        return false;
                    }

                    return true; 

                case BoardCollection.FormationTypes.VerticalWheel:

                    if (!this.showroom.Boards.VerticalWheelLayoutEngine.CanLayout) {
                        return false;
                    }

                    return true; 

                case BoardCollection.FormationTypes.Discs:

                    if (!this.showroom.Boards.DiscsLayoutEngine.CanLayout) {
                        return false;
                    }

                    return true;

                case BoardCollection.FormationTypes.Carousel:

                    if (!this.showroom.Boards.CarouselLayoutEngine.CanLayout) {
                        return false;

                    }

                    return true;
            }

            return false;
                        
        }

        /// <summary>
        /// Sets `Boards.Formation` to the requested type only when that type's layout engine can
        /// lay out. Otherwise it returns silently, and unhandled values do nothing.
        /// </summary>
        private void ChangeFormationTo(BoardCollection.FormationTypes formation)
        {

            switch (formation) {

                case BoardCollection.FormationTypes.Cylinder:

                    if (this.showroom.Boards.CylinderLayoutEngine.CanLayout) {
                        this.showroom.Boards.Formation = BoardCollection.FormationTypes.Cylinder;
                    }

                    break;

                case BoardCollection.FormationTypes.Colosseum:

                    if (this.showroom.Boards.ColosseumLayoutEngine.CanLayout) {
                        this.showroom.Boards.Formation = BoardCollection.FormationTypes.Colosseum;
                    }

                    break;

                case BoardCollection.FormationTypes.HorizontalWheel:

                    if (this.showroom.Boards.HorizontalWheelLayoutEngine.CanLayout) {
                        this.showroom.Boards.Formation = BoardCollection.FormationTypes.HorizontalWheel;
                    }

                    break;

                case BoardCollection.FormationTypes.VerticalWheel:

                    if (this.showroom.Boards.VerticalWheelLayoutEngine.CanLayout) {
                        this.showroom.Boards.Formation = BoardCollection.FormationTypes.VerticalWheel;
                    }

                    break;

                case BoardCollection.FormationTypes.Discs:

                    if (this.showroom.Boards.DiscsLayoutEngine.CanLayout) {
                        this.showroom.Boards.Formation = BoardCollection.FormationTypes.Discs;
                    }

                    break;

                case BoardCollection.FormationTypes.Carousel:

                    if (this.showroom.Boards.CarouselLayoutEngine.CanLayout) {
                        this.showroom.Boards.Formation = BoardCollection.FormationTypes.Carousel;
                    }

                    break;
            }

        }

        /// <summary>
        /// Maps the current formation to the formation button's caption and bitmap.
        /// </summary>
        private void ViewFormationButton()
        {

            string text = string.Empty;
            Bitmap image = null;

            switch (this.showroom.Boards.Formation) {

                case BoardCollection.FormationTypes.Cylinder:

                    // Most formations show their enum name, for example "Cylinder" or "Carousel".
                    text = BoardCollection.FormationTypes.Cylinder.ToString();
                    image = Resources.FormationCylinder;

                    break;

                case BoardCollection.FormationTypes.Colosseum:

                    text = BoardCollection.FormationTypes.Colosseum.ToString();
                    image = Resources.FormationColosseum;

                    break;

                case BoardCollection.FormationTypes.HorizontalWheel:

                    // The two wheel formations take their caption from `a.j` instead of the enum
                    // name.
                    text = global::a.j("SABvAHIAaQB6AG8AbgB0AGEAbAAgAFcAaABlAGUAbAA=");
                    image = Resources.FormationHorizontalWheel;

                    break;

                case BoardCollection.FormationTypes.VerticalWheel:

                    text = global::a.j("VgBlAHIAdABpAGMAYQBsACAAVwBoAGUAZQBsAA==");
                    image = Resources.FormationVerticalWheel;

                    break;

                case BoardCollection.FormationTypes.Discs:

                    text = BoardCollection.FormationTypes.Discs.ToString();
                    image = Resources.FormationDiscs;

                    break;

                case BoardCollection.FormationTypes.Carousel:

                    text = BoardCollection.FormationTypes.Carousel.ToString();
                    image = Resources.FormationCarousel;

                    break;
            }

            // For a formation outside the six cases, the button ends up with empty text and no
            // image.
            this.btnFormationType.Text = text;
            this.btnFormationType.Image = image;

        }

        #endregion

        #region Methods / Thumbnail Size

        /// <summary>
        /// Turns the trackbar value into thumbnail dimensions. It applies them to the focused board
        /// when there is one, otherwise to every board.
        /// </summary>
        private void tbThumbnailSize_ValueChanged(object sender, EventArgs e)
        {
            // While this flag is set, size changes leave the thumbnails as they are.
            if (this.updatingSizeTrackBar) {

                // Exiting here applies nothing, so the boards keep their current thumbnail sizes.
                return;

            }

            float value = this.tbThumbnailSize.Value;

            // Height and width both get this fraction, and depth is scaled from it. For example,
            // value 50 with thumbnailSizeScale 100 gives 0.5 for both, and depth is 0.5 *
            // MAX_DISPLAY_DEPTH.
            float fraction = value / this.thumbnailSizeScale;

            float displayThumbnailsDepths = fraction * this.MAX_DISPLAY_DEPTH;

            // First, adjust thumbnails scale for this board.
            if (this.showroom.Boards.Focused) {
                Board focusedBoard = this.showroom.Boards.FocusedBoard;

                // Height and width always get the same fraction, so thumbnails keep their
                // proportions while their size changes.
                focusedBoard.ThumbnailHeight = fraction;
                focusedBoard.ThumbnailWidth = fraction;
                focusedBoard.ThumbnailDepth = displayThumbnailsDepths;

                // The configuration decides between an animated and an immediate reposition after
                // the size change.
                if (this.GetConfiguration().AnimateThumbnailsSizeChange) {

                    focusedBoard.Thumbnails.Reposition();

                } else {

                    focusedBoard.Thumbnails.RepositionWithoutAnimation();

                }

                // Returning here means a focused board is resized alone and the other boards keep
                // their sizes.
                return;
            }

            // Then, adjust remaining boards thumbnails scales.
            foreach (Board board in this.showroom.Boards) {
                // This loop is reached only when no board is focused. It gives every board the
                // same values, and with no boards nothing changes.
                board.ThumbnailHeight = fraction;
                board.ThumbnailWidth = fraction;
                board.ThumbnailDepth = displayThumbnailsDepths;

                // The configuration is fetched again for each board, so each board is repositioned
                // using the setting read at its turn.
                if (this.GetConfiguration().AnimateThumbnailsSizeChange) {

                    board.Thumbnails.Reposition();

                } else {

                    board.Thumbnails.RepositionWithoutAnimation();

                }
            }

        }

        #endregion

        #endregion
    }
}
