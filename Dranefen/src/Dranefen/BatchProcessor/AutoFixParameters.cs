using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.BatchProcessor
{
    /// <summary>
    /// Parameters of the <see cref="AutoFixFilter"/>.
    /// </summary>
    public sealed class AutoFixParameters : FilterParameters
    {
        AutoFixType fixType;
        float       strength;

        /// <param name="fixType">Brightness, Levels or RemoveNoise.</param>
        /// <param name="strength">0 leaves the picture as it is, 1 applies the full fix.</param>
        public AutoFixParameters(AutoFixType fixType, float strength)
        {
            this.fixType = fixType;
            this.strength = strength;
        }

        public AutoFixType FixType
        {
            get { return this.fixType; }
        }

        public float Strength
        {
            get { return this.strength; }
        }
    }
}
