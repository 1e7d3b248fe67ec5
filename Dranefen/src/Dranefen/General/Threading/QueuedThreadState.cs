namespace Dranefen.General.Threading {
    /// <summary>
    /// Holds what a queued command is run with
    /// </summary>
    public class QueuedThreadState {
        private object[] parameters;

        public QueuedThreadState(object[] parameters) {
            this.parameters = parameters;
        }

        public object[] Parameters {
            get { return parameters; }
        }
    }
}
