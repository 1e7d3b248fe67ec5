/*
 * Event arguments built from an item implementing IVersionComparable.
 */
namespace Dranefen.Update
{
    using System;

    public class ItemUpdateEventArgs : EventArgs
    {
        public ItemUpdateEventArgs(IVersionComparable currentItem)
        {
        }
    }
}
