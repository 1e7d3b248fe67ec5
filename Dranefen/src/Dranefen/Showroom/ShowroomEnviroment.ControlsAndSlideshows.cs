/*
 * Keeps the showroom's menu items, buttons, scroll bar, track bar and status label in step with
 * the shared showroom state: its boards, the focused board, the selection, texture loading and
 * texture memory. Each Update method reads that state and sets Enabled, Value or Text, so it can
 * be called again after any change. The slideshow overloads all end in StartBoardsSlideshow. It
 * gathers the thumbnails of the given boards and passes their file names, with the engine type
 * from GetConfiguration(), to StartSlideshow.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SlimDX;
using SlimDX.Direct3D9;
using Dranefen;
using Dranefen.GUI;
using Dranefen.Showroom;
using Dranefen.Slideshow;

namespace Dranefen.Showroom {
	/// <summary>
	/// Provides controls for managing the showroom environment.
	/// </summary>
	public partial class ShowroomEnviroment : UserControl {

		#region Methods (15) 

		/// <summary>
		/// Each formation item is enabled only when ValidateBoardFormation accepts its formation
		/// type for the current boards.
		/// </summary>
		private void UpdateFormationItems() {
			tsmiHorizontalWheel.Enabled = ValidateBoardFormation(BoardCollection.FormationTypes.HorizontalWheel);			
			tsmiVerticalWheel.Enabled = ValidateBoardFormation(BoardCollection.FormationTypes.VerticalWheel);			
			tsmiColosseum.Enabled = ValidateBoardFormation(BoardCollection.FormationTypes.Colosseum);
			tsmiDiscs.Enabled = ValidateBoardFormation(BoardCollection.FormationTypes.Discs);
			tsmiCarousel.Enabled = ValidateBoardFormation(BoardCollection.FormationTypes.Colosseum);
			tsmiCylinder.Enabled = ValidateBoardFormation(BoardCollection.FormationTypes.Cylinder);
		}

		private void UpdateBoardsDependentItem() {
			// The tour button needs at least one board.
			btnTouring.Enabled = showroom.Boards.Count > 0;
		}

		/// <summary>
		/// Reads focus, board count and layout circularity afresh on every call, so it must run
		/// after any of them changes.
		/// </summary>
		private void UpdateNavigationButtons() {
			btnUnfocus.Enabled = showroom.Boards.Focused;
			if (showroom.Boards.Focused) {
				bool canGoPrevious = true;
				bool canGoNext = true;
				// On a non-circular layout the ends stop navigation: with five boards, index 0
				// disables the counterclockwise button and index 4 disables the clockwise one.
				if (!showroom.Boards.CurrentLayoutEngine.Circular) {
					Board focusedBoard = showroom.Boards.FocusedBoard;
					int index = showroom.Boards.IndexOf(focusedBoard);
					if (index == 0) {
						canGoPrevious = false;
					} else if (index == showroom.Boards.Count - 1) {
						canGoNext = false;
					}
				}
				btnRotateCounterClockwise.Enabled = canGoPrevious;
				btnRotateClockwise.Enabled = canGoNext;
			} else if (showroom.Boards.Count > 2) {
				btnRotateClockwise.Enabled = btnRotateCounterClockwise.Enabled = showroom.Boards.CurrentLayoutEngine.Circular;
			} else {
				btnRotateCounterClockwise.Enabled = btnRotateClockwise.Enabled = false;
			}
		}

		private void UpdateThumbnailsLevelControls() {
			// A lone board is used even when nothing is focused, so a single-board showroom still
			// gets thumbnail level controls.
			Board board = showroom.Boards.FocusedBoard;
			if (showroom.Boards.Count == 1) {
				board = showroom.Boards[0];
			}
			if (board != null && board.MaxThumbnailsLevel > 0) {
				vsbThumbnailsLevel.Enabled = true;
				int maxThumbnailsLevel = board.MaxThumbnailsLevel;
				// A scroll bar's highest reachable value is Maximum - LargeChange + 1, so
				// LargeChange - 1 is added: with MaxThumbnailsLevel 3 and LargeChange 10, Maximum
				// becomes 12 and the bar stops at 3.
				vsbThumbnailsLevel.Maximum = maxThumbnailsLevel + vsbThumbnailsLevel.LargeChange - 1;
				vsbThumbnailsLevel.Value = board.ThumbnailsLevel;
				thumbnailsLevelButton1.Enabled = thumbnailsLevelButton2.Enabled = true;
				// Returning here keeps the disabling line below for a missing board or a zero
				// level.
				return;
			}
			vsbThumbnailsLevel.Enabled = thumbnailsLevelButton1.Enabled = thumbnailsLevelButton2.Enabled = false;
		}

		private void UpdateThumbnailSizeTrackBar() {
			// Without a focused board the track bar keeps its value; with width 200 and scale 0.5
			// it becomes 100.
			if (showroom.Boards.Focused) {
				this.BeginSizeTrackBarUpdate();
				Board focusedBoard = showroom.Boards.FocusedBoard;
				// The width is scaled by thumbnailSizeScale and truncated toward zero by the cast.
				this.tbThumbnailSize.Value = (int)(focusedBoard.ThumbnailWidth * this.thumbnailSizeScale);
				this.EndSizeTrackBarUpdate();
			}
		}

		private void UpdateStateDependentItems() {
			// Both refresh commands stay disabled while textures are still loading.
			menuRefreshFocusedBoard.Enabled = boardMenuRefresh.Enabled = !showroom.IsLoadingTextures();
		}

		private void CommandButtonVisibility() {
			// The chained assignments give all eight tour and view items one condition: at least
			// one board.
			bool enabled = (tsmiResetView.Enabled = (tsmiTourPlay.Enabled = showroom.Boards.Count > 0));
			tsmiTourStop.Enabled = (tsmiSwingIncrease.Enabled = enabled);
			tsmiSwingDecrease.Enabled = (tsmiGrid.Enabled = (tsmiCleanUp.Enabled = enabled));
		}

		private void UpdateSelectionCommands() {
			// Only selected thumbnails count here; selecting only boards leaves these commands
			// disabled.
			bool enabled = (btnQuickEdit.Enabled = showroom.SelectedThumbnails.Count > 0);
			tsmiRotateLeft.Enabled = enabled;
			tsmiRotateRight.Enabled = (tsmiMirrorVertical.Enabled = enabled);
			tsmiMirrorHorizontal.Enabled = enabled;
			tsmiResetFocusedBoard.Enabled = (btnRotateLeft.Enabled = (btnRotateRight.Enabled = enabled));
		}

		private void UpdateStatusText() {
			string status;
			if (showroom.Boards.Count > 0) {
				string format = global::a.j("ewAwAH0AIABiAG8AYQByAGQAKABzACkAIABsAG8AYQBkAGUAZAAgAHcAaQB0AGgAIAB7ADEAfQAgAGkAbQBhAGcAZQBzAA==");
				int boardsCount = showroom.Boards.Count;
				status = string.Format(format, boardsCount, showroom.Boards.GetTotalThumbnailsCount());
			} else {
				status = string.Format(global::a.j("UgBlAGEAZAB5AC4A"));
			}
			int availableMemory = showroom.Device.AvailableTextureMemory;
			// A warning is appended when available texture memory falls below TextureMemoryWarningLimit.
			if (availableMemory < showroom.TextureMemoryWarningLimit) {
				status += global::a.j("KABXAGEAcgBuAGkAbgBnADoAIABZAG8AdQByACAAZwByAGEAcABoAGkAYwBzACAAYwBhAHIAZAAgAGkAcwAgAG8AdQB0ACAAbwBmACAAdgBpAGQAZQBvACAAbQBlAG0AbwByAHkAKQA=");
			}
			int selectedCount = showroom.SelectedThumbnails.Count;
			string selection;
			// A selection line is added when thumbnails or boards are selected; the thumbnail
			// count is format argument 0 and the board count argument 1.
			if (selectedCount + showroom.SelectedBoards.Count > 0) {
				string format = global::a.j("DQAKAHsAMQB9ACAAYgBvAGEAcgBkACgAcwApACAAYQBuAGQAIAB7ADAAfQAgAGkAbQBhAGcAZQAoAHMAKQAgAHMAZQBsAGUAYwB0AGUAZAA=");
				selection = string.Format(format, selectedCount, showroom.SelectedBoards.Count);
			} else {
				selection = string.Empty;
			}
			// The label joins the board summary, with any memory warning, to the selection text,
			// which is empty when nothing is selected.
			statusLabel.Text = string.Format(global::a.j("ewAwAH0AewAxAH0A"), status, selection);
		}

		private void StartSlideshowOfAllBoards() {
			// Copies the boards in enumeration order into an array sized by Count.
			Board[] boards = new Board[showroom.Boards.Count];
			int index = 0;
			foreach (Board current in showroom.Boards) {
				boards[index] = current;
				index++;
			}
			this.StartBoardsSlideshow(boards, null);
		}

		private void StartBoardSlideshow(Board board) {
			this.StartBoardsSlideshow(new Board[] {
				board
			});
		}

		private void StartBoardSlideshow(Board board, string startImagePath) {
			this.StartBoardsSlideshow(new Board[] {
				board
			}, startImagePath);
		}

		private void StartBoardsSlideshow(Board[] boards) {
			this.StartBoardsSlideshow(boards, null);
		}

		private void StartBoardsSlideshow(Board[] boards, string startImagePath) {
			// Thumbnails are collected board by board, in index order within each board, and that
			// order sets the slideshow sequence.
			ReferencedThumbnailCollection thumbnails = new ReferencedThumbnailCollection();
			foreach (Board board in boards) {
				for (int i = 0; i < board.Thumbnails.Count; i++) {
					Thumbnail item = board.Thumbnails[i];
					// The indexer result is first copied to a local, because C# cannot pass an
					// indexer value by ref.
					thumbnails.Add(ref item);
				}
			}
			this.StartSlideshow(thumbnails.GetFileNames(), startImagePath, this.GetConfiguration().SlideshowEngineType, true);
		}

		/// <summary>
		/// Starts a new slideshow with the specified collection of thumbnails in the specified order.
		/// </summary>
		/// <param name="collection">The file names of the images to play.</param>
		/// <param name="startImagePath">The path of an image from the specified collection to start with.</param>
		public void StartSlideshow(string[] collection, string startImagePath) {
			// The engine type comes from GetConfiguration() on every call, so a change there applies to
			// the next slideshow.
			this.StartSlideshow(collection, startImagePath, this.GetConfiguration().SlideshowEngineType, true);
		}

		#endregion Methods 
	}
}
