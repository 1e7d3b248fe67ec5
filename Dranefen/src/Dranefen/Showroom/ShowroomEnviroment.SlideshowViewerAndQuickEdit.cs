/*
 * Hosts the showroom's slideshow, image viewer and quick-edit paths, along with menu-header
 * painting and text helpers. A slideshow is built from a list of paths and the slideshow settings,
 * and the camera swing is paused while it runs. The image viewer is created on first use, and its
 * delete, edit, quick-edit and slideshow requests are routed back into the showroom. Every quick
 * edit, whether from the viewer or from the board's selection, goes through RunQuickEdit, which
 * runs one batch action in a dialog and then refreshes the basket entries and thumbnail textures
 * of the changed files. The static ShowroomPanel.QuickEditRunning flag is set while those edits
 * run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dranefen.BatchProcessor;
using Dranefen.Editor;
using Dranefen.Flickr;
using Dranefen.GlobalConfiguration;
using Dranefen.GUI;
using Dranefen.ImageViewer;
using Dranefen.Properties;
using Dranefen.Slideshow;
using Dranefen.Thumbnails;

namespace Dranefen.Showroom
{
    public partial class ShowroomEnviroment : UserControl
    {
        /// <summary>
        /// Stops any running tour, pauses the camera swing, builds the stage from the settings with
        /// one slide per path, and shows the form; the swing is put back and the form disposed once
        /// ShowSlideshow returns. A null collection gives a stage with no slides, and
        /// startImagePath is used only when the collection is not null.
        /// </summary>
        public void StartSlideshow(string[] collection, string startImagePath, EngineType engineType, bool transitions)
        {
            this.StopTour();
            this.showroom.ExitFullScreen();
            SlideshowForm form = new SlideshowForm();
            if (this.showroom.IsFullScreen)
            {
                this.showroom.ExitFullScreen();
            }
            // The swing state is kept in a field so it can be restored after the slideshow,
            // whatever it was before.
            this.swingBeforeSlideshow = this.showroom.CurrentCamera.SwingEnabled;
            this.showroom.CurrentCamera.SwingEnabled = false;
            SlideshowStage stage = form.Stage;
            stage.AllowPlaying = transitions;
            stage.EngineType = engineType;
            stage.BackgroundBrush = new SolidBrush(this.GetConfiguration().SlideshowBackgroundColor);
            stage.ImageFitType = this.GetConfiguration().SlideshowImageFitType;
            form.Size = new Size(this.GetConfiguration().SlideshowWindowWidth, this.GetConfiguration().SlideshowWindowHeight);
            // In full-screen mode the stage takes the primary screen's size; otherwise it takes
            // the stage control's current size.
            if (this.GetConfiguration().SlideshowFullScreen)
            {
                stage.StageSize = Screen.PrimaryScreen.Bounds.Size;
            }
            else
            {
                stage.StageSize = stage.Size;
            }
            // If the chosen engine fails to start, the stage falls back to GDI+; an exception from
            // that second attempt is not caught and leaves StartSlideshow.
            try
            {
                stage.InitializeEngine();
            }
            catch
            {
                stage.EngineType = EngineType.GdiPlus;
                stage.InitializeEngine();
            }
            if (collection != null)
            {
                foreach (string path in collection)
                {
                    // Each path becomes one slide, in the collection's order, with the configured
                    // display and transition times.
                    Slide slide = new Slide
                    {
                        Time = this.GetConfiguration().SlideshowSlideTime,
                        TransitionTime = this.GetConfiguration().SlideshowSlideTransitionTime,
                        ImagePath = path
                    };
                    slide.SetImageTransitionType(this.GetConfiguration().SlideshowImageTransitionType);
                    // With text enabled, each slide shows its full path in bold 10-point Arial,
                    // placed by TextRelativePosition at 0.02, 0.02, with its own transition and
                    // color from the settings.
                    if (this.GetConfiguration().SlideshowShowText)
                    {
                        slide.Text = path;
                        slide.Font = new Font("Arial", 10f, FontStyle.Bold);
                        slide.TextRelativePosition = new PointF(0.02f, 0.02f);
                        slide.SetTextTransitionType(this.GetConfiguration().SlideshowTextTransitionType);
                        slide.FontColor = this.GetConfiguration().SlideshowTextColor;
                    }
                    stage.Slides.Add(slide);
                }
                if (!string.IsNullOrEmpty(startImagePath))
                {
                    stage.SkipTo(startImagePath);
                }
            }
            form.FocusStage();
            stage.Play();
            form.ShowSlideshow(this, this.GetConfiguration().SlideshowFullScreen);
            // This runs only after ShowSlideshow returns, so the camera swing stays off for the
            // whole slideshow.
            this.showroom.CurrentCamera.SwingEnabled = this.swingBeforeSlideshow;
            form.Dispose();
        }

        /// <summary>
        /// ViewImage calls this only while imageViewer is null, so the four handlers are attached
        /// once to the one viewer that is then reused.
        /// </summary>
        private void CreateImageViewer()
        {
            this.imageViewer = new ImageViewerForm();
            this.imageViewer.ImageDeleteRequest += new ImageViewerForm.FileInfoEventHandler(this.OnImageDeleteRequest);
            this.imageViewer.ImageEditRequest += new ImageViewerForm.FileInfoEventHandler(this.OnImageEditRequest);
            this.imageViewer.ImageQuickEditRequest += new ImageViewerForm.QuickEditEventHandler(this.OnImageQuickEditRequest);
            this.imageViewer.StartSlideshowRequest += new ImageViewerForm.FileInfoEventHandler(this.OnStartSlideshowRequest);
        }

        /// <summary>
        /// The given list becomes the viewer's file list and currentFile is loaded before the
        /// viewer is shown modally with this control as owner.
        /// </summary>
        public void ViewImage(string currentFile, List<string> filesCollection)
        {
            if (this.imageViewer == null)
            {
                this.CreateImageViewer();
            }
            this.imageViewer.FilesList = filesCollection;
            this.imageViewer.LoadImage(currentFile);
            this.imageViewer.ShowDialog(this);
        }

        /// <summary>
        /// Any exception from opening the editor is caught and reported back to the viewer by
        /// setting Handled to false.
        /// </summary>
        private void OnImageEditRequest(object sender, ImageViewerForm.FileEventArgs e)
        {
            try
            {
                this.EditImage(e.FileInfo.FullName);
            }
            catch
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Only the first thumbnail found for the file is deleted; when none exists nothing happens
        /// and Handled stays as the viewer set it.
        /// </summary>
        private void OnImageDeleteRequest(object sender, ImageViewerForm.FileEventArgs e)
        {
            try
            {
                List<Thumbnail> thumbnails = Thumbnail.AllThumbnails.GetThumbnail(e.FileInfo.FullName);
                if (thumbnails.Count > 0)
                {
                    this.showroom.DeleteThumbnail(thumbnails[0], false);
                }
            }
            catch
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Handled reports whether the batch dialog closed with OK; showErrors is false on this
        /// path.
        /// </summary>
        private void OnImageQuickEditRequest(object sender, ImageViewerForm.QuickEditEventArgs e)
        {
            e.Handled = this.QuickEditSingleFile(e.FileInfo.FullName, e.Action, false);
        }

        /// <summary>
        /// The viewer's file list is copied into an array so the slideshow gets its own snapshot,
        /// starting at the file the viewer was showing.
        /// </summary>
        private void OnStartSlideshowRequest(object sender, ImageViewerForm.FileEventArgs e)
        {
            try
            {
                string[] collection = new string[this.imageViewer.FilesList.Count];
                this.imageViewer.FilesList.CopyTo(collection);
                this.StartSlideshow(collection, e.FileInfo.FullName);
            }
            catch
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// With any board selection, every selected file is edited; otherwise only
        /// currentThumbnail's file is, and nothing happens when it is null.
        /// </summary>
        private void SelectedBoardImageQuickEditAction(Thumbnail currentThumbnail, QuickEditActions action)
        {
            ShowroomPanel.QuickEditRunning = true;
            if (this.showroom.SelectedThumbnails.Count > 0)
            {
                // Several thumbnails can refer to one file, so duplicates are dropped; without
                // this a file could be rotated or resized twice. Example: a selection of A.jpg,
                // A.jpg and B.jpg gives the input {A.jpg, B.jpg}.
                List<string> collection = new List<string>();
                foreach (Thumbnail thumbnail in this.showroom.SelectedThumbnails)
                {
                    if (!collection.Contains(thumbnail.Info.FullName))
                    {
                        collection.Add(thumbnail.Info.FullName);
                    }
                }
                string[] input = new string[collection.Count];
                collection.CopyTo(input);
                this.QuickEditFiles(input, action);
            }
            else if (currentThumbnail != null)
            {
                this.QuickEditFile(currentThumbnail.Info.FullName, action);
            }
            ShowroomPanel.QuickEditRunning = false;
        }

        /// <summary>
        /// QuickEditFile and QuickEditFiles always show errors; QuickEditSingleFile lets the caller
        /// choose.
        /// </summary>
        private bool QuickEditFile(string file, QuickEditActions action)
        {
            return this.RunQuickEdit(new string[] { file }, action, true);
        }

        private bool QuickEditSingleFile(string file, QuickEditActions action, bool showErrors)
        {
            return this.RunQuickEdit(new string[] { file }, action, showErrors);
        }

        private bool QuickEditFiles(string[] files, QuickEditActions action)
        {
            return this.RunQuickEdit(files, action, true);
        }

        /// <summary>
        /// Maps the action to one batch action, runs it over all files in a modal
        /// BatchProcessDialog, and returns true only when the dialog closes with OK.
        /// </summary>
        private bool RunQuickEdit(string[] files, QuickEditActions action, bool showErrors)
        {
            IBatchAction[] actionArray = new IBatchAction[1];
            switch (action)
            {
                case QuickEditActions.RotateClockwise:
                    actionArray[0] = new RotateFlipBatchAction(RotateFlipType.Rotate90FlipNone);
                    break;

                case QuickEditActions.RotateCounterclockwise:
                    actionArray[0] = new RotateFlipBatchAction(RotateFlipType.Rotate270FlipNone);
                    break;

                case QuickEditActions.FlipHorizontally:
                    actionArray[0] = new RotateFlipBatchAction(RotateFlipType.RotateNoneFlipX);
                    break;

                // Rotate180FlipX has the same effect as a flip on the Y axis, turning the image
                // upside down.
                case QuickEditActions.FlipVertically:
                    actionArray[0] = new RotateFlipBatchAction(RotateFlipType.Rotate180FlipX);
                    break;

                // The three fixed-size cases pass a target width and height; IncreaseBy100 and
                // ReduceBy50 instead pass the factors 2 and 0.5.
                case QuickEditActions.ResizeTo800x600:
                    actionArray[0] = new ResizeBatchAction(800, 600);
                    break;

                case QuickEditActions.ResizeTo1024x768:
                    actionArray[0] = new ResizeBatchAction(1024, 768);
                    break;

                case QuickEditActions.ResizeTo1920x1440:
                    actionArray[0] = new ResizeBatchAction(1920, 1440);
                    break;

                case QuickEditActions.IncreaseBy100:
                    actionArray[0] = new ResizeBatchAction(2f);
                    break;

                case QuickEditActions.ReduceBy50:
                    actionArray[0] = new ResizeBatchAction(0.5f);
                    break;

                case QuickEditActions.AutoFixNormal:
                    actionArray[0] = new AutoFixBatchAction(AutoFixType.Normal);
                    break;

                case QuickEditActions.AutoFixStrong:
                    actionArray[0] = new AutoFixBatchAction(AutoFixType.Strong);
                    break;

                case QuickEditActions.AutoFixStrongest:
                    actionArray[0] = new AutoFixBatchAction(AutoFixType.VeryStrong);
                    break;
            }
            ShowroomPanel.QuickEditRunning = true;
            DialogResult result;
            // The dialog is disposed by the using block before its result is checked.
            using (BatchProcessDialog dialog = new BatchProcessDialog(files, actionArray, showErrors))
                result = dialog.ShowDialog(this);
            // Only after OK are the files refreshed: each path's basket entry is updated and every
            // thumbnail showing it drops its texture, so later drawing does not reuse the texture
            // from before the edit.
            if (result == DialogResult.OK)
            {
                for (int i = 0; i < files.Length; i++)
                {
                    this.ApplicationPanel.Host.UpdateBasketFile(files[i]);
                    foreach (Thumbnail thumbnail in Thumbnail.AllThumbnails.GetThumbnail(files[i]))
                    {
                        thumbnail.RemoveTexture();
                    }
                }
            }
            // The flag is cleared whether or not the dialog ended with OK.
            ShowroomPanel.QuickEditRunning = false;
            return (result == DialogResult.OK);
        }

        private void OnUpdateRequested(object sender, EventArgs e)
        {
            // Skips the refresh while the control is being disposed.
            if (!this.Disposing)
            {
                this.UpdateControls();
            }
        }

        /// <summary>
        /// Paints a menu header item as a white box one pixel larger on each side, a light gray
        /// line along its bottom, and the item's bold 11-point title in the skin's base color.
        /// </summary>
        private void OnMenuHeaderPaint(object sender, PaintEventArgs e)
        {
            // The Graphics object is shared with the rest of the menu paint, so its text hint is
            // saved here and restored at the end.
            TextRenderingHint textRenderingHint = e.Graphics.TextRenderingHint;
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            SkinnedForm topLevelControl = this.TopLevelControl as SkinnedForm;
            Font font = new Font(this.Font.FontFamily, 11f, FontStyle.Bold);
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            Rectangle contentRectangle = item.ContentRectangle;
            // Example: a content rectangle at (10, 5) of 100 x 20 becomes (9, 4) of 102 x 22, and
            // the gray line is drawn at y 25.
            contentRectangle.Width += 2;
            contentRectangle.Height += 2;
            contentRectangle.Y--;
            contentRectangle.X--;
            e.Graphics.FillRectangle(Brushes.White, contentRectangle);
            using (Pen pen = new Pen(Color.LightGray))
                e.Graphics.DrawLine(pen, contentRectangle.Left, contentRectangle.Bottom - 1, contentRectangle.Right, contentRectangle.Bottom - 1);
            // The text area then moves 5 pixels right and narrows by 5, then shifts up and left by
            // one: from (9, 4, 102, 22) it ends at (13, 3, 97, 22).
            int width = 5;
            contentRectangle.Width -= width;
            contentRectangle.X += width;
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            // The title is centered vertically and cut with an ellipsis when it is too wide.
            format.Trimming = StringTrimming.EllipsisCharacter;
            contentRectangle.X--;
            contentRectangle.Y--;
            // Without a SkinnedForm as the top-level control no title is drawn, only the
            // background and the line.
            if (topLevelControl != null)
            {
                using (SolidBrush brush = new SolidBrush(topLevelControl.SkinDesign.BasicBaseColor))
                    e.Graphics.DrawString(item.Text, font, brush, contentRectangle, format);
            }
            font.Dispose();
            format.Dispose();
            e.Graphics.TextRenderingHint = textRenderingHint;
        }

        private void InitializeTextFormat()
        {
            // Progress text is centered both ways in 7-point bold, using the control's font name.
            this.progressFormat = new StringFormat();
            this.progressFormat.Alignment = StringAlignment.Center;
            this.progressFormat.LineAlignment = StringAlignment.Center;
            this.progressFont = new Font(this.Font.Name, 7f, FontStyle.Bold);
        }

        private string TruncateTitle(string title)
        {
            return this.TruncateText(title, this.maxTitleLength, this.titleEllipsis);
        }

        /// <summary>
        /// Null is returned as is. With ellipsis the three dots count toward maxLength: for
        /// maxLength 20, text of up to 17 characters is unchanged, and a 25-character text keeps
        /// its first 17 characters plus "...", 20 in all.
        /// </summary>
        private string TruncateText(string text, int maxLength, bool ellipsis)
        {
            if (text != null)
            {
                int length = ellipsis ? (maxLength - 3) : maxLength;
                if (text.Length > length)
                {
                    string suffix = ellipsis ? "..." : "";
                    text = text.Substring(0, length) + suffix;
                }
            }
            return text;
        }

        /// <summary>
        /// The three folder handlers pass draggedFolders to AddFolders and differ only in the two
        /// flags: true/false, true/true and false/true.
        /// </summary>
        private void OnAddFolderClick(object sender, EventArgs e)
        {
            this.AddFolders(this.draggedFolders, true, false);
        }

        private void OnAddFolderWithSubfoldersClick(object sender, EventArgs e)
        {
            this.AddFolders(this.draggedFolders, true, true);
        }

        private void OnAddSubfoldersOnlyClick(object sender, EventArgs e)
        {
            this.AddFolders(this.draggedFolders, false, true);
        }
    }
}
