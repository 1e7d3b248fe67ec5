/*
 * Carries progress for a batch of items: the current item plus completed and total counts, from
 * which a percentage is derived.
 */
namespace Dranefen.Update
{
    public sealed class ProgressEventArgs : ItemUpdateEventArgs
    {
        private int _totalItems;
        private int _completedItems;

        public ProgressEventArgs(IVersionComparable currentItem, int completedItems, int totalItems) : base(currentItem)
        {
            this._completedItems = completedItems;
            this._totalItems = totalItems;
        }

        public int TotalItems
        {
            get { return this._totalItems; }
        }

        public int CompletedItems
        {
            get { return this._completedItems; }
        }

        /// <summary>
        /// For example, 3 of 12 gives 25; because this is float division, a zero total yields NaN
        /// or infinity instead of an exception.
        /// </summary>
        public float PercentsCompleted
        {
            get { return (((float) this._completedItems)/this._totalItems)*100; }
        }
    }
}
