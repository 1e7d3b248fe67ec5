/*
 * Disposes a value only if it implements IDisposable; null and all other objects are ignored
 * without error.
 */
using System;

namespace Dranefen.General {
    /// <summary>
    /// Provides memory related helpers
    /// </summary>
    public static class Memory {
        public static void DisposeObject(object value) {
            IDisposable disposable = value as IDisposable;
            if (disposable != null)
                disposable.Dispose();
        }
    }
}
