using System.ComponentModel;
using System.Drawing;

namespace ImageBasket
{
    /// <summary>
    /// Raised before the basket's general menu shows at MouseLocation; Cancel keeps it closed
    /// </summary>
    public class ContextEventArgs : CancelEventArgs
    {
        private readonly Point m_MouseLocation;

        public ContextEventArgs(Point mouseLocation)
        {
            m_MouseLocation = mouseLocation;
        }

        public Point MouseLocation
        {
            get { return m_MouseLocation; }
        }
    }
}
