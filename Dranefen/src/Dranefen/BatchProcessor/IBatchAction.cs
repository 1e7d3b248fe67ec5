using System.Drawing;

namespace Dranefen.BatchProcessor
{
    /// <summary>
    /// One change, that a batch makes to each picture.
    /// </summary>
    public interface IBatchAction
    {
        /// <summary>
        /// Changes the picture and returns the result, which is either <paramref name="image"/>
        /// itself or a new bitmap.
        /// </summary>
        Bitmap Apply(Bitmap image);
    }
}
