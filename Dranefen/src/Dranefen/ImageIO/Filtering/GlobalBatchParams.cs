using System.Drawing;

namespace Dranefen.ImageIO.Filtering
{
    /// <summary>
    /// What a batch action knows of the whole picture, to scale its filter parameters.
    /// </summary>
    public sealed class GlobalBatchParams
    {
        Size imageSize;

        public GlobalBatchParams(Size imageSize)
        {
            this.imageSize = imageSize;
        }

        /// <summary>
        /// Gets the size of the whole picture.
        /// </summary>
        public Size ImageSize
        {
            get { return this.imageSize; }
        }
    }
}
