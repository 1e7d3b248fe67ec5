using System.Windows.Forms;

using Dranefen.GUI;

namespace ImageBasket
{
    /// <summary>
    /// Holds the basket image under the mouse and the mouse event
    /// </summary>
    public class ImageMouseEventArgs : ImageEventArgs
    {
        private readonly MouseEventArgs m_MouseEventArgs;

        public ImageMouseEventArgs(GraphicImage image, MouseEventArgs mouseEventArgs)
            : base(image)
        {
            m_MouseEventArgs = mouseEventArgs;
        }

        public MouseEventArgs MouseEventArgs
        {
            get { return m_MouseEventArgs; }
        }
    }
}
