#region Using Directives

using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Dranefen.General;

#endregion

namespace Dranefen.GUI
{
    #region Splash Class

    /// <summary>
    /// Shows SplashImage on its own thread until Close is called.
    /// </summary>
    public class Splash : IDisposable
    {
        private Thread thread;
        private LayeredForm imageForm;

        private int opacity;
        private bool fade = true;
        private int opacitySteps = 10;
        private Bitmap splashImage;
        private bool closePending;
        private readonly Object objLock = new Object();

        #region Constructor

        static Splash()
        {
        }

        #endregion

        #region Public Constructors

        public Splash()
        {
        }

        #endregion

        #region Public Properties

        public int OpacitySteps
        {
            get { return opacitySteps; }
            set { opacitySteps = value; }
        }

        public bool Fade
        {
            get { return fade; }
            set { fade = value; }
        }

        public Bitmap SplashImage
        {
            get { return splashImage; }
            set { splashImage = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Starts the thread that displays and fades in the splash image.
        /// Typically called before our main-window is displayed to the user
        /// </summary>
        public void Show()
        {
            if (SplashImage == null) throw new Exception(c.w("UwBwAGwAYQBzAGgAIABpAG0AYQBnAGUAIABpAHMAIAB1AG4AZABlAGYAaQBuAGUAZAAuAA=="));
            // A second call while a splash thread exists does nothing.
            if (thread != null)
                return;

            thread = new Thread(DoSplash);
            thread.Priority = ThreadPriority.Highest;
            thread.Start();
        }

        #region Close

        /// <summary>
        /// Called from our MainWindow when we are done loading the application
        /// </summary>
        public void Close()
        {
            // Sets the flag and waits for the splash thread, which polls it and disposes the form
            // itself, so the form has left the open forms before the caller goes on (a dialog shown
            // next walks them).
            closePending = true;
            if (thread != null)
                thread.Join();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Dispose of our object
        /// </summary>
        public void Dispose()
        {
            // Close waits for the splash thread to end, so the form is disposed on the thread that
            // created it and the lock below finds none left.
            Close();
            lock (objLock)
            {
                Memory.DisposeObject(imageForm);
                imageForm = null;
            }
        }

        #endregion

        #endregion

        #region Private Methods

        #region DoSplash

        private void DoSplash()
        {
            if (Fade)
            {
                // Fading always starts from fully transparent.
                opacity = 0;
            }

            lock (objLock)
            {
                imageForm = new LayeredForm();
                imageForm.Size = SplashImage.Size;
                imageForm.TopLevel = true;
                imageForm.ShowInTaskbar = false;
                imageForm.StartPosition = FormStartPosition.CenterScreen;
                imageForm.Show();
            }

            if (Fade)
            {
                lock (objLock)
                {
                    // Opacity climbs from 0 by OpacitySteps every 10 ms; with the default of 10
                    // that is 26 frames (0 to 250), about 260 ms. A step of zero or less never
                    // reaches 255, so the loop runs until Close.
                    while ((opacity < 255) && (!closePending))
                    {
                        imageForm.SetBitmap(SplashImage, opacity);
                        opacity += OpacitySteps;
                        Thread.Sleep(10);
                    }

                    if (!closePending)
                    {
                        // The last fade step can stop below 255 (250 with the default), so the
                        // image is drawn once fully opaque.
                        imageForm.SetBitmap(SplashImage, 255);
                    }
                }

                // This wait is outside the lock, so Dispose is not held up while the image stays
                // on screen.
                while (!closePending)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
            else
            {
                imageForm.SetBitmap(SplashImage, 255);
                while (!closePending)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
            }
            // The form is disposed on the thread that created and showed it.
            imageForm.Dispose();
            imageForm = null;
        }

        #endregion

        #endregion
    }

    #endregion
}
