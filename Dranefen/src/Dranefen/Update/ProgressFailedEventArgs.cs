/*
 * Wraps the exception that stopped a progress operation so that it can be passed to failure event
 * handlers.
 */
namespace Dranefen.Update
{
    using System;

    public sealed class ProgressFailedEventArgs : EventArgs
    {
        private Exception _exception;

        public ProgressFailedEventArgs(Exception exception)
        {
            this._exception = exception;
        }

        public Exception Exception
        {
            get { return this._exception; }
        }
    }
}
