/*
 * Shows one image at a time from a list of file paths, with wrap-around next and previous
 * navigation, thumbnails of the neighbouring files and frame stepping for multi-frame images.
 * Editing, deletion, quick edits and slideshows are not done here; they are raised as events, and
 * the Handled flag decides whether the viewer closes, drops the file or reloads it. Before raising
 * edit, delete or quick-edit events, the code disposes the current bitmap, because a Bitmap built
 * from a path keeps that file open. Settings come from the static Configuration when the form is
 * built and are written back when it closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;

using Dranefen.GUI;
using Dranefen.GUI.Components;
using Dranefen.General;
using Dranefen.Editor;
using Dranefen.BatchProcessor;
using Dranefen.Thumbnails;

using Dranefen.ImageViewer.Properties;

namespace Dranefen.ImageViewer {
	public sealed partial class ImageViewerForm: SkinnedForm {
		/// <summary>
		/// Static, so every viewer reads and writes the same settings object; LoadSettings copies
		/// it into the controls and SaveSettings copies the controls back and persists it.
		/// </summary>
		public static ImageViewerConfiguration Configuration = new ImageViewerConfiguration();

		public delegate void FileInfoEventHandler(object sender, FileEventArgs e);
		public event FileInfoEventHandler ImageLoaded;
		public event FileInfoEventHandler ImageEditRequest;
		public event FileInfoEventHandler ImageDeleteRequest;
		public event FileInfoEventHandler StartSlideshowRequest;

		public delegate void QuickEditEventHandler(object sender, QuickEditEventArgs e);
		public event QuickEditEventHandler ImageQuickEditRequest;

		public class FileEventArgs: EventArgs {
			private FileInfo m_FileInfo;
			/// <summary>
			/// Defaults to true, so when no subscriber changes it, EditImage closes the form and
			/// DeleteImage removes the file from the list. A subscriber sets it to false to make
			/// the viewer reload the same file instead.
			/// </summary>
			public bool Handled = true;

			public FileEventArgs(FileInfo fileInfo) {
				m_FileInfo = fileInfo;
			}

			public FileInfo FileInfo {
				get {
					return m_FileInfo;
				}
			}
		}

		public class QuickEditEventArgs: FileEventArgs {
			private QuickEditActions m_Action;

			public QuickEditEventArgs(FileInfo fileInfo, QuickEditActions action)
				: base(fileInfo) {
				m_Action = action;
			}

			public QuickEditActions Action {
				get { return m_Action; }
			}
		}

		/// <summary>
		/// Owned by the form: UnloadImage disposes it, and every reload replaces it with a fresh
		/// Bitmap.
		/// </summary>
		private Bitmap m_CurrentImage;
		private FileStream m_ImageStream;
		/// <summary>
		/// Set while code changes zoom or image state, so that the zoom handlers on the trackbar
		/// and the viewer do not feed each other's changes back.
		/// </summary>
		private bool m_SuspendControlsEvents;
		private bool m_ShowActualSize;
		/// <summary>
		/// While true, every resize refits the image. Actual-size and fixed-zoom commands clear it.
		/// </summary>
		private bool m_FitAll = true;
		/// <summary>
		/// Updated only while the window is in the Normal state, so a maximized session still saves
		/// its last normal size.
		/// </summary>
		private Size m_WindowSize;
		private FileInfo m_CurrentFileInfo;
		private List<string> m_FilesList = new List<string>();

		/// <summary>
		/// Zero-based index into the frames of the first frame dimension; the up-down control shows
		/// this value plus one.
		/// </summary>
		private int m_CurrentFrame;
		private int m_TotalFrames;
		private FrameDimension m_FrameDimensions;
		/// <summary>
		/// Guards the two-way sync between m_CurrentFrame and nudFrames so that setting one does
		/// not re-enter through the other's handler.
		/// </summary>
		private bool m_SuspendNumericUpDownUpdate;

		private Font m_SmallPreviewFont;
		private SolidBrush m_SmallPreviewBrush;
		private Font m_LargePreviewFont;
		private SolidBrush m_LargePreviewBrush;

		/// <summary>
		/// Passed to the fit call. Each load clears it and only the Fit All button sets it, so fits
		/// made on load or on resize use false until that button is pressed.
		/// </summary>
		private bool m_AllowZoomIn;

		/// <summary>
		/// Preview fonts are built after InitializeComponent because they copy the form's font
		/// family. LoadSettings runs last because it writes into designer-created controls.
		/// </summary>
		public ImageViewerForm() {
			this.InitializeComponent();

			this.InitializePreviewStyle();

			this.Disposed += new EventHandler(ImageViewer_Disposed);

			this.LoadSettings();
		}

		/// <summary>
		/// filenames[0] is read before the other constructor checks for null, so a null or empty
		/// array throws here.
		/// </summary>
		public ImageViewerForm(string[] filenames, bool showVisionsIcon)
			: this(filenames, filenames[0], showVisionsIcon) {
		}

		/// <summary>
		/// With null filenames nothing is loaded, and OnShown then throws unless LoadImage is
		/// called before the form is shown.
		/// </summary>
		public ImageViewerForm(string[] filenames, string firstFilename, bool showVisionsIcon)
			: this() {
			this.icbLaunchVisions.Visible = showVisionsIcon;

			if (filenames != null) {
				this.m_FilesList.AddRange(filenames);

				this.LoadImage(firstFilename);
			}
		}

		/// <summary>
		/// Navigation finds the current file with IndexOf on its full name, so entries must match
		/// FileInfo.FullName exactly to be found.
		/// </summary>
		public List<string> FilesList {
			get {
				return this.m_FilesList;
			}

			set {
				this.m_FilesList = value;
			}
		}

		public Bitmap CurrentImage {
			get {
				return this.m_CurrentImage;
			}
		}

		public Size WindowSize {
			get {
				return this.m_WindowSize;
			}
		}

		public bool ShowImageTracker {
			get {
				return this.apbxViewer.ShowImageTracker;
			}

			set {
				this.apbxViewer.ShowImageTracker = value;
			}
		}

		public bool ShowActualSize {
			get {
				return this.m_ShowActualSize;
			}

			set {
				this.m_ShowActualSize = value;
			}
		}

		public void LoadImage(string path) {
			this.LoadImage(path, true);
		}

		/// <summary>
		/// resetControls true clears the image and scroll offset and fits the image anew. False
		/// keeps the current view, which is what reloads after an edit use. On any failure the
		/// status is blanked and no image is shown, but m_CurrentFileInfo still points at the file
		/// and ImageLoaded is not raised.
		/// </summary>
		public void LoadImage(string path, bool resetControls) {
			this.SuspendLayout();

			if (resetControls) {
				this.ResetControls();
			}

			this.UnloadImage();

			this.m_CurrentFileInfo = new FileInfo(path);
			this.m_AllowZoomIn = false;

			try {
				Text = string.Format("Image Viewer - {0}", m_CurrentFileInfo.Name);
				Memory.DisposeObject(m_CurrentImage);
				m_CurrentImage = new Bitmap(m_CurrentFileInfo.FullName);

				// Frame data must be read before SetActiveFrame, which does nothing unless
				// m_CurrentFrame is below the frame count that this call sets.
				this.LoadFramesData();
				this.SetActiveFrame();

				apbxViewer.Image = m_CurrentImage;

				this.SetStatusText();

				if (resetControls) {
					if (this.m_ShowActualSize) {
						apbxViewer.Fit(AdvancedPictureBox.FitTypes.ActualSize);
					}
					else {
						this.FitAll();
					}
				}

				this.OnImageLoaded(this, new FileEventArgs(this.m_CurrentFileInfo));
			}
			catch {
				this.lblStatus.Text = string.Empty;
				apbxViewer.Image = null;
				this.UnloadImage();
			}

			// Thumbnails are only worth showing when there is a different file on each side, so a
			// single-file list hides them.
			if (this.m_FilesList.Count > 1 && this.tsmiDisplayPreviewImages.Checked) {
				this.LoadPreviewImages();
				this.ShowPreviewImages();
			}
			else {
				this.HidePreviewImages();
			}

			// Navigation, the slideshow and the preview toggle all need at least two files, so
			// they are enabled or disabled together.
			this.tsmiSlideshow.Enabled = this.icbStartSlideshow.Enabled = 
				this.tsmiNext.Enabled = this.tsmiPrevious.Enabled =  
				this.tsmiDisplayPreviewImages.Enabled =
				this.icbNext.Enabled = this.icbPrevious.Enabled = 
				this.m_FilesList.Count > 1;

			this.ResumeLayout(true);
		}

		public void ShowPreviewImages() {
			this.pnlNext.Visible = this.pnlPrevious.Visible = true;
		}

		public void HidePreviewImages() {
			this.pnlNext.Visible = this.pnlPrevious.Visible = false;
		}

		public void LoadNextImage() {
			LoadImage(this.m_FilesList[this.GetNextImageIndex()]);
		}

		public void LoadPreviousImage() {
			LoadImage(this.m_FilesList[this.GetPreviousImageIndex()]);
		}

		/// <summary>
		/// Wraps to the start. In a list of 3 with the current file at index 2, the result is 0. A
		/// current file missing from the list gives IndexOf -1, which becomes 0.
		/// </summary>
		public int GetNextImageIndex() {
			if (this.m_CurrentFileInfo == null) {
				return 0;
			}

			int index = this.m_FilesList.IndexOf(this.m_CurrentFileInfo.FullName);

			if (index == this.m_FilesList.Count - 1) {
				index = 0;
			}
			else {
				index++;
			}

			return index;
		}

		/// <summary>
		/// Wraps to the end. Index 0, or a file not found (-1), gives Count - 1; for a list of 3
		/// that is 2.
		/// </summary>
		public int GetPreviousImageIndex() {
			if (this.m_CurrentFileInfo == null) {
				return 0;
			}

			int index = this.m_FilesList.IndexOf(this.m_CurrentFileInfo.FullName);

			if (index <= 0) {
				index = this.m_FilesList.Count - 1;
			}
			else {
				index--;
			}

			return index;
		}

		private void LoadSettings() {
			this.pnlControls.Visible = Configuration.ShowControlsPanel;
			this.Width = Configuration.WindowWidth;
			this.Height = Configuration.WindowHeight;
			this.WindowState = Configuration.WindowState;
			// The designer sets StartPosition to Manual, so this saved location is the one the
			// window uses.
			this.Location = new Point(Configuration.WindowLocationX, Configuration.WindowLocationY);
			this.Height = Configuration.WindowHeight;

			this.ShowImageTracker = this.tsmiImageTracker.Checked = Configuration.ShowImageTracker;
			this.ShowActualSize = Configuration.ShowActualSize;

			// The menu item starts checked, so only a false setting raises CheckedChanged here,
			// and that path only hides the panels.
			this.tsmiDisplayPreviewImages.Checked = Configuration.DisplayNextPrevious;

			if (Configuration.DisplayNextPrevious) {
				this.ShowPreviewImages();
			}
			else {
				this.HidePreviewImages();
			}
		}

		private void SaveSettings() {
			// A viewer closed while minimized opens in the Normal state next time.
			Configuration.WindowState = this.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : this.WindowState;
			// WindowSize holds the last size seen in the Normal state, and RestoreBounds the
			// Normal-state location. A maximized or minimized session therefore still saves both.
			Configuration.WindowWidth = this.WindowSize.Width;
			Configuration.WindowHeight = this.WindowSize.Height;
			// A maximized window's Location is not its normal position, so RestoreBounds supplies
			// the normal one.
			Configuration.WindowLocationX = this.WindowState == FormWindowState.Normal ? this.Location.X : this.RestoreBounds.X;
			Configuration.WindowLocationY = this.WindowState == FormWindowState.Normal ? this.Location.Y : this.RestoreBounds.Y;

			Configuration.ShowImageTracker = this.ShowImageTracker;
			Configuration.ShowActualSize = this.ShowActualSize;

			Configuration.DisplayNextPrevious = this.tsmiDisplayPreviewImages.Checked;

			Configuration.ShowControlsPanel = this.pnlControls.Visible;
			Configuration.SaveConfiguration();
		}

		/// <summary>
		/// If clearing the image raises ZoomChanged, the flag makes that handler skip, so the
		/// trackbar is left alone.
		/// </summary>
		private void ResetControls() {
			this.m_SuspendControlsEvents = true;
			this.apbxViewer.Image = null;
			this.apbxViewer.ScrollOffset = new Point();
			this.m_SuspendControlsEvents = false;
		}

		/// <summary>
		/// Neighbours come from the same wrap-around indices used for navigation. With two files,
		/// next and previous are the same file.
		/// </summary>
		private void LoadPreviewImages() {
			string nextPath = this.m_FilesList[this.GetNextImageIndex()];
			string previousPath = this.m_FilesList[this.GetPreviousImageIndex()];

			try {
				this.pbxNext.Text = Path.GetFileName(nextPath);
				// The old thumbnail is disposed before it is replaced. The bitmap opened from the
				// thumbnail path is disposed right after it is cloned, so only the clone stays in
				// the picture box.
				Memory.DisposeObject(this.pbxNext.Image);
				Bitmap thumbnail = new Bitmap(ThumbnailsManager.GetThumbnail(nextPath, new Size(128, 128)).ThumbnailPath);
				this.pbxNext.Image = thumbnail.Clone() as Bitmap;
				thumbnail.Dispose();
			}
			catch {
				// A failed thumbnail leaves no image, and pbxPrevious_Paint then draws the
				// placeholder text.
				this.pbxNext.Image = null;
			}

			try {
				this.pbxPrevious.Text = Path.GetFileName(previousPath);
				Memory.DisposeObject(this.pbxPrevious.Image);
				Bitmap thumbnail = new Bitmap(ThumbnailsManager.GetThumbnail(previousPath, new Size(128, 128)).ThumbnailPath);
				this.pbxPrevious.Image = thumbnail.Clone() as Bitmap;
				thumbnail.Dispose();
			}
			catch {
				this.pbxPrevious.Image = null;
			}
		}

		private void SetStatusText() {
			// For example, 204800 bytes gives 200.0 KB. A 1024-pixel width at 96 dpi is about
			// 10.67 inches, which shows as 10.7 when the conversion rate is 1.
			float sizeInKB = this.m_CurrentFileInfo.Length / 1024f;
			float conversionRate = (float) UnitsUpDown.GetConvertionRate(Units.inches, Dranefen.General.MainApplication.Configuration.PrintUnits);
			// Pixels divided by dpi give inches, then scaled by the rate from inches to the configured print
			// units. This is the printed size shown in the status line.
			SizeF size = new SizeF(this.m_CurrentImage.Width / this.m_CurrentImage.HorizontalResolution * conversionRate, this.m_CurrentImage.Height / this.m_CurrentImage.VerticalResolution * conversionRate);

			this.lblStatus.Text = string.Format("Size: {0:0.0} KB, Dimensions: {1} x {2} pixels, {3:0.0} x {4:0.0} {5}", 
				sizeInKB, m_CurrentImage.Width, m_CurrentImage.Height, size.Width, size.Height, Dranefen.General.MainApplication.Configuration.PrintUnits);
		}

		private void LoadFramesData() {
			this.m_TotalFrames = 0;
			this.m_CurrentFrame = 0;

			if (this.m_CurrentImage != null && this.m_CurrentImage.FrameDimensionsList != null) {
				// Only the first frame dimension is used; its frame count drives the frame panel.
				this.m_FrameDimensions = new FrameDimension(this.m_CurrentImage.FrameDimensionsList[0]);

				if (this.m_FrameDimensions != null) {
					this.m_TotalFrames = m_CurrentImage.GetFrameCount(this.m_FrameDimensions);
				}
				else {
					this.m_TotalFrames = 0;
				}
			}
			else {
				this.m_FrameDimensions = null;
			}

			// Frame controls appear only for images with more than one frame, for example an
			// animated GIF with 3 frames.
			this.pnlMultiFrame.Visible = this.m_TotalFrames > 1;

			if (this.m_TotalFrames > 1) {
				// The up-down control counts frames from 1, so its maximum equals the frame count.
				// A lower maximum clamps the value; the guard keeps that from selecting a frame.
				this.m_SuspendNumericUpDownUpdate = true;
				this.nudFrames.Maximum = this.m_TotalFrames;
				this.m_SuspendNumericUpDownUpdate = false;
			}
		}

		/// <summary>
		/// An out-of-range index, including any index when there are zero frames, makes this a
		/// no-op. Otherwise it selects the frame, refreshes the viewer's tracker and resampled
		/// image, refits, and shows the one-based number (frame 2 shows as 3).
		/// </summary>
		private void SetActiveFrame() {
			if (this.m_CurrentFrame >= 0 && this.m_CurrentFrame < this.m_TotalFrames) {
				this.m_CurrentImage.SelectActiveFrame(this.m_FrameDimensions, this.m_CurrentFrame);
				this.apbxViewer.UpdateImageTracker();
				this.apbxViewer.SetResampledImage();
				this.FitAll();

				if (!this.m_SuspendNumericUpDownUpdate) {
					this.m_SuspendNumericUpDownUpdate = true;
					this.nudFrames.Value = this.m_CurrentFrame + 1;
					this.m_SuspendNumericUpDownUpdate = false;
				}
			}
		}

		/// <summary>
		/// The viewer lets go of the bitmap before it is disposed. Disposing it releases the file,
		/// so handlers can then modify or delete it.
		/// </summary>
		private void UnloadImage() {
			this.apbxViewer.Image = null;

			if (this.m_ImageStream != null) {
				this.m_ImageStream.Close();
			}

			this.m_ImageStream = null;

			if (this.m_CurrentImage != null) {
				this.m_CurrentImage.Dispose();
			}

			this.m_CurrentImage = null;
		}

		/// <summary>
		/// Sets m_FitAll so that later resizes keep refitting.
		/// </summary>
		private void FitAll() {
			if (this.apbxViewer != null) {
				this.apbxViewer.Fit(AdvancedPictureBox.FitTypes.FitAll, this.m_AllowZoomIn);
			}

			this.m_FitAll = true;
		}

		/// <summary>
		/// The confirmation defaults to No. The image is unloaded before the event so the file is
		/// not held open while a handler deletes it.
		/// </summary>
		private void DeleteImage() {
			DialogResultType dialogResult = MsgBox.Show(string.Format("Are you sure you want to delete {0}?", this.m_CurrentFileInfo.Name), "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, this);

			if (dialogResult == DialogResultType.Yes) {
				this.UnloadImage();

				FileEventArgs ea = new FileEventArgs(this.m_CurrentFileInfo);
				this.OnImageDeleteRequest(this, ea);

				if (ea.Handled) {
					// The next file moves into the same index. For [a, b, c], deleting b loads c.
					// Deleting c leaves index 2 past the end of [a, b], so a is loaded. An empty
					// list closes the viewer.
					int index = this.m_FilesList.IndexOf(this.m_CurrentFileInfo.FullName);
					this.m_FilesList.Remove(this.m_CurrentFileInfo.FullName);

					if (this.m_FilesList.Count == 0) {
						this.Close();
					}
					else {
						if (index < 0 || index >= this.m_FilesList.Count) {
							index = 0;
						}

						this.LoadImage(this.m_FilesList[index]);
					}
				}
				else {
					// When a handler declines, the same file is reloaded with the view kept.
					this.LoadImage(this.m_CurrentFileInfo.FullName, false);
				}
			}
		}

		/// <summary>
		/// The image is unloaded before the event so an editor can open the file. With no
		/// subscriber, Handled stays true and the viewer closes.
		/// </summary>
		private void EditImage() {
			this.Cursor = Cursors.WaitCursor;

			FileEventArgs ea = new FileEventArgs(this.m_CurrentFileInfo);

			this.UnloadImage();
			this.OnImageEditRequest(this, ea);

			if (ea.Handled) {
				this.Close();
				this.Cursor = Cursors.Default;
			}
			else {
				this.LoadImage(this.m_CurrentFileInfo.FullName, false);
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Builds a confirmation such as 'Fit size of "a.jpg" to 800x600?' from the action, with
		/// the title taken from the proper-cased verb, and No as the default. Handled is not
		/// checked after the event; the file is always reloaded with the view kept.
		/// </summary>
		private void DoQuickEdit(QuickEditActions action) {
			string display = string.Empty;
			string details = string.Empty;

			switch (action) {
				case QuickEditActions.RotateClockwise:
					display = "Rotate clockwise";
					break;
				case QuickEditActions.RotateCounterclockwise:
					display = "Rotate counterclockwise";
					break;
				case QuickEditActions.FlipHorizontally:
					display = "Flip horizontally";
					break;
				case QuickEditActions.FlipVertically:
					display = "Flip vertically";
					break;
				case QuickEditActions.ResizeTo800x600:
					display = "Fit size of";
					details = "to 800x600";

					break;
				case QuickEditActions.ResizeTo1024x768:
					display = "Fit size of";
					details = "to 1024x768";

					break;
				case QuickEditActions.ResizeTo1920x1440:
					display = "Fit size of";
					details = "to 1920x1440";

					break;
				case QuickEditActions.ReduceBy50:
					display = "Reduce size of";
					details = "by 50%";

					break;
				case QuickEditActions.IncreaseBy100:
					display = "Increase size of";
					details = "by 100%";

					break;
				case QuickEditActions.FixBrightness:
					display = "Fix brightness of";
					break;
				case QuickEditActions.FixLevels:
					display = "Fix levels of";
					break;
				case QuickEditActions.RemoveNoise:
					display = "Remove noise from";
					break;
				default:
					display = "Unknown";
					break;
			}

			DialogResultType dialogResult = MsgBox.Show(string.Format("{0} \"{1}\" {2}?", display, this.m_CurrentFileInfo.Name, details), Dranefen.General.Text.ProperCase(display), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, this);

			if (dialogResult == DialogResultType.Yes) {
				try {
					this.UnloadImage();
					this.apbxViewer.Image = null;

					this.OnImageQuickEditRequest(this, new QuickEditEventArgs(this.m_CurrentFileInfo, action));

					this.LoadImage(this.m_CurrentFileInfo.FullName, false);
				}
				catch (Exception ex) {
					// The file is shown again on failure too, so the viewer does not stay blank.
					this.LoadImage(this.m_CurrentFileInfo.FullName, false);
					// The verb is lowercased into the message, for example 'Unable to rotate
					// clockwise "a.jpg"'.
					MsgBox.Show(string.Format("Unable to {2} \"{0}\".\r\n\r\n({1})", this.m_CurrentFileInfo.Name, ex.Message, display.ToLower()), "Error", MessageBoxIcon.Error, this);
				}
			}
		}

		/// <summary>
		/// Only raises the request; Handled is not read, so the viewer stays open.
		/// </summary>
		private void StartSlideshow() {
			FileEventArgs ea = new FileEventArgs(this.m_CurrentFileInfo);
			this.OnStartSlideshowRequest(this, ea);
		}

		/// <summary>
		/// The 7-point font is for the side thumbnails and the 9-point font for the main viewer's
		/// placeholder. Both fonts and both brushes are disposed in ImageViewer_Disposed.
		/// </summary>
		private void InitializePreviewStyle() {
			this.m_SmallPreviewFont = new Font(this.Font.FontFamily, 7);
			this.m_SmallPreviewBrush = new SolidBrush(Color.DimGray);

			this.m_LargePreviewFont = new Font(this.Font.FontFamily, 9);
			this.m_LargePreviewBrush = new SolidBrush(Color.DimGray);
		}

		private void Print() {
			MainApplication.ShowPrintDialog(CurrentImage, this.m_CurrentFileInfo.Name, this);
		}

		private bool IsFileDataPresent(DragEventArgs e) {
			return e.Data.GetDataPresent(DataFormats.FileDrop);
		}

		/// <summary>
		/// Guards against showing a viewer that was never given a file. A load that failed still
		/// set m_CurrentFileInfo, so it passes this check.
		/// </summary>
		protected override void OnShown(EventArgs e) {
			if (this.m_CurrentFileInfo == null) {
				throw new Exception("No image loaded.");
			}

			base.OnShown(e);
		}

		/// <summary>
		/// Settings are saved before unloading, while the window state and bounds are still
		/// current.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e) {
			this.SaveSettings();
			this.UnloadImage();

			base.OnClosing(e);
		}

		protected override void OnSizeChanged(EventArgs e) {
			base.OnSizeChanged(e);

			if (this.WindowState == FormWindowState.Normal) {
				this.m_WindowSize = this.Size;
			}

			if (this.m_FitAll) {
				this.FitAll();
			}
		}

		/// <summary>
		/// KeyPreview is on, so the form sees keys before child controls. Delete works with any
		/// modifiers. Ctrl+1 to Ctrl+4 set zoom factors 1 to 4; for example Ctrl+2 sets zoom 2,
		/// which the ZoomChanged handler turns into trackbar 20 and "200%".
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e) {
			switch (e.KeyCode) {
				case Keys.Delete:
					this.DeleteImage();
					break;
			}

			if (e.Control) {
				switch (e.KeyCode) {
					case Keys.A:
						// Unlike FitAll(), this call does not pass m_AllowZoomIn.
						this.apbxViewer.Fit(AdvancedPictureBox.FitTypes.FitAll);
						m_FitAll = true;
						break;
					case Keys.D0: // ctrl + 0
						this.apbxViewer.Fit(AdvancedPictureBox.FitTypes.ActualSize);
						m_FitAll = false;
						break;
					case Keys.D1: // ctrl + 1
						this.apbxViewer.Zoom = 1;
						m_FitAll = false;
						break;
					case Keys.D2: // ctrl + 2
						this.apbxViewer.Zoom = 2;
						m_FitAll = false;
						break;
					case Keys.D3: // ctrl + 3
						this.apbxViewer.Zoom = 3;
						m_FitAll = false;
						break;
					case Keys.D4: // ctrl + 4
						this.apbxViewer.Zoom = 4;
						m_FitAll = false;
						break;
					case Keys.E:
						this.EditImage();
						break;
					case Keys.P:
						this.Print();
						break;
				}
			}

			base.OnKeyDown(e);
		}

		#region OnClick News

		private void icbNext_Click(object sender, EventArgs e) {
			this.LoadNextImage();
		}

		private void icbPrevious_Click(object sender, EventArgs e) {
			this.LoadPreviousImage();
		}

		private void icbEdit_Click(object sender, EventArgs e) {
			this.EditImage();
		}

		private void icbDelete_Click(object sender, EventArgs e) {
			this.DeleteImage();
		}

		private void icbStartSlideshow_Click(object sender, EventArgs e) {
			this.StartSlideshow();
		}

		private void icbRotateCW_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.RotateClockwise);
		}

		private void icbRotateCCW_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.RotateCounterclockwise);
		}

		private void icbFlipHorizontally_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.FlipHorizontally);
		}

		private void icbFlipVertically_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.FlipVertically);
		}

		/// <summary>
		/// The flag stays set until the next load clears it, so resizes after this also fit with it
		/// true.
		/// </summary>
		private void icbFitAll_Click(object sender, EventArgs e) {
			this.m_AllowZoomIn = true;
			this.FitAll();
		}

		private void icbActualSize_Click(object sender, EventArgs e) {
			this.apbxViewer.Fit(AdvancedPictureBox.FitTypes.ActualSize);
			this.m_FitAll = false;
		}

		/// <summary>
		/// Trackbar values 1 to 40 map to zoom value/10. For example, 25 gives zoom 2.5 and the
		/// label "250%"; 10 is 100%.
		/// </summary>
		private void htbZoom_ValueChanged(object sender, EventArgs e) {
			if (this.m_SuspendControlsEvents) {
				return;
			}

			this.m_SuspendControlsEvents = true;

			this.apbxViewer.Zoom = this.htbZoom.Value / 10f;
			this.lblZoom.Text = string.Format("{0}%", this.htbZoom.Value * 10);

			this.m_SuspendControlsEvents = false;
		}

		/// <summary>
		/// The zoom is truncated to tenths. For example, zoom 0.37 gives trackbar 3 and the label
		/// "30%".
		/// </summary>
		private void apbxViewer_ZoomChanged(object sender, EventArgs e) {
			if (this.m_SuspendControlsEvents) {
				return;
			}

			this.m_SuspendControlsEvents = true;

			this.htbZoom.Value = (int) (this.apbxViewer.Zoom * 10);
			this.lblZoom.Text = string.Format("{0}%", this.htbZoom.Value * 10);

			this.m_SuspendControlsEvents = false;
		}

		/// <summary>
		/// Also wired to the KeyDown of both preview boxes. Up and PageUp act like Left; Down and
		/// PageDown act like Right.
		/// </summary>
		private void apbxViewer_KeyDown(object sender, KeyEventArgs e) {
			switch (e.KeyCode) {
				case Keys.Up:
				case Keys.Left:
				case Keys.PageUp:
					this.LoadPreviousImage();
					break;
				case Keys.Down:
				case Keys.Right:
				case Keys.PageDown:
					this.LoadNextImage();
					break;
			}
		}

		/// <summary>
		/// Releases the image and the preview fonts and brushes that InitializePreviewStyle
		/// created.
		/// </summary>
		private void ImageViewer_Disposed(object sender, EventArgs e) {
			this.apbxViewer.Image = null;

			this.UnloadImage();

			Memory.DisposeObject(this.m_SmallPreviewFont);
			Memory.DisposeObject(this.m_SmallPreviewBrush);

			Memory.DisposeObject(this.m_LargePreviewFont);
			Memory.DisposeObject(this.m_LargePreviewBrush);
		}

		private void tsmiNext_Click(object sender, EventArgs e) {
			this.LoadNextImage();
		}

		private void tsmiPrevious_Click(object sender, EventArgs e) {
			this.LoadPreviousImage();
		}

		private void tsmiEdit_Click(object sender, EventArgs e) {
			this.EditImage();
		}

		/// <summary>
		/// The dialog's events unload the image before it saves, so the file is free to rewrite,
		/// and reload it with a reset view after the save succeeds or fails.
		/// </summary>
		private void tsmiEditMeta_Click(object sender, EventArgs e) {
			ExifEditorDialog dialog = new ExifEditorDialog(this.m_CurrentFileInfo.FullName, this.m_CurrentImage);
			dialog.BeforeImageSaved += new EventHandler(this.dialog_BeforeImageSaved);
			dialog.AfterImageSaved += new EventHandler(this.dialog_AfterImageSaved);
			dialog.AfterImageSaveFailed += new EventHandler(this.dialog_AfterImageSaveFailed);
			dialog.ShowDialog(this);
			dialog.Dispose();
		}

		private void dialog_AfterImageSaveFailed(object sender, EventArgs e) {
			this.LoadImage(this.m_CurrentFileInfo.FullName);
		}

		private void dialog_AfterImageSaved(object sender, EventArgs e) {
			this.LoadImage(this.m_CurrentFileInfo.FullName);
		}

		private void dialog_BeforeImageSaved(object sender, EventArgs e) {
			this.UnloadImage();
		}

		private void tsmiDelete_Click(object sender, EventArgs e) {
			this.DeleteImage();
		}

		private void tsmiSlideshow_Click(object sender, EventArgs e) {
			this.StartSlideshow();
		}

		private void tsmiResize800x600_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.ResizeTo800x600);
		}

		private void tsmiResize1024x768_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.ResizeTo1024x768);
		}

		private void tsmiResize1920x1440_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.ResizeTo1920x1440);
		}

		private void tsmiReduceBy50_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.ReduceBy50);
		}

		private void tsmiEnlargeBy100_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.IncreaseBy100);
		}

		private void tsmiRotateClockwise_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.RotateClockwise);
		}

		private void tsmiRotateCounterclockwise_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.RotateCounterclockwise);
		}

		private void tsmiFixBrightness_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.FixBrightness);
		}

		private void tsmiFixLevels_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.FixLevels);
		}

		private void tsmiRemoveNoise_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.RemoveNoise);
		}

		private void tsmiFlipHorizontally_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.FlipHorizontally);
		}

		private void tsmiFlipVertically_Click(object sender, EventArgs e) {
			this.DoQuickEdit(QuickEditActions.FlipVertically);
		}

		private void tsmiImageTracker_CheckedChanged(object sender, EventArgs e) {
			this.apbxViewer.ShowImageTracker = this.tsmiImageTracker.Checked;
		}

		/// <summary>
		/// Turning previews on reloads thumbnails, because they may be stale after navigating while
		/// they were hidden.
		/// </summary>
		private void tsmiDisplayPreviewImages_CheckedChanged(object sender, EventArgs e) {
			if (this.tsmiDisplayPreviewImages.Checked) {
				this.LoadPreviewImages();
				this.ShowPreviewImages();
			}
			else {
				this.HidePreviewImages();
			}
		}

		private void icbPrint_Click(object sender, EventArgs e) {
			this.Print();
		}

		/// <summary>
		/// Shared with the two side panels, so a drop anywhere over the image area accepts files
		/// and rejects any other data.
		/// </summary>
		private void apbxViewer_DragEnter(object sender, DragEventArgs e) {
			e.Effect = this.IsFileDataPresent(e) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		/// <summary>
		/// New paths are appended unless the exact string is already present, and the first dropped
		/// path is always the one shown.
		/// </summary>
		private void apbxViewer_DragDrop(object sender, DragEventArgs e) {
			if (this.IsFileDataPresent(e)) {
				string[] paths = e.Data.GetData(DataFormats.FileDrop) as string[];

				if (paths.Length == 0) {
					return;
				}

				for (int i = 0; i < paths.Length; i++) {
					if (!this.m_FilesList.Contains(paths[i])) {
						this.m_FilesList.Add(paths[i]);
					}
				}

				this.LoadImage(paths[0]);
			}
		}
		
		private void icbMoreQuicks_Click(object sender, EventArgs e) {
			Dranefen.GUI.General.OpenControlContextMenu(this.icbMoreQuicks, this.cmsQuicks, 0, -1, 0, -1);
		}

		private void apbxViewer_Paint(object sender, PaintEventArgs e) {
			if (this.apbxViewer.Image == null) {
				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;

				e.Graphics.DrawString("No preview available.", this.m_LargePreviewFont, this.m_LargePreviewBrush, this.apbxViewer.ClientRectangle, format);
				format.Dispose();
			}
		}

		/// <summary>
		/// Wraps with the modulo. With 3 frames, frame 2 goes to 0. The button sits in a panel
		/// shown only when there are more than one frame.
		/// </summary>
		private void icbNextFrame_Click(object sender, EventArgs e) {
			this.m_CurrentFrame = (this.m_CurrentFrame + 1) % this.m_TotalFrames;
			this.SetActiveFrame();
		}

		/// <summary>
		/// Frame 0 wraps to the last frame, TotalFrames - 1.
		/// </summary>
		private void icbPreviousFrame_Click(object sender, EventArgs e) {
			this.m_CurrentFrame--;

			if (this.m_CurrentFrame < 0) {
				this.m_CurrentFrame = this.m_TotalFrames - 1;
			}

			this.SetActiveFrame();
		}

		/// <summary>
		/// The control counts from 1, so value 3 selects frame 2. The guard stays set during
		/// SetActiveFrame so its write back to the control is skipped.
		/// </summary>
		private void nudFrames_ValueChanged(object sender, EventArgs e) {
			if (!this.m_SuspendNumericUpDownUpdate) {
				this.m_SuspendNumericUpDownUpdate = true;
				this.m_CurrentFrame = (int) this.nudFrames.Value - 1;
				this.SetActiveFrame();
				this.m_SuspendNumericUpDownUpdate = false;
			}
		}

		/// <summary>
		/// Closes first, then starts Visions.exe from the application's folder.
		/// </summary>
		private void icbLaunchVisions_Click(object sender, EventArgs e) {
			DialogResultType dialogResult = MsgBox.Show("Close image viewer and start Visions?", "Launch Visions", MessageBoxButtons.YesNo, MessageBoxIcon.Question, this);

			if (dialogResult == DialogResultType.Yes) {
				this.Close();

				Process.Start(Path.Combine(MainApplication.ApplicationLocation, "Visions.exe"));
			}
		}

		private void tsmiPrintImage_Click(object sender, EventArgs e) {
			this.Print();
		}

		/// <summary>
		/// Shared by both preview boxes; it reads the box from sender and draws the placeholder
		/// only when that box has no thumbnail.
		/// </summary>
		private void pbxPrevious_Paint(object sender, PaintEventArgs e) {
			Dranefen.GUI.PictureBox pbx = sender as Dranefen.GUI.PictureBox;

			if (pbx.Image == null) {
				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Center;
				format.LineAlignment = StringAlignment.Center;

				e.Graphics.DrawString("No preview available.", this.m_SmallPreviewFont, this.m_SmallPreviewBrush, pbx.ClientRectangle, format);
				format.Dispose();
			}
		}

		#endregion

		#region Event Raisers

		/// <summary>
		/// Raised only after a load succeeds; a failed load skips it.
		/// </summary>
		private void OnImageLoaded(object sender, FileEventArgs e) {
			if (this.ImageLoaded != null) {
				this.ImageLoaded(sender, e);
			}
		}

		private void OnImageEditRequest(object sender, FileEventArgs e) {
			if (this.ImageEditRequest != null) {
				this.ImageEditRequest(sender, e);
			}
		}

		private void OnImageDeleteRequest(object sender, FileEventArgs e) {
			if (this.ImageDeleteRequest != null) {
				this.ImageDeleteRequest(sender, e);
			}
		}

		private void OnStartSlideshowRequest(object sender, FileEventArgs e) {
			if (this.StartSlideshowRequest != null) {
				this.StartSlideshowRequest(sender, e);
			}
		}

		private void OnImageQuickEditRequest(object sender, QuickEditEventArgs e) {
			if (this.ImageQuickEditRequest != null) {
				this.ImageQuickEditRequest(sender, e);
			}
		}

		#endregion
	}
}
