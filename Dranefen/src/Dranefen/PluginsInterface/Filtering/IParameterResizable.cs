namespace Dranefen.PluginsInterface.Filtering
{
    /// <summary>
    /// Filter parameters, that depend on the size of the picture.
    /// </summary>
    public interface IParameterResizable
    {
        /// <summary>
        /// Returns the parameters scaled for a picture <paramref name="ratio"/> times as large.
        /// </summary>
        FilterParameters Resize(double ratio);
    }
}
