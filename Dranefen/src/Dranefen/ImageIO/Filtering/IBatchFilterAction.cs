namespace Dranefen.ImageIO.Filtering
{
    /// <summary>
    /// Batch action, that is done by filters.
    /// </summary>
    public interface IBatchFilterAction
    {
        /// <summary>
        /// Returns the filters to apply, in order, with parameters for the whole picture.
        /// </summary>
        BatchFilterAction[] GetFilterParameters(GlobalBatchParams batchParams);
    }
}
