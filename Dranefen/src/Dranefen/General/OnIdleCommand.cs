using System;
using System.Threading;

namespace Dranefen.General {
    /// <summary>
    /// Raises Idle once Interval milliseconds have passed since the last Touch, so a burst of
    /// touches (resizes, drag-overs, updates) ends in one Idle. Idle is raised on a thread-pool
    /// thread.
    /// </summary>
    public class OnIdleCommand {
        private readonly Timer timer;
        private int interval;

        public event EventHandler Idle;

        public OnIdleCommand() : this(100) {
        }

        public OnIdleCommand(int interval) {
            this.interval = interval;
            timer = new Timer(OnTimer, null, Timeout.Infinite, Timeout.Infinite);
        }

        public OnIdleCommand(int interval, EventHandler idle) : this(interval) {
            Idle += idle;
        }

        public int Interval {
            get { return interval; }
            set { interval = value; }
        }

        /// <summary>
        /// Starts the wait again from now.
        /// </summary>
        public void Touch() {
            timer.Change(interval, Timeout.Infinite);
        }

        /// <summary>
        /// Cancels a pending Idle.
        /// </summary>
        public void Stop() {
            timer.Change(Timeout.Infinite, Timeout.Infinite);
        }

        private void OnTimer(object state) {
            EventHandler idle = Idle;
            if (idle != null)
                idle(this, EventArgs.Empty);
        }
    }
}
