/*
 * Gives typed access to the settings held under the name "Global" in the inherited Parameters
 * store. LoadDefaults registers a string default for every key. Each property getter parses the
 * stored text again on every read, and each setter writes value.ToString() back. EnableWatchers
 * attaches a FileSystemWatcher to the settings file so that later changes reload it.
 * DisableWatchers removes the watcher, and the two may be called in any order and repeatedly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Dranefen.GUI;
using Dranefen.Thumbnails;

namespace Dranefen.General {
    /// <summary>
    /// The settings the programs of the suite share
    /// </summary>
    public class GlobalConfiguration : Configuration {
        /// <summary>
        /// These are the parameter keys. The same string must be used by LoadDefaults, the getter
        /// and the setter of a setting, or reads fall back to a different entry.
        /// </summary>
        private readonly string k_UseSameFolderForTempFiles = "UseSameFolderForTempFiles";
        private readonly string k_PrintUnits = "PrintUnits";
        private readonly string k_SkinBaseColor = "SkinBaseColor";
        private readonly string k_CheckForUpdates = "CheckForUpdates";
        private readonly string k_CheckForNonFinalVersions = "CheckForNonFinalVersions";
        private readonly string k_LastUpdateCheck = "LastUpdateCheck";
        private readonly string k_DaysToWaitTillNextUpdateCheck = "DaysToWaitTillNextUpdateCheck";
        private readonly string k_FirstTime = "FirstTime";
        private readonly string k_ThumbnailsQuality = "ThumbnailsQuality";
        private readonly string k_ThumbnailsSize = "ThumbnailsSize";
        private readonly string k_DontShowTipsOnStartup = "DontShowTipsOnStartup";
        private readonly string k_ApproveExitApplication = "ApproveExitApplication";
        private readonly string k_MainFormWindowWidth = "MainFormWindowWidth";
        private readonly string k_MainFormWindowHeight = "MainFormWindowHeight";
        private readonly string k_MainFormWindowLocationX = "MainFormWindowLocationX";
        private readonly string k_MainFormWindowLocationY = "MainFormWindowLocationY";
        private readonly string k_MainFormWindowState = "MainFormWindowState";
        private readonly string k_BasketState = "BasketState";
        private readonly string k_BasketImagesSize = "BasketImagesSize";
        /// <summary>
        /// Extensions are stored without a dot or wildcard. GetSupportedImageFilesExtensions adds
        /// those per caller.
        /// </summary>
        private readonly string[] supportedImageFilesExtensions = { "jpg", "jpeg", "png", "tif", "tiff", "gif", "bmp" };

        /// <summary>
        /// Stays null while watching is off. EnableWatchers uses it as the guard against creating a
        /// second watcher.
        /// </summary>
        private FileSystemWatcher watcher;

        public GlobalConfiguration()
            : base("Global") {
        }

        /// <summary>
        /// The defaults are stored as text in the same form the getters parse, for example
        /// bool.TrueString for bool.Parse and "128" for int.Parse. A default in another form would
        /// make the getter throw.
        /// </summary>
        public override void LoadDefaults() {
            Parameters.SetDefaultParameter(k_UseSameFolderForTempFiles, bool.FalseString);
            Parameters.SetDefaultEnumParameter<Units>(k_PrintUnits, Units.cm);
            Parameters.SetDefaultParameter(k_SkinBaseColor, Color.SteelBlue.ToArgb().ToString());
            Parameters.SetDefaultParameter(k_CheckForUpdates, bool.TrueString);
            Parameters.SetDefaultParameter(k_CheckForNonFinalVersions, bool.FalseString);
            // DateTime.MinValue has zero ticks, so until a check is recorded LastUpdateCheck reads
            // back as DateTime.MinValue.
            Parameters.SetDefaultParameter(k_LastUpdateCheck, DateTime.MinValue.Ticks.ToString());
            Parameters.SetDefaultParameter(k_DaysToWaitTillNextUpdateCheck, "7");
            Parameters.SetDefaultParameter(k_FirstTime, bool.TrueString);
            Parameters.SetDefaultEnumParameter<ThumbnailQuality>(k_ThumbnailsQuality, ThumbnailQuality.Normal);
            Parameters.SetDefaultParameter(k_ThumbnailsSize, "128");
            Parameters.SetDefaultParameter(k_DontShowTipsOnStartup, bool.FalseString);
            Parameters.SetDefaultParameter(k_ApproveExitApplication, bool.TrueString);
            Parameters.SetDefaultParameter(k_MainFormWindowWidth, "1024");
            Parameters.SetDefaultParameter(k_MainFormWindowHeight, "768");
            Parameters.SetDefaultParameter(k_MainFormWindowLocationX, "0");
            Parameters.SetDefaultParameter(k_MainFormWindowLocationY, "0");
            Parameters.SetDefaultEnumParameter<FormWindowState>(k_MainFormWindowState, FormWindowState.Normal);
            // BasketState uses the array-valued parameter calls, so its default is an empty array
            // rather than a string.
            Parameters.SetDefaultParameter(k_BasketState, new string[0]);
            Parameters.SetDefaultParameter(k_BasketImagesSize, "0");
        }

        #region Properties
        public DirectoryInfo ConfigurationDirectory {
            get { return Folder; }
        }

        public bool UseSameFolderForTempFiles {
            // bool.Parse accepts the "True"/"False" text that bool.ToString writes, ignoring case.
            // Any other stored text throws FormatException.
            get { return bool.Parse(Parameters.GetParameter(k_UseSameFolderForTempFiles)); }
        }

        public Units PrintUnits {
            get { return Parameters.GetEnumParameter<Units>(k_PrintUnits); }
        }

        public Color SkinBaseColor {
            // Colors are kept as the signed decimal of ToArgb. SteelBlue (alpha 255) is stored as
            // "-12156236", because the set alpha bit makes the int negative. int.Parse reads that
            // back, and FromArgb restores alpha and RGB.
            get { return Color.FromArgb(int.Parse(Parameters.GetParameter(k_SkinBaseColor))); }
        }

        public bool CheckForUpdates {
            get { return bool.Parse(Parameters.GetParameter(k_CheckForUpdates)); }
            set { Parameters.SetParameter(k_CheckForUpdates, value.ToString()); }
        }

        public bool CheckForNonFinalVersions {
            get { return bool.Parse(Parameters.GetParameter(k_CheckForNonFinalVersions)); }
        }

        public DateTime LastUpdateCheck {
            // Stored as ticks via the setter, so the round trip keeps full precision. DateTimeKind
            // is not stored, however.
            get { return new DateTime(long.Parse(Parameters.GetParameter(k_LastUpdateCheck))); }
            set { Parameters.SetParameter(k_LastUpdateCheck, value.Ticks.ToString()); }
        }

        public int DaysToWaitTillNextUpdateCheck {
            get { return int.Parse(Parameters.GetParameter(k_DaysToWaitTillNextUpdateCheck)); }
        }

        public bool FirstTime {
            get { return bool.Parse(Parameters.GetParameter(k_FirstTime)); }
            set { Parameters.SetParameter(k_FirstTime, value.ToString()); }
        }

        public ThumbnailQuality ThumbnailsQuality {
            get { return Parameters.GetEnumParameter<ThumbnailQuality>(k_ThumbnailsQuality); }
            set { Parameters.SetEnumParameter<ThumbnailQuality>(k_ThumbnailsQuality, value); }
        }

        public Size ThumbnailsSize {
            get {
                // Only one side length is stored, so thumbnails are always square. For example,
                // "128" gives a 128×128 Size.
                int side = int.Parse(Parameters.GetParameter(k_ThumbnailsSize));
                return new Size(side, side);
            }
        }

        public bool DontShowTipsOnStartup {
            get { return bool.Parse(Parameters.GetParameter(k_DontShowTipsOnStartup)); }
            set { Parameters.SetParameter(k_DontShowTipsOnStartup, value.ToString()); }
        }

        public bool ApproveExitApplication {
            get { return bool.Parse(Parameters.GetParameter(k_ApproveExitApplication)); }
            set { Parameters.SetParameter(k_ApproveExitApplication, value.ToString()); }
        }

        public int MainFormWindowWidth {
            get { return int.Parse(Parameters.GetParameter(k_MainFormWindowWidth)); }
            set { Parameters.SetParameter(k_MainFormWindowWidth, value.ToString()); }
        }

        public int MainFormWindowHeight {
            get { return int.Parse(Parameters.GetParameter(k_MainFormWindowHeight)); }
            set { Parameters.SetParameter(k_MainFormWindowHeight, value.ToString()); }
        }

        public int MainFormWindowLocationX {
            get { return int.Parse(Parameters.GetParameter(k_MainFormWindowLocationX)); }
            set { Parameters.SetParameter(k_MainFormWindowLocationX, value.ToString()); }
        }

        public int MainFormWindowLocationY {
            get { return int.Parse(Parameters.GetParameter(k_MainFormWindowLocationY)); }
            set { Parameters.SetParameter(k_MainFormWindowLocationY, value.ToString()); }
        }

        public FormWindowState MainFormWindowState {
            get { return Parameters.GetEnumParameter<FormWindowState>(k_MainFormWindowState); }
            set { Parameters.SetEnumParameter<FormWindowState>(k_MainFormWindowState, value); }
        }

        public string[] BasketState {
            // Read and written through the array-valued overloads rather than one joined string.
            get { return Parameters.GetParameterValues(k_BasketState); }
            set { Parameters.SetParameter(k_BasketState, value); }
        }

        public int BasketImagesSize {
            get { return int.Parse(Parameters.GetParameter(k_BasketImagesSize)); }
            set { Parameters.SetParameter(k_BasketImagesSize, value.ToString()); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the extensions of the supported image files, each between the given prefix and suffix
        /// </summary>
        public string[] GetSupportedImageFilesExtensions(string prefix, string suffix) {
            // Builds a new array on every call, so callers may change it without affecting the
            // stored list. With prefix "*." and suffix "" the result is "*.jpg", "*.jpeg" and so
            // on, seven patterns in the order of supportedImageFilesExtensions.
            string[] extensions = new string[supportedImageFilesExtensions.Length];
            for (int i = 0; i < extensions.Length; i++)
                extensions[i] = prefix + supportedImageFilesExtensions[i] + suffix;
            return extensions;
        }

        /// <summary>
        /// Reloads the configuration when another program of the suite saves it
        /// </summary>
        public void EnableWatchers() {
            // A second call while a watcher exists does nothing, so events are never subscribed
            // twice.
            if (watcher != null)
                return;
            // The watcher filters on the settings file's own name inside the configuration
            // directory, so other files there are ignored.
            watcher = new FileSystemWatcher(ConfigurationDirectory.FullName, Path.GetFileName(FileName));
            // Any change to that file triggers a reload, including saves made by this process.
            // With no SynchronizingObject the event runs on a thread-pool thread, so
            // LoadConfiguration runs off the UI thread.
            watcher.Changed += delegate { LoadConfiguration(); };
            watcher.EnableRaisingEvents = true;
        }

        public void DisableWatchers() {
            // Disposing stops the events. Resetting the field to null lets EnableWatchers create a
            // fresh watcher later, and calling this when watching is already off is harmless.
            if (watcher != null)
                watcher.Dispose();
            watcher = null;
        }
        #endregion
    }
}
