namespace Dranefen.PluginsInterface.Filtering
{
    /// <summary>
    /// Base of the values, that a filter is applied with.
    /// </summary>
    public abstract class FilterParameters
    {
    }
}
