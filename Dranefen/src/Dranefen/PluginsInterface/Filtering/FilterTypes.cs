namespace Dranefen.PluginsInterface.Filtering
{
    /// <summary>
    /// Kind of a filter.
    /// </summary>
    public enum FilterTypes
    {
        Color
    }
}
