/*
 * Turns an AutoFixType into one or two filter steps and runs them over the whole bitmap, returning
 * the bitmap it was given. Normal, Strong and VeryStrong each become a levels step and then a
 * brightness step, both sharing one AutoFixFilter, at strength 0.4, 0.7 or 1. Any other type
 * becomes a single step at strength 1. Apply runs the steps in list order through one
 * FilterProcessor, over a single rectangle that covers the image.
 */
using System.Drawing;
using Dranefen.ImageIO.Filtering;

namespace Dranefen.BatchProcessor
{
    /// <summary>
    /// Fixes the picture automatically, by the <see cref="AutoFixFilter"/>.
    /// </summary>
    public sealed class AutoFixBatchAction : IBatchAction, IBatchFilterAction
    {
        AutoFixType fixType;

        public AutoFixBatchAction(AutoFixType fixType)
        {
            this.fixType = fixType;
        }

        public BatchFilterAction[] GetFilterParameters(GlobalBatchParams batchParams)
        {
            AutoFixFilter filter = new AutoFixFilter();
            switch (this.fixType)
            {
                case AutoFixType.Normal:
                    return LevelsAndBrightness(filter, 0.4f);
                case AutoFixType.Strong:
                    return LevelsAndBrightness(filter, 0.7f);
                case AutoFixType.VeryStrong:
                    return LevelsAndBrightness(filter, 1f);
                default:
                    // Brightness, Levels, RemoveNoise and any other value end up here, running
                    // alone at full strength.
                    return new BatchFilterAction[] { new BatchFilterAction(filter, new AutoFixParameters(this.fixType, 1f)) };
            }
        }

        /// <summary>
        /// Applies the filters to the whole picture.
        /// </summary>
        public Bitmap Apply(Bitmap image)
        {
            FilterProcessor processor = new FilterProcessor(image);
            Rectangle[] regions = new Rectangle[] { new Rectangle(Point.Empty, image.Size) };
            // GetFilterParameters does not use its GlobalBatchParams argument, so the image size
            // passed here has no effect on the steps.
            foreach (BatchFilterAction action in GetFilterParameters(new GlobalBatchParams(image.Size)))
            {
                processor.Apply(action.Plugin, action.Parameters, regions, true);
            }
            return image;
        }

        /// <summary>
        /// Levels is listed first, so Apply runs it before Brightness.
        /// </summary>
        private static BatchFilterAction[] LevelsAndBrightness(AutoFixFilter filter, float strength)
        {
            return new BatchFilterAction[]
            {
                new BatchFilterAction(filter, new AutoFixParameters(AutoFixType.Levels, strength)),
                new BatchFilterAction(filter, new AutoFixParameters(AutoFixType.Brightness, strength))
            };
        }
    }
}
