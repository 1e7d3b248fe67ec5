using System.Windows.Forms;

namespace Dranefen.General {
    /// <summary>
    /// The page of a configuration shown in the preferences
    /// </summary>
    public class ConfigurationPanel : UserControl {
        public virtual string Title {
            get { return string.Empty; }
        }

        public virtual string Description {
            get { return string.Empty; }
        }

        /// <summary>
        /// Shows the stored values in the panel's controls
        /// </summary>
        public virtual void UpdateConfigurationPanel() {
        }
    }
}
