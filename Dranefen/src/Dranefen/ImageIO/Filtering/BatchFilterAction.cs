using Dranefen.PluginsInterface.Filtering;

namespace Dranefen.ImageIO.Filtering
{
    /// <summary>
    /// One filter with its parameters, as a step of a batch action.
    /// </summary>
    public sealed class BatchFilterAction
    {
        CommonFilteringPlugin plugin;
        FilterParameters      parameters;

        public BatchFilterAction(CommonFilteringPlugin plugin, FilterParameters parameters)
        {
            this.plugin = plugin;
            this.parameters = parameters;
        }

        /// <summary>
        /// Gets the filter.
        /// </summary>
        public CommonFilteringPlugin Plugin
        {
            get { return this.plugin; }
        }

        /// <summary>
        /// Gets the parameters of the filter.
        /// </summary>
        public FilterParameters Parameters
        {
            get { return this.parameters; }
        }
    }
}
