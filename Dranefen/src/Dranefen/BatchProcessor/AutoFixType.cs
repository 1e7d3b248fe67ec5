namespace Dranefen.BatchProcessor
{
    /// <summary>
    /// Kinds of automatic picture fixes.
    /// </summary>
    public enum AutoFixType
    {
        /// <summary>Brightens a dark picture towards mid-grey.</summary>
        Brightness,
        /// <summary>Stretches each colour channel to the full range.</summary>
        Levels,
        /// <summary>Removes speckles (3x3 median).</summary>
        RemoveNoise,
        /// <summary>Levels and brightness, mild.</summary>
        Normal,
        /// <summary>Levels and brightness, stronger.</summary>
        Strong,
        /// <summary>Levels and brightness, full.</summary>
        VeryStrong
    }
}
