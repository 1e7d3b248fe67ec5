using System.Windows.Forms;

namespace Dranefen.PluginsInterface.Filtering
{
    /// <summary>
    /// Control, in which the user edits the parameters of a filter.
    /// </summary>
    public class FilterSettingsEditor : UserControl
    {
        /// <summary>
        /// Gets or sets the parameters shown in the editor.
        /// </summary>
        public virtual FilterParameters Parameters
        {
            get { return null; }
            set { }
        }
    }
}
