namespace Dranefen.PluginsInterface.Filtering
{
    /// <summary>
    /// The part of the bounds, that one call of a filter processes.
    /// </summary>
    public interface IProcessedPartDetails
    {
        /// <summary>
        /// Gets the first row of the part, for each bound.
        /// </summary>
        int[] PartTop { get; }

        /// <summary>
        /// Gets the row after the last row of the part, for each bound.
        /// </summary>
        int[] PartBottom { get; }

        /// <summary>
        /// Gets or sets the count of pixels, that the filter has done.
        /// </summary>
        long CompletedPixels { get; set; }
    }
}
