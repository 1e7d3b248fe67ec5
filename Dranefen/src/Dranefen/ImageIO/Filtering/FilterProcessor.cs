using System;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.ImageIO.Filtering
{
    /// <summary>
    /// Applies filter plugins to a bitmap.
    /// </summary>
    public sealed class FilterProcessor
    {
        #region Fields

        Bitmap bitmap;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterProcessor"/> class.
        /// </summary>
        /// <param name="image">Image, whose pixels the filters change.</param>
        public FilterProcessor(Bitmap image)
        {
            this.bitmap = image;
        }

        #region Public members

        /// <summary>
        /// Applies a filter to regions of the image.
        /// </summary>
        /// <param name="plugin">Filter to apply.</param>
        /// <param name="parameters">Parameters of the filter.</param>
        /// <param name="regions">Regions of the image to change.</param>
        /// <param name="wait">Every caller waits: the filter is applied on the calling thread.</param>
        public void Apply(CommonFilteringPlugin plugin, FilterParameters parameters, Rectangle[] regions, bool wait)
        {
            try
            {
                OnFilterInitializing();

                Rectangle whole = new Rectangle(Point.Empty, this.bitmap.Size);
                Rectangle[] bounds = new Rectangle[regions.Length];
                int[] tops = new int[regions.Length];
                int[] bottoms = new int[regions.Length];
                long pixels = 0;
                for (int b = 0; b < regions.Length; b++)
                {
                    bounds[b] = Rectangle.Intersect(regions[b], whole);
                    tops[b] = bounds[b].Top;
                    bottoms[b] = bounds[b].Bottom;
                    pixels += (long)bounds[b].Width * bounds[b].Height;
                }

                // The copy is taken before the bitmap is locked for writing.
                Bitmap copy = plugin.RequiresSourceCopy ? this.bitmap.Clone(whole, PixelFormat.Format32bppArgb) : null;
                Surface target = new Surface(this.bitmap);
                Surface source = (copy != null) ? new Surface(copy) : target;
                try
                {
                    OnFilterStarted();
                    plugin.Process(source, target, parameters, new ProcessArguments(bounds),
                                   new ProcessedPartDetails(this, tops, bottoms, pixels));
                    OnFilterCompleted();
                }
                finally
                {
                    OnFilterFinalizing();
                    if (copy != null)
                    {
                        source.Dispose();
                        copy.Dispose();
                    }
                    // Unlocking writes the result back into the bitmap.
                    target.Dispose();
                }
            }
            catch (ThreadAbortException)
            {
                OnFilterAborted();
            }
        }

        public event EventHandler FilterInitializing;
        private void OnFilterInitializing()
        {
            if (FilterInitializing != null)
            {
                FilterInitializing(this, EventArgs.Empty);
            }
        }

        public event EventHandler FilterStarted;
        private void OnFilterStarted()
        {
            if (FilterStarted != null)
            {
                FilterStarted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the done part of the filter has grown by one percent.
        /// </summary>
        public event EventHandler<FilterProgressEventArgs> FilterProgress;
        private void OnFilterProgress(int percent)
        {
            if (FilterProgress != null)
            {
                FilterProgress(this, new FilterProgressEventArgs(percent));
            }
        }

        public event EventHandler FilterCompleted;
        private void OnFilterCompleted()
        {
            if (FilterCompleted != null)
            {
                FilterCompleted(this, EventArgs.Empty);
            }
        }

        public event EventHandler FilterFinalizing;
        private void OnFilterFinalizing()
        {
            if (FilterFinalizing != null)
            {
                FilterFinalizing(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs when the thread applying a filter is aborted.
        /// </summary>
        public event EventHandler FilterAborted;
        private void OnFilterAborted()
        {
            if (FilterAborted != null)
            {
                FilterAborted(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// The rows, that the plugin processes (all rows of each bound), and the count of done pixels.
        /// </summary>
        private sealed class ProcessedPartDetails : IProcessedPartDetails
        {
            FilterProcessor processor;
            int[]           partTop;
            int[]           partBottom;
            long            totalPixels;
            long            completedPixels;
            int             percent;

            public ProcessedPartDetails(FilterProcessor processor, int[] partTop, int[] partBottom, long totalPixels)
            {
                this.processor = processor;
                this.partTop = partTop;
                this.partBottom = partBottom;
                this.totalPixels = totalPixels;
            }

            public int[] PartTop
            {
                get { return this.partTop; }
            }

            public int[] PartBottom
            {
                get { return this.partBottom; }
            }

            public long CompletedPixels
            {
                get { return this.completedPixels; }
                set
                {
                    this.completedPixels = value;
                    int done = (int)(value * 100 / this.totalPixels);
                    if (done != this.percent)
                    {
                        this.percent = done;
                        this.processor.OnFilterProgress(done);
                    }
                }
            }
        }
    }
}
