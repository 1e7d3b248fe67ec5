namespace Dranefen.General.Threading {
    /// <summary>
    /// Represents a command run by a <c>ThreadQueueManager</c>
    /// </summary>
    public delegate void QueuedThreadStart(QueuedThreadState state);
}
