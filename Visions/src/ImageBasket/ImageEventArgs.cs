using System;

using Dranefen.GUI;

namespace ImageBasket
{
    /// <summary>
    /// Holds the basket image an event is about
    /// </summary>
    public class ImageEventArgs : EventArgs
    {
        private readonly GraphicImage m_Image;

        public ImageEventArgs(GraphicImage image)
        {
            m_Image = image;
        }

        public GraphicImage Image
        {
            get { return m_Image; }
        }
    }
}
