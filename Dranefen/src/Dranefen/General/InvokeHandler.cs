namespace Dranefen.General {
    /// <summary>
    /// Represents a call that <c>InvokeManager</c> runs on the thread of a control
    /// </summary>
    public delegate void InvokeHandler();
}
