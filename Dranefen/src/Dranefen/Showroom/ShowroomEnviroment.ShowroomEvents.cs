using System;
using System.Windows.Forms;
using Dranefen.GUI.Design;
using Dranefen.GUI;
using System.Drawing;
using System.Drawing.Drawing2D;

using Dranefen.Showroom.Albums;
using Dranefen.Showroom.Properties;

using Dranefen.General;
using System.IO;
using Dranefen.GUI.Components;
using Dranefen.Drawing;

namespace Dranefen.Showroom
{	
	/// <summary>
	/// Envirment which handles adding boards & displaying them.
	/// </summary>
	public partial class ShowroomEnviroment : UserControl
	{
		
		#region Setup
		private void showroom_AppSettingChanged(object sender, EventArgs e)
		{
			this.showroom.FitBoardsWidthToScreen = GetConfiguration().FitBoardsWidthToScreen;
			this.showroom.MaximalBoardRatio = GetConfiguration().MaximalBoardRatio;
			// The aspect ratio is refitted right after both inputs it depends on are assigned, so
			// it never uses a stale width flag or ratio.
			this.showroom.FitBoardsAspectRatio();
			this.showroom.ShowImagePreview = GetConfiguration().ShowImagePreview;
			this.showroom.ImagePreviewSize = GetConfiguration().ImagePreviewSize;
			this.showroom.ShowSkyBox = GetConfiguration().ShowSkyBox;
			this.showroom.Boards.AnimationDuration = GetConfiguration().AnimationDuration;
			this.showroom.MultiSample = GetConfiguration().ShowroomMultiSampling;
			this.showroom.ShowImagesTitles = GetConfiguration().ShowImagesTitles;
			this.showroom.UseThumbnailMipMapping = GetConfiguration().UseThumbnailMipMapping;
			this.showroom.ThumbnailMipMappingLevel = GetConfiguration().ThumbnailMipMappingLevel;
		}

		private void showroom_StateChanged(object sender, EventArgs e)
		{
			RequestSelectionUpdate();
		}
		#endregion
		
		#region Dynamic menus
		private void showroom_BoardAdded(object sender, BoardEventArgs e)
		{
			RequestMenusUpdate();
		}

		private void showroom_BoardRemoved(object sender, BoardEventArgs e)
		{
			RequestMenusUpdate();
		}

		private void showroom_FocusChanged(object sender, System.EventArgs e)
		{
			RequestMenusUpdate();
		}

		private void showroom_FullScreenModeChanged(object sender, System.EventArgs e)
		{
			if (showroom.IsFullScreen)
			{
				this.btnFullScreen.Image = Resources.FullScreenExit;
			}
			else
			{
				this.btnFullScreen.Image = Resources.FullScreenEnter;
			}
			toolTip.SetToolTipText(btnFullScreen,
			                         showroom.IsFullScreen ?
			                         	Resources.EnterFullScreenMode : Resources.ExitFullScreenMode);
		}
		
		
		/// <summary>
		/// Event method which updates the images menu-s list.
		/// </summary>
		private void showroom_ShowMenuAvailability(object sender, BoardEventArgs e)
		{
			// All three menu refreshes run before the enable flags below, which depend only on
			// whether a board is present.
			BoardsFormation();
			RequestImagesMenuUpdate();
			RequestStateUpdate();

			// update popup menu
			InvokeManager.SetEnabled(boardPopupControl, e.Board != null);
			
			// activate board toggle btn
			InvokeManager.SetEnabled(boardToggleButton, e.Board != null);
		}
		
		#endregion
		
		#region Progress bar

		private void graphics_StartProcess(object sender, System.EventArgs e)
		{
			// Resetting to 0 makes the memory overlay appear, because it is only drawn while memoryProgress
			// differs from 100.
			memoryProgress = 0;
		}

		private void graphics_MemoryUsageChanged(object sender, ProgressEventArgs e)
		{
			// Progress arrives as a fraction from 0 to 1 and is stored as a whole percent. For
			// example, 0.437 becomes 43, truncated rather than rounded.
			memoryProgress = (Int32)(e.Progress * 100.0f);
		}
		
		private void graphics_MemoryUsageFinished(object sender, System.EventArgs e)
		{
			memoryProgress = 100;
		}
		
		private void gcTimer_ProgressChanged(object sender, ProgressEventArgs e)
		{
			gcProgress = (Int32)(e.Progress * 100.0f);
		}
		
		private void gcTimer_Visible(object sender, System.EventArgs e)
		{
			InvokeManager.SetVisible(this.gcProgressControl, true);
		}

		private void gcTimer_InVisible(object sender, System.EventArgs e)
		{
			InvokeManager.SetVisible(this.gcProgressControl, false);
			// Setting the value to 100 is what hides the caption drawn in showroom_Paint, not just
			// the visibility of gcProgressControl.
			gcProgress = 100;
		}
		#endregion
		
		#region Drawing
		private void showroom_Paint(object sender, PaintEventArgs e)
		{
			// The hint text is drawn with grid-fit hinting. The progress caption switches to
			// anti-aliasing further down.
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			
			// if there are no boards draw information text
			// and if there are any boards -> then we need to hide this ugly text
			if ((showroom != null) &&
			    (showroom.Boards != null) &&
			    (showroom.Boards.Count == 0))
			{
				// prepare boards text	
				Rectangle showroomSize =
					new Rectangle(0,
					              0,
					              this.showroom.Width,
					              showroom.Height);
				
				// center text in middle
				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;
				
				// put the text there
				e.Graphics.DrawString(
					Resources.AddBoardsText,
					this.Font, Brushes.DimGray, showroomSize, format);
				format.Dispose();
			}

			// The tour badge is drawn flush with the top-right corner, offset left by its own
			// width.
			if (tourBlink && IsTouring)
			{
				e.Graphics.DrawImageUnscaled(
					Resources.TourBadge,
					new Point(this.showroom.Width - Resources.TourBadge.Width, 0));
			}
			
			Point memTextStart = new Point(10, 10);
			// A value of 100 means idle, so the caption is hidden. Any other value, including 0
			// right after a reset, shows it.
			if (gcProgress != 100)
			{
				using (SolidBrush brush = new SolidBrush(this.showroom.ForeColor))
					e.Graphics.DrawString(
						String.Format(Resources.GCCaptionStatement, this.gcProgress),
						this.Font,
						brush,
						memTextStart);
				// The 20-pixel step moves any later line below this caption so the two do not
				// overlap.
				memTextStart.Y += 20;
			}

			if (memoryProgress != 100)
			{
				e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

				Size progressSize = Resources.ProgressBackground.Size;
				
				// The overlay is anchored to the bottom-right corner of the showroom, using the
				// image size itself as the offset.
				Point progressAligment = new Point(showroom.Width - progressSize.Width, showroom.Height - progressSize.Height);
				
				Rectangle progressBounds = new Rectangle(progressAligment, progressSize);
				
				e.Graphics.DrawImageUnscaled(Resources.ProgressBackground, progressBounds);
				// Shrinking by 12 pixels on each side keeps the pie and caption inside the frame
				// of the background image.
				progressBounds.Inflate(-12, -12);
				
				// The sweep starts at 12 o'clock (-90 degrees) and grows clockwise with memoryProgress. For
				// example, memoryProgress = 25 gives 360 * 25 / 100f = 90 degrees, a quarter pie. The division
				// is done in float so values below 100 do not truncate to zero.
				e.Graphics.FillPie(Brushes.LightGray, progressBounds, -90, 360 * memoryProgress / 100f);
				
				e.Graphics.DrawString(
					String.Format(Resources.MemUsageAllocCaptionStatement, memoryProgress),
					progressFont,
					Brushes.DimGray, progressBounds, progressFormat);
			}
		}
		
		#endregion
		
		#region Showitng any images in boards.
		private void showroom_Boards_FocusedChanged(object sender, BoardEventArgs e)
		{
			BoardsFormation();
		}

		private void showroom_Boards_BoardAdded(object sender, BoardEventArgs e)
		{
			BoardsFormation();
		}
		
		private void showroom_Boards_BoardRemoved(object sender, BoardEventArgs e)
		{
			BoardsFormation();

			idleCommand.Touch();
		}

		/// <summary>
		/// Saved boards are identified either by an album index or by a folder path. A numeric
		/// identifier is checked against the current album count, and anything else is treated as a
		/// path. Setting Remove drops a board whose album or folder no longer exists.
		/// </summary>
		private void showroom_Boards_ValidateBoardState(object sender, BoardStateEventArgs e)
		{
			Int32 albumIndex = -1;

			// identifiers are either album indexes or folder paths
			if (Int32.TryParse(e.Identifier, out albumIndex))
			{
				// Only indexes at or past the end are caught here. A negative number still parses,
				// and it is left in place.
				if (albumIndex >= this.AlbumsPanel.AlbumsManager.Albums.Count)
				{
					e.Remove = true;
				}
			}
			else if (!Directory.Exists(e.Identifier))
			{
				e.Remove = true;
			}
		}
		
		#endregion
		
		#region Arrow ups & downs; on page navigation etc.
		
		private void showroom_Boards_RequestUnfocusWindow(object sender, BoardEventArgs e)
		{
			// unfocus only when the focused board is the same as the one that requested it
			if (this.showroom.Boards.Focused && this.showroom.Boards.FocusedBoard.Equals(e.Board))
			{
				this.showroom.Boards.UnFocus();
			}
			else
			{
				this.showroom.Boards.Focus(e.Board);
			}
		}

		private void showroom_LoadingThumbnail(object sender, ThumbnailEventArgs e)
		{
			RequestThumbnailUpdate(e.Thumbnail);
		}
		
		private void showroom_Boards_StartTouring(object sender, EventArgs e)
		{
			// A tour already running starts again from the focused board.
			this.StartTour();
			idleCommand.Touch();
		}

		private void showroom_Boards_StopTouring(object sender, EventArgs e)
		{
			this.StopTour();
			RequestTourUpdate();
			idleCommand.Touch();
		}

		private void showroom_ItemClicked(object sender, ItemEventArgs e)
		{
			this.StopTour();
		}
		
		#endregion

		#region Mouse Move
		private void showroom_ItemEntered(object sender, ItemEventArgs e)
		{
			// update middle status bar info
			if (e.Item is Thumbnail)
			{
				// The type was checked just above, so this cast never yields null.
				Thumbnail item = e.Item as Thumbnail;
				
				if (this.ApplicationPanel != null)
				{
					// update those statistics
					ApplicationPanel.Host.UpdateExtraDetails(item.Info.FullName);
				}
			}
		}

		#endregion

		#region Menus setup
		
		/// <summary>
		/// When context menu is displayed the popup item is the one that is populate to gather
		/// selected thumbnails showed in it.
		/// </summary>
		void showroom_ThumbnailContextItemSelecting(ShowroomBase sender, ContextItemEventArgs e)
		{
			// This assumes the context item is a Thumbnail. Any other item would make
			// selectedThumbnail null and fail on the next line.
			Thumbnail selectedThumbnail = e.Item as Thumbnail;
			
			// show title 
			thumbnailMenuHeader.Text = TruncateTitle(selectedThumbnail.Info.Name);
			// show full path in tooltip
			thumbnailMenuHeader.ToolTipText = selectedThumbnail.Info.FullName;
		}
		
		/// <summary>
		/// When context menu is displayed the popup item is the one that is populate to gather
		/// "Boards items" which includes per each Board this relevant settings (Visibility, Position, Styles..).
		/// </summary>
		void showroom_BoardContextItemSelecting(ShowroomBase sender, ContextItemEventArgs e)
		{
			// This assumes the context item is a Board, because selectedBoard is dereferenced
			// without a null check.
			Board selectedBoard = e.Item as Board;
			
			// The tooltip starts as the title and gets the subtitle appended on a new line only
			// when there is one.
			boardMenuHeader.Text = boardMenuHeader.ToolTipText =
				TruncateTitle(selectedBoard.Title);

			if (!String.IsNullOrEmpty(selectedBoard.Subtitle))
			{
				boardMenuHeader.ToolTipText = boardMenuHeader.ToolTipText + "\r\n" + TruncateTitle(selectedBoard.Subtitle);
			}
			
			// The label reflects the toggle: zoom out if this board already has focus, zoom in
			// otherwise.
			boardMenuFocus.Text = showroom.Boards.FocusedBoard == selectedBoard ?
				Resources.Zoom_Out : Resources.Zoom_In;
            boardMenuAddAlbum.Text = TruncateTitle(String.Format(Resources.Add_Album_to__0_, selectedBoard.Title));
			
			
			boardMenuRotateSelected.Enabled = boardMenuClearSelection.Enabled = 
				selectedBoard.Thumbnails.ContainsSelectedThumbnails();

            boardMenuCloseSelected.Enabled = (showroom.SelectedBoards.Count > 0);
            // This is enabled only when at least two boards exist.
            boardMenuRemoveOthers.Enabled = (showroom.Boards.Count > 1);

			// These items are shown when either check on the board passes. The pair below needs
			// the first check alone.
			boardMenuPropertiesSeparator.Visible = boardMenuProperties.Visible =
				showroom.IsFolderBoard(selectedBoard) || showroom.IsAlbumBoard(selectedBoard);
			
			boardMenuOpenFolder.Visible = boardMenuPhotoManager.Visible =
				showroom.IsFolderBoard(selectedBoard);
		}

		void showroom_GeneralContextItemSelecting(ShowroomBase sender, ContextItemEventArgs e)
		{
			menuCloseSelectedBoards.Enabled = (showroom.SelectedBoards.Count > 0);
		}

		private void btnTouring_Click(object sender, System.EventArgs e)
		{
			ToggleTour();
		}
		
		#endregion

		#region ToolTips
		private void ShowTooltipOverlay()
		{
			tooltipOverlayVisible = true;
		}

		private void HideTooltipOverlay()
		{
			tooltipOverlayVisible = false;
		}
		#endregion
	}
}
