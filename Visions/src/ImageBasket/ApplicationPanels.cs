namespace ImageBasket
{
    /// <summary>
    /// The panels of the main window
    /// </summary>
    public enum ApplicationPanels
    {
        Showroom,
        Editor,
        Sharing
    }
}
