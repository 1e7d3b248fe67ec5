using System;

namespace Dranefen.PluginsInterface.Filtering
{
    /// <summary>
    /// Base of the filter plugins, that a <c>FilterProcessor</c> applies to a picture.
    /// </summary>
    /// <remarks>
    /// A plugin is found by its type: a public class with a public constructor without arguments.
    /// </remarks>
    public abstract class CommonFilteringPlugin
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CommonFilteringPlugin"/> class.
        /// </summary>
        /// <param name="settings">Settings of the plugin.</param>
        protected CommonFilteringPlugin(NonConfigurablePluginSettings settings)
        {
        }

        #region Filter

        /// <summary>
        /// Changes the pixels of <paramref name="target"/> in the bounds of
        /// <paramref name="processArgs"/>, on the rows given by <paramref name="partData"/>.
        /// </summary>
        /// <param name="source">Pixels to read; a copy of the target, when <see cref="RequiresSourceCopy"/> is true.</param>
        /// <param name="target">Pixels to write.</param>
        /// <param name="parameters">Parameters of the filter.</param>
        /// <param name="processArgs">Bounds to process.</param>
        /// <param name="partData">Rows to process and count of done pixels.</param>
        public abstract unsafe void Process(Surface source, Surface target, FilterParameters parameters,
                                            ProcessArguments processArgs, IProcessedPartDetails partData);

        /// <summary>
        /// Gets whether the filter reads pixels, that it has already changed, so it needs a copy
        /// of the picture to read from.
        /// </summary>
        public virtual bool RequiresSourceCopy
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the kind of the filter.
        /// </summary>
        public virtual FilterTypes Type
        {
            get { return FilterTypes.Color; }
        }

        /// <summary>
        /// Gets the picture, on which the preview is shown.
        /// </summary>
        public virtual PreviewImageTypes PreviewImageType
        {
            get { return PreviewImageTypes.Image1; }
        }

        /// <summary>
        /// Gets the parameters of the preview.
        /// </summary>
        public virtual FilterParameters PreviewParameters
        {
            get { return null; }
        }

        /// <summary>
        /// Creates the editor of the parameters.
        /// </summary>
        public virtual FilterSettingsEditor CreateSettingsDialog()
        {
            return null;
        }
        #endregion

        #region Identity

        /// <summary>
        /// Gets the identifier of the plugin.
        /// </summary>
        public abstract Guid GUID { get; }

        /// <summary>
        /// Gets the name of the plugin.
        /// </summary>
        public abstract string Name { get; }

        public virtual string Category
        {
            get { return string.Empty; }
        }

        public virtual string Description
        {
            get { return string.Empty; }
        }

        public virtual string Author
        {
            get { return string.Empty; }
        }

        public virtual string WebSite
        {
            get { return string.Empty; }
        }

        public virtual Version Version
        {
            get { return this.GetType().Assembly.GetName().Version; }
        }

        public virtual DateTime ReleaseDate
        {
            get { return DateTime.MinValue; }
        }
        #endregion
    }
}
