/*
 * Starts the image viewer from command-line flags. After the visual-style setup and the version
 * check, it reads the arguments in order. /image opens a viewer over every image in that file's
 * folder, and /fromlist opens one over a saved temp list. If /print came earlier, both send their
 * images to the print dialog instead. Static handlers answer the viewer's requests: delete removes
 * the file, edit starts QuickEditor.exe, quick edit runs a one-file BatchProcessDialog, and
 * slideshow saves the folder's list to a temp file and starts SlideShowLauncher.exe. Each handler
 * reports success through e.Handled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using Dranefen.BatchProcessor;
using Dranefen.General;
using Dranefen.GlobalConfiguration;
using Dranefen.GUI;

namespace Dranefen.ImageViewer
{
	static class Program
	{
		/// <summary>
		/// Split on ';' into the filters for Files.ListFilesRaw; both folder-listing helpers use
		/// it, so the viewer and the slideshow see the same formats.
		/// </summary>
		private static readonly string s_KnownImageExtensions = "*.jpg;*.jpeg;*.png;*.tif;*.tiff;*.gif;*.bmp";

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            Application.EnableVisualStyles();
			// Both calls come before any form or message box is created, as the second one
			// requires.
			Application.SetCompatibleTextRenderingDefault(false);

			// Validate the global configuration
			if (VersionValidator.Validate() == false)
				return;

			// Get all the arguments
			bool bPrintImages = false;

			// With no arguments Main returns without showing a window.
			if (args.Length > 0)
			{
				// Each /image or /fromlist that is not printed replaces this form, so only the
				// last one built is run.
				ImageViewerForm frmViewer = null;

				for (int index = 0; index < args.Length; index++)
				{
					// /print affects only the flags after it. For example, "/print /image a.jpg"
					// prints a.jpg, while "/image a.jpg /print" opens the viewer.
					if (args[index].Trim() == "/print")
					{
						bPrintImages = true;
						continue;
					}
					//Launch Image Viewer with a selected image
					if (args[index].Trim() == "/image")
					{
						// The file path is the next argument. Advancing the index here keeps the
						// loop from reading that path as a flag. A relative path is made full, so
						// its folder can be listed and the file found in that list.
						string fileName = Path.GetFullPath(args[++index]);

						// Lists only the top level of the file's folder, so the viewer can browse
						// the neighbouring images, starting at fileName.
						if (bPrintImages == false)
						{
							string[] files = GetFilesFromFolder(Path.GetDirectoryName(fileName), SearchOption.TopDirectoryOnly);

							frmViewer = new ImageViewerForm(files, fileName, true);
						}
						//Launch Print dialog instead of Image Viewer
						else
						{
							PrintImages(new string[]{ fileName });
						}
					}
					else if (args[index].Trim() == "/fromlist")
					{
						// The argument after /fromlist names a temp list like the one
						// Files.SaveListToTemp returns, and ++index stops the loop from reading it
						// as a flag. The flag must be followed by that name, or args[++index]
						// throws IndexOutOfRangeException.
						string[] imageList = Files.LoadListFromTemp(args[++index]);
						if ((imageList == null) || (imageList.Length == 0))
						{
							MsgBox.Show("No images selected for preview.", "No Images Selected", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
						else
						{
							//Launch Image Viewer
							if (bPrintImages == false)
								frmViewer = new ImageViewerForm(imageList, true);
							//Launch Print dialog instead of Image Viewer
							else
								PrintImages(imageList);
						}
					}
				}

				if (frmViewer != null)
				{
					// The configured skin colour is applied before the form is shown.
					frmViewer.SkinDesign.ApplyColorToAll(MainApplication.Configuration.SkinBaseColor);

					// Handlers are attached only to the form that is run.
					AttachEventsToViewer(frmViewer);
					Application.Run(frmViewer);
				}
			}
		}

		private static void AttachEventsToViewer(ImageViewerForm imageViewer)
		{
			imageViewer.ImageDeleteRequest += new ImageViewerForm.FileInfoEventHandler(imageViewer_ImageDeleteRequest);
			imageViewer.ImageEditRequest += new ImageViewerForm.FileInfoEventHandler(imageViewer_ImageEditRequest);
			imageViewer.ImageQuickEditRequest += new ImageViewerForm.QuickEditEventHandler(imageViewer_ImageQuickEditRequest);
			imageViewer.StartSlideshowRequest += new ImageViewerForm.FileInfoEventHandler(imageViewer_StartSlideshowRequest);
		}

        /// <summary>
        /// Saves the folder's image paths to a temp list and returns the name that
        /// SlideShowLauncher.exe receives after /fromlist.
        /// </summary>
        static string CreateImageListFromFolder(string path, SearchOption searchOption)
        {
            string[] filters = s_KnownImageExtensions.Split(';');

            string[] files = Files.ListFilesRaw(path, filters, searchOption).ToArray();

            return Files.SaveListToTemp(files);
        }

        static string[] GetFilesFromFolder(string path, SearchOption searchOption)
        {
            string[] filters = s_KnownImageExtensions.Split(';');

            return Files.ListFilesRaw(path, filters, searchOption).ToArray();
        }

		/// <summary>
		/// Null or empty input does nothing. The dialog title is the file name when there is one
		/// image, otherwise "Multiple Files".
		/// </summary>
		static void PrintImages(string[] images)
		{
			if ((images != null) && (images.Length > 0))
			{
				List<string> printFiles = new List<string>(images.Length);
				printFiles.AddRange(images);
				MainApplication.ShowPrintDialog(printFiles,
                    images.Length == 1 ? Path.GetFileName(images[0]) : "Multiple Files", null);
			}
		}

		/// <summary>
		/// Lists the current image's own folder rather than the viewer's list, so the slideshow
		/// covers that whole folder. Both paths are quoted so that spaces do not split them into
		/// more arguments.
		/// </summary>
		private static void imageViewer_StartSlideshowRequest(object sender, ImageViewerForm.FileEventArgs e)
		{
			try
			{
                string imageList = CreateImageListFromFolder(Path.GetDirectoryName(e.FileInfo.FullName), SearchOption.TopDirectoryOnly);

                // Launch slideshow
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(
                    Path.Combine(MainApplication.ApplicationLocation, "SlideShowLauncher.exe"), string.Format("/firstimage \"{0}\" /fromlist \"{1}\"", e.FileInfo.FullName, imageList)));

				e.Handled = true;
			}
			catch (Exception ex)
			{
				// Any failure, from listing the folder to starting the process, leaves Handled
				// false.
				MsgBox.Show(string.Format("Failed to launch slideshow.\n\nError: {0}", ex.Message), "Failed to Launch Slideshow",
					MessageBoxButtons.OK, MessageBoxIcon.Error, sender as Control);
				e.Handled = false;
			}
		}

		private static void imageViewer_ImageQuickEditRequest(object sender, ImageViewerForm.QuickEditEventArgs e)
		{
			// A one-element array, since BatchProcessDialog takes a sequence of actions; only
			// actions[0] is set.
			IBatchAction[] actions = new IBatchAction[1];

			switch (e.Action)
			{
				case QuickEditActions.RotateClockwise:
					actions[0] = new RotateFlipBatchAction(RotateFlipType.Rotate90FlipNone);
					break;
				case QuickEditActions.RotateCounterclockwise:
					actions[0] = new RotateFlipBatchAction(RotateFlipType.Rotate270FlipNone);
					break;
				case QuickEditActions.FlipHorizontally:
					actions[0] = new RotateFlipBatchAction(RotateFlipType.RotateNoneFlipX);
					break;
				case QuickEditActions.FlipVertically:
					// Rotating by 180 and then flipping on X gives the same result as a vertical
					// flip.
					actions[0] = new RotateFlipBatchAction(RotateFlipType.Rotate180FlipX);
					break;
				case QuickEditActions.ResizeTo800x600:
					actions[0] = new ResizeBatchAction(800, 600);
					break;
				case QuickEditActions.ResizeTo1024x768:
					actions[0] = new ResizeBatchAction(1024, 768);
					break;
				case QuickEditActions.ResizeTo1920x1440:
					actions[0] = new ResizeBatchAction(1920, 1440);
					break;
				// Scale factors: 2.0 doubles each side, which is a 100% increase, and 0.5 halves
				// each side.
				case QuickEditActions.IncreaseBy100:
					actions[0] = new ResizeBatchAction(2.0f);
					break;
				case QuickEditActions.ReduceBy50:
					actions[0] = new ResizeBatchAction(0.5f);
					break;
				case QuickEditActions.FixBrightness:
					actions[0] = new AutoFixBatchAction(AutoFixType.Brightness);
					break;
				case QuickEditActions.FixLevels:
					actions[0] = new AutoFixBatchAction(AutoFixType.Levels);
					break;
				case QuickEditActions.RemoveNoise:
					actions[0] = new AutoFixBatchAction(AutoFixType.RemoveNoise);
					break;
			}

			if (actions != null)
			{
                // Runs modally on just this file; Handled becomes true only when the dialog closes
                // with OK.
                BatchProcessDialog frmExec = new BatchProcessDialog(new string[] { e.FileInfo.FullName }, actions, true);

                DialogResult dr = frmExec.ShowDialog();
				e.Handled = (dr == DialogResult.OK);
			}
			else
				e.Handled = false;
		}

		/// <summary>
		/// The path is quoted inside the /image argument; the editor is started and not waited on,
		/// so Handled true means only that it launched.
		/// </summary>
		private static void imageViewer_ImageEditRequest(object sender, ImageViewerForm.FileEventArgs e)
		{
			try
			{
				// Launch quick editor application
				System.Diagnostics.Process.Start(Path.Combine(MainApplication.ApplicationLocation, "QuickEditor.exe"), 
					string.Format("/image \"{0}\"", e.FileInfo.FullName));

				e.Handled = true;
			}
			catch (Exception ex)
			{
				MsgBox.Show(string.Format("Cannot open image '{0}' for edit.\n\nError: {1}", e.FileInfo.FullName, ex.Message),
					"Unable to Edit Image", MessageBoxButtons.OK, MessageBoxIcon.Error, sender as Control);
				e.Handled = false;
			}
		}

		private static void imageViewer_ImageDeleteRequest(object sender, ImageViewerForm.FileEventArgs e)
		{
			try
			{
				// File.Delete does not throw when the file is already gone, so that case also
				// reports Handled true.
				File.Delete(e.FileInfo.FullName);
				e.Handled = true;
			}
			catch (Exception ex)
			{
				MsgBox.Show(string.Format("Failed to delete file '{0}'.\n\nError: {1}", e.FileInfo.FullName, ex.Message),
					"Failed to Delete", MessageBoxButtons.OK, MessageBoxIcon.Error, sender as Control);
				e.Handled = false;
			}
		}
	}
}
