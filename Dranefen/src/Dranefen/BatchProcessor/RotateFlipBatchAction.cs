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
            // libgdiplus leaves a bitmap copied with new Bitmap(image) as it is when flipping it in place: flip a clone.
            Bitmap result = (Bitmap)image.Clone();
            result.RotateFlip(this.rotateFlipType);
            return result;
        }
    }
}
