namespace Dranefen.PluginsInterface.Filtering
{
    /// <summary>
    /// Settings of a plugin, that has nothing to configure.
    /// </summary>
    public class NonConfigurablePluginSettings
    {
    }
}
