using System.Drawing;

namespace ImageBasket
{
    /// <summary>
    /// Raised before the basket's image menu shows at MouseLocation; Cancel keeps it closed
    /// </summary>
    public class ImageContextEventArgs : ContextEventArgs
    {
        public ImageContextEventArgs(Point mouseLocation)
            : base(mouseLocation)
        {
        }
    }
}
