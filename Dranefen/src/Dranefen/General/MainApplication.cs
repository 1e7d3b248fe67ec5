/*
 * Holds application-wide helpers that share static state: a configuration object, one reused
 * exception dialog, one reused print preview dialog and a cached install path. Exception reports
 * are moved onto the owner's UI thread when needed, and whether the user chose to abort is passed
 * back to the caller. Temp file names follow the configuration. The install path is read once from
 * the local-machine registry in two lookups. Printing first checks that a printer is installed,
 * then loads the images into the preview dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using Dranefen.GUI;
using Dranefen.GUI.Dialogs;
using System.Drawing;
using System.Drawing.Printing;
using Dranefen.General.Forms;

namespace Dranefen.General {
    /// <summary>
    /// Provides an access to the controls owned by the main application
    /// </summary>
    public static partial class MainApplication {
        #region Fields
        /// <summary>
        /// Public and mutable; the temp file naming and the print preview's units and skin colour
        /// read it on every call.
        /// </summary>
        public static GlobalConfiguration Configuration = new GlobalConfiguration();

        /// <summary>
        /// Contains the exception dialog
        /// </summary>
        private static ExceptionDialog exceptionDialog;

        /// <summary>
        /// Contains the cached application location
        /// </summary>
        private static string applicationLocation = null;

        /// <summary>
        /// Contains the print preview dialog
        /// </summary>
        private static Dranefen.GUI.Dialogs.PrintPreviewDialog previewDialog = null;
        #endregion

        #region ShowExceptionDialog
        /// <summary>
        /// The shorter overloads pass a null owner or a throwaway abort flag, so all of them go
        /// through the four-argument version.
        /// </summary>
        public static void ShowExceptionDialog(Exception e) {
            bool requestedAbort = false;
            ShowExceptionDialog(e, null, ref requestedAbort);
        }
        public static void ShowExceptionDialog(Exception e, Control owner) {
            bool requestedAbort = false;
            ShowExceptionDialog(e, owner, ref requestedAbort);
        }
        public static void ShowExceptionDialog(Exception e, ref bool requestedAbort) {
            ShowExceptionDialog(e, null, ref requestedAbort);
        }
        public static void ShowExceptionDialog(Exception e, Control owner, ref bool requestedAbort) {
            // A ref parameter cannot cross Invoke, so the flag is boxed in the argument array, the
            // method calls itself on the owner's thread, and the result is read back from the
            // array after the blocking call.
            if (owner != null && owner.InvokeRequired) {
                object[] arguments = new object[] { e, owner, requestedAbort };
                owner.Invoke(new ShowExceptionDialogHandler(MainApplication.ShowExceptionDialog), arguments);
                requestedAbort = (bool) arguments[2];
                return;
            }

            // Create the dialog
            if (exceptionDialog == null)
                exceptionDialog = new ExceptionDialog();

            // The single dialog instance is reused, so it shows only the exception assigned last.
            exceptionDialog.Exception = e;
            InvokeManager.ShowDialogForm(exceptionDialog);
            // Any result other than Abort, such as OK or Cancel, leaves the flag false.
            requestedAbort = exceptionDialog.DialogResult == System.Windows.Forms.DialogResult.Abort;
        }
        #endregion

        #region GetTempFileName
        public static string GetTempFileName() {
            return GetTempFileName(null);
        }
        public static string GetTempFileName(string sourceFilename) {
            // With no source name, or when the configuration turns off same-folder temp files,
            // Path.GetTempFileName makes an empty file in the system temp folder; otherwise a name
            // is only formatted from the source filename and no file is created.
            return string.IsNullOrEmpty(sourceFilename) || !Configuration.UseSameFolderForTempFiles ? Path.GetTempFileName() : string.Format(TextUtilities.FromBase64Unicode("ewAwAH0ALgB0AGUAbQBwAA=="), sourceFilename);
        }
        #endregion
        #region ApplicationLocation
        public static string ApplicationLocation {
            get {
                // A null or empty result counts as not cached, so the registry lookup runs again
                // on the next read.
                if (string.IsNullOrEmpty(applicationLocation)) {
                    // The value read here names a subkey under SOFTWARE, and the location is then
                    // read from that subkey.
                    var appVersion = Registry.LocalMachine.OpenSubKey(Tools.string_DecryptCtString(@"SLqPT5OTX9GmPeAd4uSbxHwRMHrw2ja4ui+QMhDuv8k6A5SWNolnE6haKnaosHTd")).GetValue(TextUtilities.FromBase64Unicode("QQBjAHQAaQB2AGUAVgBlAHIAcwBpAG8AbgA=")) as String;
                    var versionKey = Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\{0}", appVersion));
                    applicationLocation = versionKey.GetValue(TextUtilities.FromBase64Unicode("QQBwAHAAbABpAGMAYQB0AGkAbwBuAEwAbwBjAGEAdABpAG8AbgA=")) as string;
                }
                return applicationLocation;
            }
        }
        #endregion

        public static void ShowPrintDialog(Bitmap image, string documentName, IWin32Window owner) {
            ShowPrintDialogPrivate(image, documentName, owner);
        }
        public static void ShowPrintDialog(List<Image> images, string documentName, IWin32Window owner) {
            ShowPrintDialogPrivate(images, documentName, owner);
        }
        public static void ShowPrintDialog(string imagePath, string documentName, IWin32Window owner) {
            ShowPrintDialogPrivate(imagePath, documentName, owner);
        }
        public static void ShowPrintDialog(List<string> images, string documentName, IWin32Window owner) {
            ShowPrintDialogPrivate(images, documentName, owner);
        }
        /// <summary>
        /// Taking object lets all four public overloads share this path; a Bitmap matches the Image
        /// branch, and a value of any other type sets no image.
        /// </summary>
        private static void ShowPrintDialogPrivate(object images, string documentName, IWin32Window owner) {
            // When no printer is installed the user sees a message and no preview opens.
            if (PrinterExists(owner)) {
                if (previewDialog == null)
                    previewDialog = new Dranefen.GUI.Dialogs.PrintPreviewDialog();
                // Settings are applied again on each call because the dialog is reused, so
                // configuration changes take effect.
                previewDialog.Units = Configuration.PrintUnits;
                previewDialog.SkinDesign.ApplyColorToAll(Configuration.SkinBaseColor);
                if (images is Image)
                    previewDialog.SetImage(images as Image);
                else if (images is List<Image>)
                    previewDialog.SetImage(images as List<Image>);
                else if (images is string)
                    previewDialog.SetImage(images as string);
                else if (images is List<string>)
                    previewDialog.SetImage(images as List<string>);
                previewDialog.DocumentName = documentName;
                previewDialog.ShowDialog(owner);
            }
        }
        private static bool PrinterExists(IWin32Window owner) {
            // The owner is passed on only if it is a Control; any other window type gives null.
            if (PrinterSettings.InstalledPrinters.Count == 0) {
                MsgBox.Show(Tools.string_DecryptCtString(@"YZdU9xk2G4DBkxoClh40Ry8NBYEclNTAYWf5sjiB5u4="), TextUtilities.FromBase64Unicode("RQByAHIAbwByAA=="), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, owner as Control);
                return false;
            }
            return true;
        }
    }
}
