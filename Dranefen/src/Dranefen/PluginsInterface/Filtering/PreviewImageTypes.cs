namespace Dranefen.PluginsInterface.Filtering
{
    /// <summary>
    /// Picture, on which a filter shows its preview.
    /// </summary>
    public enum PreviewImageTypes
    {
        Image1
    }
}
