using System;
using System.Threading;
using System.Drawing;
using Dranefen.ImageIO.Filtering;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.ImageIO
{
    /// <summary>
    /// Class to process many images using some filters.
    /// </summary>
    public sealed class BatchProcessor
    {
        #region Fields

        FilterProcessor filterProcessor;
        Bitmap          batchBitmap;
        Thread          filterThread;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="BatchProcessor"/> class.
        /// </summary>
        /// <param name="image">Image, on which filters will be applied.</param>
        public BatchProcessor(Bitmap image)
        {
            // The processor gets this same bitmap, so filters change the image that Bitmap
            // returns.
            this.batchBitmap = image;
            this.filterProcessor = new FilterProcessor(image);
            this.SetupFilterProcessor();
        }

        #region Privates

        /// <summary>
        /// Sets important FilterProcessor handlers.
        /// </summary>
        private void SetupFilterProcessor()
        {
            // Every handler is attached once per instance, and this runs only from the
            // constructor.
            this.filterProcessor.FilterInitializing += new EventHandler(filterProcessor_FilterInitializing);
            this.filterProcessor.FilterFinalizing += new EventHandler(filterProcessor_FilterFinalizing);
            this.filterProcessor.FilterStarted += new EventHandler(filterProcessor_FilterStarted);
            this.filterProcessor.FilterCompleted += new EventHandler(filterProcessor_FilterCompleted);
            this.filterProcessor.FilterProgress += new EventHandler<FilterProgressEventArgs>(filterProcessor_FilterProgress);
            this.filterProcessor.FilterAborted += new EventHandler(filterProcessor_FilterAborted);
        }
        #endregion

        #region FilterProcessor event handlers

        void filterProcessor_FilterAborted(object sender, EventArgs e)
        {
        }
        void filterProcessor_FilterProgress(object sender, FilterProgressEventArgs e)
        {
        }

        void filterProcessor_FilterCompleted(object sender, EventArgs e)
        {
        }

        void filterProcessor_FilterStarted(object sender, EventArgs e)
        {
        }

        void filterProcessor_FilterFinalizing(object sender, EventArgs e)
        {
        }

        void filterProcessor_FilterInitializing(object sender, EventArgs e)
        {
        }
        #endregion

        #region Public members

        /// <summary>
        /// Gets image bitmap.
        /// </summary>
        public Bitmap Bitmap
        {
            get { return this.batchBitmap; }
        }

        /// <summary>
        /// Occurs when the action taken by the <see cref="BatchProcessor"/> has started.
        /// </summary>
        /// <remarks>
        /// In presence of multiple actions it is raised before each action.
        /// </remarks>
        public event EventHandler ActionStarted;
        /// <summary>
        /// Raised on whatever thread runs the batch, so UI subscribers must marshal back
        /// themselves.
        /// </summary>
        private void OnActionStarted()
        {
            if (ActionStarted != null)
            {
                ActionStarted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the action taken by the <see cref="BatchProcessor"/> has finished.
        /// </summary>
        /// <remarks>
        /// In presence of multiple actions it is raised after each action.
        /// </remarks>
        public event EventHandler ActionFinished;
        private void OnActionFinished()
        {
            if (ActionFinished != null)
            {
                ActionFinished(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Starts applying the action to the regions of the image in a separate thread.
        /// </summary>
        public void Apply(IBatchFilterAction action, Rectangle[] regions)
        {
            this.filterThread = new Thread(ApplyBatchActions);
            this.filterThread.Start(new object[] { action, regions });
        }

        /// <summary>
        /// Aborts the action taken by the <see cref="BatchProcessor"/>.
        /// </summary>
        /// <remarks>
        /// It must be called when chain-action is taking.
        /// </remarks>
        public void Abort()
        {
            // When no batch thread exists this does nothing.
            if (this.filterThread != null)
            {
                // The abort raises ThreadAbortException inside ApplyBatchActions, so
                // ActionFinished is not raised for an aborted run.
                this.filterThread.Abort();
                // Join gives up after 3000 ms and returns either way, so the thread may still be
                // running when Abort returns.
                this.filterThread.Join(3000); // Wait for three seconds...
            }
        }
        #endregion

        /// <summary>
        /// The main <see cref="BatchProcessor"/> methods, that occurs in separate thread.
        /// </summary>
        /// <param name="state">A state, that was in separate thread(an object, of filter array and region).</param>
        private void ApplyBatchActions(object state)
        {
            // Raised before the state is unpacked, so listeners hear a start even when a bad state
            // then throws.
            OnActionStarted();

            // State must be an object[] holding the IBatchFilterAction at index 0 and the
            // Rectangle[] regions at index 1.
            object[] arguments = state as object[];
            IBatchFilterAction action = arguments[0] as IBatchFilterAction;
            Rectangle[] regions = arguments[1] as Rectangle[];

            // The whole image size is given so each action can scale its parameters to the full
            // picture, not to one region.
            BatchFilterAction[] batchActions = action.GetFilterParameters(new GlobalBatchParams(batchBitmap.Size));
            // Actions run in returned order on the same bitmap, so each filter sees the output of
            // the one before it.
            foreach (BatchFilterAction batchAction in batchActions)
            {
                this.filterProcessor.Apply(batchAction.Plugin, batchAction.Parameters,
                                           regions, true);
            }

            // Reached only when every action returns normally; an exception skips this event.
            OnActionFinished();
        }
    }
}
