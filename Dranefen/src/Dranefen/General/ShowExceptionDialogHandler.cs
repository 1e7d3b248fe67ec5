/*
 * Shows an exception over a control; requestedAbort is written back by reference.
 */
using System;
using System.Windows.Forms;

namespace Dranefen.General {
    public delegate void ShowExceptionDialogHandler(Exception e, Control owner, ref bool requestedAbort);
}
