using System;

namespace Dranefen.General {
    /// <summary>
    /// Holds the application panel an event is about
    /// </summary>
    public class ApplicationPanelEventArgs : EventArgs {
        private readonly BaseApplicationPanel panel;

        public ApplicationPanelEventArgs(BaseApplicationPanel panel) {
            this.panel = panel;
        }

        public BaseApplicationPanel Panel {
            get { return panel; }
        }
    }
}
