/*
 * Runs UI calls on the thread that owns the control, so worker threads can use them. Each helper
 * wraps its work in an anonymous delegate and passes it to Generic.InvokeMethod. InvokeMethod
 * marshals the call with Control.Invoke when InvokeRequired is true; otherwise it runs the
 * delegate directly.
 */
using System.Windows.Forms;

namespace Dranefen.General {
    /// <summary>
    /// Runs calls on controls and forms on the thread that owns them, so they can be made from any thread
    /// </summary>
    public static class InvokeManager {
        public static class Generic {
            public static void InvokeMethod(Control control, InvokeHandler method) {
                // Control.Invoke is synchronous, so the calling thread waits here until the
                // delegate has run on the owning thread.
                if (control.InvokeRequired)
                    control.Invoke(method);
                else
                    method();
            }

            public static void InvokeMethod(Control control, ParameterizedInvokeHandler method, object[] parameters) {
                // The array is wrapped in a one-element object[] because Invoke takes a params
                // array and would otherwise spread the elements into separate arguments instead of
                // passing the whole array.
                if (control.InvokeRequired)
                    control.Invoke(method, new object[] { parameters });
                else
                    method(parameters);
            }
        }

        public static void SetEnabled(Control control, bool enabled) {
            Generic.InvokeMethod(control, delegate { control.Enabled = enabled; });
        }

        public static void SetVisible(Control control, bool visible) {
            Generic.InvokeMethod(control, delegate { control.Visible = visible; });
        }

        public static void SetText(Control control, string text) {
            Generic.InvokeMethod(control, delegate { control.Text = text; });
        }

        public static void CloseForm(Form form) {
            Generic.InvokeMethod(form, delegate { form.Close(); });
        }

        public static void ShowDialogForm(Form form) {
            ShowDialogForm(form, null);
        }

        /// <summary>
        /// ShowDialog blocks until the form closes, and Invoke waits for it, so the caller also
        /// waits whatever thread it is on.
        /// </summary>
        public static void ShowDialogForm(Form form, IWin32Window owner) {
            Generic.InvokeMethod(form, delegate { form.ShowDialog(owner); });
        }
    }
}
