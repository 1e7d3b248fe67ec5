namespace Dranefen.Slideshow
{
    /// <summary>
    /// How a slide's image or text comes in.
    /// </summary>
    public enum TransitionType
    {
        None,
        Fade
    }
}
