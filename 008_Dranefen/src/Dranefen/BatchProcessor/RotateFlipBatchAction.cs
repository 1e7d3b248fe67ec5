using System.Drawing;

namespace Dranefen.BatchProcessor
{
    /// <summary>
    /// Rotates and/or flips the picture.
    /// </summary>
    public sealed class RotateFlipBatchAction : IBatchAction
    {
        RotateFlipType rotateFlipType;

        public RotateFlipBatchAction(RotateFlipType rotateFlipType)
        {
            this.rotateFlipType = rotateFlipType;
        }

        public Bitmap Apply(Bitmap image)
        {
            image.RotateFlip(this.rotateFlipType);
            return image;
        }
    }
}
