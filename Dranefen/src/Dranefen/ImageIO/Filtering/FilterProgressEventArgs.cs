using System;

namespace Dranefen.ImageIO.Filtering
{
    /// <summary>
    /// Data of the <see cref="FilterProcessor.FilterProgress"/> event.
    /// </summary>
    public sealed class FilterProgressEventArgs : EventArgs
    {
        int percent;

        public FilterProgressEventArgs(int percent)
        {
            this.percent = percent;
        }

        /// <summary>
        /// Gets the done part of the filter, in percent.
        /// </summary>
        public int Percent
        {
            get { return this.percent; }
        }
    }
}
