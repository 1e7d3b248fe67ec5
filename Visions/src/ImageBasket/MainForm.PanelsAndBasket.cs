/*
 * Creates the showroom, sharing and editor panels, hosts them in their containers, and fills the
 * image basket. HostPanel gives every panel this form as its host, docks it to fill its container
 * and routes its file events to OnHostReportsFileEvent. PrepareBasket makes sure the window handle
 * exists, then queues the saved basket files onto the window's thread. LoadBasketImage runs on a
 * worker: it builds a thumbnail, then returns to the window's thread to add the image and refresh
 * the progress bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Dranefen.General;
using Dranefen.General.Threading;
using Dranefen.GUI;
using Dranefen.Thumbnails;
using Dranefen.Showroom;
using Dranefen.Update;
using Dranefen.Flickr;
using Dranefen.Editor;

namespace ImageBasket
{
    internal partial class MainForm
    {
        private delegate void ShowUpdateErrorHandler(Exception error);

        private delegate void ShowVersionUpdateHandler(ProductVersion newVersion, ProductVersion currentVersion);

        #region Panels

        private void LaunchShowroomPanel()
        {
            m_ShowroomPanel = new ShowroomPanel();
            m_ShowroomPanel.EditImageRequested += OnEditImageRequested;

            HostPanel(m_ShowroomPanel, showroomHostedPanel);
        }

        private void LaunchFlickrPanel()
        {
            m_FlickrPanel = new FlickrPanel();
            m_FlickrPanel.EditFlickrPhotoRequested += OnEditFlickrPhotoRequested;

            HostPanel(m_FlickrPanel, sharingHostedPanel);
        }

        private void CreateEditorPanel(string filename)
        {
            m_EditorPanel = new EditorPanel();

            HostPanel(m_EditorPanel, editorHostedPanel);

            // With a null filename the editor panel is created and hosted but left without an
            // image.
            if (filename != null)
                m_EditorPanel.SetImage(filename);
        }

        /// <summary>
        /// The host, docking and event are set before the panel joins the container's controls, so
        /// it is already wired when it is first shown.
        /// </summary>
        private void HostPanel(BaseApplicationPanel panel, HostedPanel hostedPanel)
        {
            panel.Host = this;
            panel.Dock = DockStyle.Fill;
            panel.FileEvent += OnHostReportsFileEvent;

            hostedPanel.Controls.Add(panel);
        }

        /// <summary>
        /// Runs on the drag-hover idle command's thread
        /// </summary>
        private void SwitchToDragHoverPanel(object sender, EventArgs e)
        {
            // ShowPanelAction is marshalled to the window's thread with the drag-hover panel as
            // its single argument.
            if (IsHandleCreated) // the window may have closed meanwhile
                InvokeManager.Generic.InvokeMethod(this, ShowPanelAction, new object[] { m_DragHoverPanel });
        }

        #endregion

        #region Basket

        private void PrepareBasket()
        {
            // The basket's worker and the update check hand their results to the window's thread
            if (!IsHandleCreated)
                CreateHandle();

            // A WinForms TrackBar throws ArgumentOutOfRangeException if the stored size lies
            // outside its Minimum to Maximum range.
            basketSizeTrackBar.Value = MainApplication.Configuration.BasketImagesSize;

            // The images load once the start-up work has set up the thumbnails' quality and cache, which their worker uses
            string[] files = MainApplication.Configuration.BasketState;
            // BeginInvoke needs the handle created above; the delegate runs when the window's
            // message loop reaches it, not during this call.
            BeginInvoke(new MethodInvoker(delegate
            {
                foreach (string file in files)
                    AddImageToBasket(file);

                // The status is refreshed once, after every saved file has been handed to
                // AddImageToBasket.
                UpdateBasketStatus();
            }));
        }

        private void UpdateCachedSortOptions()
        {
            // Nothing in the suite keeps sort options to cache
        }

        private void RestoreWindow()
        {
            GlobalConfiguration conf = MainApplication.Configuration;

            // Manual start position makes WinForms honour the stored Location instead of placing
            // the window itself.
            StartPosition = FormStartPosition.Manual;
            Location = new Point(conf.MainFormWindowLocationX, conf.MainFormWindowLocationY);
            Size = new Size(conf.MainFormWindowWidth, conf.MainFormWindowHeight);
            WindowState = conf.MainFormWindowState;

            m_IsWindowSizable = true;
        }

        private void UpdateBasketStatus()
        {
            // The bar is shown only while fewer images are processed than loaded, and in that case
            // the loaded count is above zero. For example, 3 of 8 gives 3 * 100 / 8 = 37 by
            // integer division.
            bool loading = m_BasketProcessedImagesCount < m_BasketLoadedImagesCount;

            progressBar.Visible = loading;
            progressBar.Value = loading ? m_BasketProcessedImagesCount * 100 / m_BasketLoadedImagesCount : 0;

            // The caption counts the images actually in the flow panel, so files that failed or
            // were duplicates are not included.
            captionLabel.Text = string.Format("Basket: {0} images", basketFlowPanel.Images.Count);
        }

        /// <summary>
        /// Runs on the basket's worker: makes the image's thumbnail, then adds it on the window's thread
        /// </summary>
        private void LoadBasketImage(QueuedThreadState state)
        {
            string file = (string)state.Parameters[0];
            GraphicImage image = new GraphicImage();

            // The tag keeps the source path, while the picture shown is the cached thumbnail file.
            image.Tag = file;

            try
            {
                // Any exception from the thumbnail or the image update drops the file rather than
                // stopping the worker.
                image.UpdateImage(ThumbnailsManager.GetThumbnail(file, MainApplication.Configuration.ThumbnailsSize).ThumbnailPath);
            }
            catch (Exception)
            {
                image = null; // not an image
            }

            InvokeManager.Generic.InvokeMethod(this, delegate
            {
                // The count rises for every file, including failed and duplicate ones, so the
                // processed count can still catch up with the loaded count.
                m_BasketProcessedImagesCount++;

                // A path already in the basket is not added a second time.
                if (image != null && !m_BasketItems.ContainsKey(file))
                {
                    m_BasketItems.Add(file, image);
                    basketFlowPanel.Images.Add(image);
                }

                UpdateBasketStatus();
            });
        }

        #endregion
    }
}
