namespace Dranefen.General {
    /// <summary>
    /// Represents a call with parameters that <c>InvokeManager</c> runs on the thread of a control
    /// </summary>
    public delegate void ParameterizedInvokeHandler(params object[] parameters);
}
