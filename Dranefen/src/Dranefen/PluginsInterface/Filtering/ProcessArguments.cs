using System.Drawing;

namespace Dranefen.PluginsInterface.Filtering
{
    /// <summary>
    /// What a filter is asked to process.
    /// </summary>
    public sealed class ProcessArguments
    {
        Rectangle[] bounds;

        public ProcessArguments(Rectangle[] bounds)
        {
            this.bounds = bounds;
        }

        /// <summary>
        /// Gets the regions of the picture, that the filter changes.
        /// </summary>
        public Rectangle[] Bounds
        {
            get { return this.bounds; }
        }
    }
}
