namespace Dranefen.Slideshow
{
    /// <summary>
    /// The renderers a slideshow stage can draw with.
    /// </summary>
    public enum EngineType
    {
        GdiPlus
    }
}
