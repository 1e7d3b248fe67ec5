namespace Dranefen.Update
{
    using System;

    public class ItemUpdateEventArgs : EventArgs
    {
        private IVersionComparable _currentItem;

        public ItemUpdateEventArgs(IVersionComparable currentItem)
        {
            this._currentItem = currentItem;
        }

        public IVersionComparable CurrentItem
        {
            get { return this._currentItem; }
        }
    }
}
