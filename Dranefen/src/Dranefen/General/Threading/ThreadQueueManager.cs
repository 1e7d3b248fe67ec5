/*
 * Runs queued commands on at most maxThreads background threads, creating a new thread for each
 * command. EnqueueThread and each finishing worker call startNext under the queue lock, which
 * guards both the queue and the running list, so a freed slot is filled again at once. When a
 * worker finishes with nothing running or queued, AllThreadsCompleted is raised on that worker's
 * thread. Abort can clear the queue, then aborts and/or joins the threads that are running at that
 * moment.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Dranefen.General.Threading {
    /// <summary>
    /// Runs queued commands on a fixed number of worker threads
    /// </summary>
    public class ThreadQueueManager {
        private readonly int maxThreads;
        /// <summary>
        /// Passed to the Thread constructor, where 0 means the default stack size.
        /// </summary>
        private readonly int maxStackSize;
        private readonly Queue<KeyValuePair<QueuedThreadStart, QueuedThreadState>> queue = new Queue<KeyValuePair<QueuedThreadStart, QueuedThreadState>>();
        private readonly List<Thread> running = new List<Thread>();

        public event EventHandler AllThreadsCompleted;

        public ThreadQueueManager(int maxThreads) : this(maxThreads, 0) {
        }

        public ThreadQueueManager(int maxThreads, int maxStackSize) {
            this.maxThreads = maxThreads;
            this.maxStackSize = maxStackSize;
        }

        public void EnqueueThread(QueuedThreadStart start, params object[] parameters) {
            lock (queue) {
                queue.Enqueue(new KeyValuePair<QueuedThreadStart, QueuedThreadState>(start, new QueuedThreadState(parameters)));
                startNext();
            }
        }

        public void Abort(AbortMethods method) {
            Abort(method, true);
        }

        public void Abort(AbortMethods method, bool clearQueue) {
            Thread[] threads;
            lock (queue) {
                if (clearQueue)
                    queue.Clear();
                // The snapshot lets the joins below run without holding the lock, which workers
                // need in their finally block before they can end.
                threads = running.ToArray();
            }
            bool abort = method == AbortMethods.Aggresive || method == AbortMethods.OnlyCurrentCommand || method == AbortMethods.Immediate;
            bool wait = method != AbortMethods.ComparleIgnoreErrorsDontWait && method != AbortMethods.Immediate;
            foreach (Thread thread in threads) {
                if (abort)
                    thread.Abort();
                // Skips the join when Abort is called from inside a worker's own command, since
                // that thread would wait on itself forever.
                if (wait && thread != Thread.CurrentThread)
                    thread.Join();
            }
        }

        // Starts queued commands while there are free workers; called under the queue lock.
        private void startNext() {
            while (running.Count < maxThreads && queue.Count > 0) {
                KeyValuePair<QueuedThreadStart, QueuedThreadState> command = queue.Dequeue();
                // command is declared inside the loop, so each closure captures its own pair.
                Thread thread = new Thread(delegate() { run(command.Key, command.Value); }, maxStackSize);
                thread.IsBackground = true;
                running.Add(thread);
                thread.Start();
            }
        }

        private void run(QueuedThreadStart start, QueuedThreadState state) {
            bool completed;
            try {
                start(state);
            } catch (ThreadAbortException) {
            } catch (Exception) {
                // A failing command must not stop the commands queued after it.
            } finally {
                lock (queue) {
                    running.Remove(Thread.CurrentThread);
                    startNext();
                    completed = running.Count == 0 && queue.Count == 0;
                }
                if (completed && AllThreadsCompleted != null)
                    AllThreadsCompleted(this, EventArgs.Empty);
            }
        }
    }
}
