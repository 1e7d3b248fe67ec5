/*
 * Keeps the showroom, slideshow and tour settings as text entries in the inherited Parameters
 * store, and exposes each one as a typed property. The constructor hands a section name to the
 * base Configuration. LoadDefaults registers a fallback string for every key field. Each getter
 * reads the stored text and parses it back to a bool, int, float, Color, Vector3, string array or
 * enum, and each setter formats the value as text under the same key. The plain bool, int, float
 * and Color getters let parse errors escape to the caller. AskTransferFiles and the four tour
 * getters fall back to the registered default instead, and the camera offset getters return the
 * zero vector.
 */
using System;
using Dranefen.General;
using Dranefen.Slideshow;
using System.IO;
using Dranefen.Thumbnails;
using System.Drawing;
using SlimDX;
using SlimDX.Direct3D9;
using System.Windows.Forms;

namespace Dranefen.Showroom
{
    /// <summary>
    /// Typed facade over the base Configuration's Parameters. Apart from the screen ratio, nothing
    /// is cached here: every get reads and parses the stored string again, and every set writes
    /// text straight back. No setter checks the range or consistency of the values, so any limits
    /// must be enforced by the callers.
    /// </summary>
    public class ShowroomConfiguration : Dranefen.General.Configuration
    {
        /// <summary>
        /// Key strings naming the Parameters entries, computed once per instance while the object
        /// is built. For each setting, the property's getter, its setter and its LoadDefaults line
        /// pass the same field. Changing one field therefore moves the stored value, its default
        /// and its accessors together.
        /// </summary>
        private readonly string thumbnailsPreviewQualityKey = global::a.j("VABoAHUAbQBiAG4AYQBpAGwAcwBQAHIAZQB2AGkAZQB3AFEAdQBhAGwAaQB0AHkA");
        private readonly string checkAvailableMemoryKey = global::a.j("");
        private readonly string availableMemoryLimitKey = global::a.j("QQB2AGEAaQBsAGEAYgBsAGUATQBlAG0AbwByAHkATABpAG0AaQB0AA==");
        private readonly string addBoardsWithoutMemoryCheckKey = global::a.j("");
        private readonly string checkBoardsCountKey = global::a.j("QwBoAGUAYwBrAEIAbwBhAHIAZABzAEMAbwB1AG4AdAA=");
        private readonly string boardsCountLimitKey = global::a.j("");
        private readonly string addBoardsWithoutBoardsCountCheckKey = global::a.j("QQBkAGQAQgBvAGEAcgBkAHMAVwBpAHQAaABvAHUAdABCAG8AYQByAGQAcwBDAG8AdQBuAHQAQwBoAGUAYwBrAA==");
        private readonly string showroomMultiSamplingKey = global::a.j("UwBoAG8AdwByAG8AbwBtAE0AdQBsAHQAaQBTAGEAbQBwAGwAaQBuAGcA");
        private readonly string useThumbnailMipMappingKey = global::a.j("");
        private readonly string thumbnailMipMappingLevelKey = global::a.j("");
        private readonly string showImagesTitlesKey = global::a.j("UwBoAG8AdwBJAG0AYQBnAGUAcwBUAGkAdABsAGUAcwA=");
        private readonly string localFoldersItemHeightKey = global::a.j("TABvAGMAYQBsAEYAbwBsAGQAZQByAHMASQB0AGUAbQBIAGUAaQBnAGgAdAA=");
        private readonly string fitBoardsWidthToScreenKey = global::a.j("");
        private readonly string maximalBoardRatioKey = global::a.j("TQBhAHgAaQBtAGEAbABCAG8AYQByAGQAUgBhAHQAaQBvAA==");
        private readonly string animateThumbnailsSizeChangeKey = global::a.j("");
        private readonly string loadedBoardsKey = global::a.j("");
        private readonly string boardsStateKey = global::a.j("");
        private readonly string boardsFormationTypesKey = global::a.j("");
        private readonly string cylinderCameraPositionOffsetKey = global::a.j("");
        private readonly string colosseumCameraPositionOffsetKey = global::a.j("");
        private readonly string vistaStyleCameraPositionOffsetKey = global::a.j("");
        private readonly string horizontalWheelCameraPositionOffsetKey = global::a.j("SABvAHIAaQB6AG8AbgB0AGEAbABXAGgAZQBlAGwAQwBhAG0AZQByAGEAUABvAHMAaQB0AGkAbwBuAE8AZgBmAGUAcwB0AA==");
        private readonly string verticalWheelCameraPositionOffsetKey = global::a.j("");
        private readonly string discsCameraPositionOffsetKey = global::a.j("");
        private readonly string carouselWheelCameraPositionOffsetKey = global::a.j("");
        private readonly string cameraSwingKey = global::a.j("");
        private readonly string thumbnailSizeTrackbarValueKey = global::a.j("");
        private readonly string showQuickEditKey = global::a.j("");
        private readonly string showSkyBoxKey = global::a.j("UwBoAG8AdwBTAGsAeQBCAG8AeAA=");
        private readonly string showFilesPanelKey = global::a.j("UwBoAG8AdwBGAGkAbABlAHMAUABhAG4AZQBsAA==");
        private readonly string bringBoardsToCameraKey = global::a.j("QgByAGkAbgBnAEIAbwBhAHIAZABzAFQAbwBDAGEAbQBlAHIAYQA=");
        private readonly string showImagePreviewKey = global::a.j("UwBoAG8AdwBJAG0AYQBnAGUAUAByAGUAdgBpAGUAdwA=");
        private readonly string imagePreviewSizeKey = global::a.j("");
        private readonly string animationDurationKey = global::a.j("QQBuAGkAbQBhAHQAaQBvAG4ARAB1AHIAYQB0AGkAbwBuAA==");
        private readonly string slideshowSlideTimeKey = global::a.j("");
        private readonly string slideshowSlideTransitionTimeKey = global::a.j("");
        private readonly string slideshowImageTransitionTypeKey = global::a.j("");
        private readonly string slideshowTextTransitionTypeKey = global::a.j("");
        private readonly string slideshowBackgroundColorKey = global::a.j("");
        private readonly string slideshowTextColorKey = global::a.j("");
        private readonly string slideshowEngineTypeKey = global::a.j("");
        private readonly string slideshowImageFitTypeKey = global::a.j("");
        private readonly string slideshowFullScreenKey = global::a.j("");
        private readonly string slideshowWindowWidthKey = global::a.j("");
        private readonly string slideshowWindowHeightKey = global::a.j("");
        private readonly string slideshowShowTextKey = global::a.j("");
        private readonly string autoStartSearchKey = global::a.j("UwBlAGEAcgBjAGgALgBBAHUAdABvAFMAdABhAHIAdABTAGUAYQByAGMAaAA=");
        private readonly string albumsDataFilePathKey = global::a.j("QQBsAGIAdQBtAHMALgBEAGEAdABhAEYAaQBsAGUAUABhAHQAaAA=");
        private readonly string askTransferFilesKey = global::a.j("QQBzAGsAVAByAGEAbgBzAGYAZQByAEYAaQBsAGUAcwA=");
        private readonly string tourThumbnailsIntervalKey = global::a.j("");
        private readonly string tourBoardIntervalKey = global::a.j("VABvAHUAcgBCAG8AYQByAGQASQBuAHQAZQByAHYAYQBsAA==");
        private readonly string tourChangeThumbnailsSizeKey = global::a.j("awBfAFQAbwB1AHIAQwBoAGEAbgBnAGUAVABoAHUAbQBiAG4AYQBpAGwAcwBTAGkAegBlAA==");
        private readonly string tourThumbnailsSizeKey = global::a.j("awBfAFQAbwB1AHIAVABoAHUAbQBiAG4AYQBpAGwAcwBTAGkAegBlAA==");
        /// <summary>
        /// Width over height of the primary screen, captured once when the instance is built. The
        /// cast to float happens before the division so the fraction is kept: 1920 by 1080 gives
        /// about 1.778, where integer division would give 1. It only feeds the MaximalBoardRatio
        /// default, so a later resolution change does not alter that default for this instance.
        /// </summary>
        private float screenAspectRatio = (float)Screen.PrimaryScreen.Bounds.Width / Screen.PrimaryScreen.Bounds.Height;

        /// <summary>
        /// Passes a fixed section name to the base Configuration. Field initializers run before the
        /// base constructor body, so the key fields and screenAspectRatio are already set if the
        /// base invokes the overridden LoadDefaults during construction.
        /// </summary>
        public ShowroomConfiguration()
            : base(global::a.j("UwBoAG8AdwByAG8AbwBtAA=="))
        {
        }

        /// <summary>
        /// Registers fallback text for every key field, plus two cache-path entries whose keys are
        /// written inline. Every value is stored as a string: booleans, numbers and colors as text,
        /// and enums through SetDefaultEnumParameter. The path defaults depend on
        /// MainApplication.Configuration.ConfigurationDirectory, so that configuration must already
        /// exist when this runs. Those paths are recomputed on each call.
        /// </summary>
        public override void LoadDefaults()
        {
            base.Parameters.SetDefaultParameter(thumbnailsPreviewQualityKey, global::a.j("MgA1ADYA"));
            // true.ToString() produces the same text as bool.TrueString, used on other lines. Both
            // forms read back identically through bool.Parse in the getters.
            base.Parameters.SetDefaultParameter(checkAvailableMemoryKey, true.ToString());
            base.Parameters.SetDefaultParameter(addBoardsWithoutMemoryCheckKey, bool.FalseString);
            base.Parameters.SetDefaultParameter(availableMemoryLimitKey, global::a.j("MQAwADAAMAAwADAAMAA="));
            base.Parameters.SetDefaultParameter(checkBoardsCountKey, bool.TrueString);
            base.Parameters.SetDefaultParameter(addBoardsWithoutBoardsCountCheckKey, false.ToString());
            // Enum defaults go through the generic helper with the same type argument that the
            // matching property uses in GetEnumParameter and SetEnumParameter. Keep the three in
            // step if the enum type changes.
            base.Parameters.SetDefaultEnumParameter<MultisampleType>(showroomMultiSamplingKey, MultisampleType.None);
            base.Parameters.SetDefaultParameter(showImagesTitlesKey, bool.TrueString);
            base.Parameters.SetDefaultParameter(useThumbnailMipMappingKey, bool.FalseString);
            base.Parameters.SetDefaultParameter(thumbnailMipMappingLevelKey, global::a.j("MwA="));
            base.Parameters.SetDefaultParameter(boardsCountLimitKey, global::a.j("MwAwAA=="));
            // Path.Combine inserts the directory separator between the configuration directory and
            // the appended name. The cache entries therefore land inside that directory, whatever
            // its path is.
            base.Parameters.SetDefaultParameter(global::a.j("SQBtAGEAZwBlAEYAbwBsAGQAZQByAHMALgBDAGEAYwBoAGUARgBpAGwAZQA="), Path.Combine(MainApplication.Configuration.ConfigurationDirectory.FullName, global::a.j("aQBtAGEAZwBlAGYAbwBsAGQAZQByAHMALgBjAGEAYwBoAGUA")));
            // This inline key is the same literal that ImageFoldersCacheFolder reads back, so the
            // two lines must change together.
            base.Parameters.SetDefaultParameter(global::a.j("QwBhAGMAaABlAEYAbwBsAGQAZQByAA=="), Path.Combine(MainApplication.Configuration.ConfigurationDirectory.FullName, global::a.j("RgBvAGwAZABlAHIAcwBDAGEAYwBoAGUA")));
            base.Parameters.SetDefaultParameter(localFoldersItemHeightKey, global::a.j("NgA0AA=="));
            base.Parameters.SetDefaultParameter(fitBoardsWidthToScreenKey, bool.TrueString);
            // The screen ratio is written with the current culture's number format.
            // MaximalBoardRatio parses it with float.Parse in the current culture, so the value
            // round-trips only while the culture is unchanged.
            base.Parameters.SetDefaultParameter(maximalBoardRatioKey, screenAspectRatio.ToString());
            base.Parameters.SetDefaultParameter(animateThumbnailsSizeChangeKey, bool.TrueString);
            // Uses the array overload with an empty array, so LoadedBoards starts with no entries.
            // It is read back through GetParameterValues.
            base.Parameters.SetDefaultParameter(loadedBoardsKey, new string[0]);
            // Registered through the single-string overload, although BoardsState reads and writes
            // this key as a string array through the array-based calls.
            base.Parameters.SetDefaultParameter(boardsStateKey, "");
            // The formation choice is stored as an enum. Each formation listed below keeps its own
            // camera offset entry.
            base.Parameters.SetDefaultEnumParameter<BoardCollection.FormationTypes>(boardsFormationTypesKey, BoardCollection.FormationTypes.Cylinder);
            // Each formation's camera offset starts from the zero vector. The getters for these
            // keys pass the stored text through ParseVector3, which also yields the zero vector
            // whenever the text cannot be read.
            base.Parameters.SetDefaultParameter(cylinderCameraPositionOffsetKey, new Vector3().ToString());
            base.Parameters.SetDefaultParameter(colosseumCameraPositionOffsetKey, new Vector3().ToString());
            base.Parameters.SetDefaultParameter(vistaStyleCameraPositionOffsetKey, new Vector3().ToString());
            base.Parameters.SetDefaultParameter(horizontalWheelCameraPositionOffsetKey, new Vector3().ToString());
            base.Parameters.SetDefaultParameter(verticalWheelCameraPositionOffsetKey, new Vector3().ToString());
            base.Parameters.SetDefaultParameter(discsCameraPositionOffsetKey, new Vector3().ToString());
            base.Parameters.SetDefaultParameter(carouselWheelCameraPositionOffsetKey, new Vector3().ToString());
            base.Parameters.SetDefaultParameter(cameraSwingKey, false.ToString());
            base.Parameters.SetDefaultParameter(thumbnailSizeTrackbarValueKey, global::a.j("NQA="));
            base.Parameters.SetDefaultParameter(showQuickEditKey, bool.TrueString);
            base.Parameters.SetDefaultParameter(showSkyBoxKey, bool.TrueString);
            base.Parameters.SetDefaultParameter(showFilesPanelKey, bool.TrueString);
            base.Parameters.SetDefaultParameter(bringBoardsToCameraKey, bool.FalseString);
            base.Parameters.SetDefaultParameter(showImagePreviewKey, bool.TrueString);
            base.Parameters.SetDefaultEnumParameter<ShowroomBase.ImagePreviewSizes>(imagePreviewSizeKey, ShowroomBase.ImagePreviewSizes.Large);
            base.Parameters.SetDefaultParameter(animationDurationKey, global::a.j("NwAwAA=="));
            base.Parameters.SetDefaultParameter(slideshowSlideTimeKey, global::a.j("MQA1ADAAMAA="));
            base.Parameters.SetDefaultParameter(slideshowSlideTransitionTimeKey, global::a.j("NQAwADAA"));
            base.Parameters.SetDefaultParameter(slideshowImageTransitionTypeKey, global::a.j(""));
            base.Parameters.SetDefaultParameter(slideshowTextTransitionTypeKey, global::a.j("UgBhAG4AZABvAG0A"));
            // Colors are stored as their packed ARGB int in decimal. Color.Black gives -16777216,
            // because alpha 255 sets the sign bit, and Color.White gives -1. The Color getters
            // feed that int back through Color.FromArgb.
            base.Parameters.SetDefaultParameter(slideshowBackgroundColorKey, Color.Black.ToArgb().ToString());
            base.Parameters.SetDefaultParameter(slideshowTextColorKey, Color.White.ToArgb().ToString());
            base.Parameters.SetDefaultParameter(slideshowEngineTypeKey, global::a.j("QgBlAHMAdAA="));
            // Registered with the fully qualified Dranefen.Thumbnails.ThumbnailFitTypes.
            // SlideshowImageFitType uses the same type through its using directive.
            base.Parameters.SetDefaultEnumParameter<Dranefen.Thumbnails.ThumbnailFitTypes>(slideshowImageFitTypeKey, Dranefen.Thumbnails.ThumbnailFitTypes.Fit);
            base.Parameters.SetDefaultParameter(slideshowFullScreenKey, bool.TrueString);
            base.Parameters.SetDefaultParameter(slideshowWindowWidthKey, global::a.j("OAAwADAA"));
            base.Parameters.SetDefaultParameter(slideshowWindowHeightKey, global::a.j("NgAwADAA"));
            base.Parameters.SetDefaultParameter(slideshowShowTextKey, bool.TrueString);
            base.Parameters.SetDefaultParameter(autoStartSearchKey, bool.FalseString);
            // Unlike the cache paths, this path is built by plain string concatenation. Any
            // separator between the directory and the file name must come from the appended text
            // itself.
            base.Parameters.SetDefaultParameter(albumsDataFilePathKey, MainApplication.Configuration.ConfigurationDirectory.FullName + global::a.j("XABEAGUAZgBhAHUAbAB0AEEAbABiAHUAbQBzAC4AYQBsAGIA"));
            // The tour and transfer defaults below also serve as the fallback that their getters
            // parse when the stored value cannot be read.
            base.Parameters.SetDefaultParameter(askTransferFilesKey, bool.TrueString);
            base.Parameters.SetDefaultParameter(tourThumbnailsIntervalKey, global::a.j("MgAwADAAMAA="));
            base.Parameters.SetDefaultParameter(tourBoardIntervalKey, global::a.j("NQAwADAA"));
            base.Parameters.SetDefaultParameter(tourChangeThumbnailsSizeKey, bool.FalseString);
            base.Parameters.SetDefaultParameter(tourThumbnailsSizeKey, global::a.j("MAAuADUA"));
        }

        /// <summary>
        /// Builds a fresh ShowroomConfigurationPanel bound to this instance on every get. Each
        /// access yields a separate panel, and nothing here keeps or reuses a previous one.
        /// </summary>
        public override ConfigurationPanel ConfigurationPanel
        {
            get
            {
                return new ShowroomConfigurationPanel(this);
            }
        }

        /// <summary>
        /// Parsed with int.Parse in the current culture. Malformed text throws FormatException,
        /// values outside the int range throw OverflowException, and nothing here catches either,
        /// so a corrupt entry surfaces at the caller.
        /// </summary>
        public int ThumbnailsPreviewQuality
        {
            get
            {
                string parameter = base.Parameters.GetParameter(thumbnailsPreviewQualityKey);
                return int.Parse(parameter);
            }
            set
            {
                // Any int is accepted and stored as its decimal text. No bounds are checked here.
                base.Parameters.SetParameter(thumbnailsPreviewQualityKey, value.ToString());
            }
        }

        /// <summary>
        /// bool.Parse accepts "True" or "False" in any letter case, ignoring surrounding
        /// whitespace. It throws on any other text, including null.
        /// </summary>
        public bool CheckAvailableMemory
        {
            get
            {
                string parameter = base.Parameters.GetParameter(checkAvailableMemoryKey);
                return bool.Parse(parameter);
            }
            set
            {
                // bool.ToString() writes "True" or "False", which is exactly the text bool.Parse
                // reads back.
                base.Parameters.SetParameter(checkAvailableMemoryKey, value.ToString());
            }
        }

        /// <summary>
        /// Stored and read independently of CheckAvailableMemory. Nothing in this class ties the
        /// two flags together, so callers decide how they combine.
        /// </summary>
        public bool AddBoardsWithoutMemoryCheck
        {
            get
            {
                string parameter = base.Parameters.GetParameter(addBoardsWithoutMemoryCheckKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(addBoardsWithoutMemoryCheckKey, value.ToString());
            }
        }

        /// <summary>
        /// Holds a plain int with no unit conversion. The default text registered in LoadDefaults
        /// must parse as an int, or this getter throws.
        /// </summary>
        public int AvailableMemoryLimit
        {
            get
            {
                string parameter = base.Parameters.GetParameter(availableMemoryLimitKey);
                return int.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(availableMemoryLimitKey, value.ToString());
            }
        }

        public bool CheckBoardsCount
        {
            get
            {
                string parameter = base.Parameters.GetParameter(checkBoardsCountKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(checkBoardsCountKey, value.ToString());
            }
        }

        /// <summary>
        /// An independent flag. Neither this class nor its setter links it to CheckBoardsCount or
        /// BoardsCountLimit.
        /// </summary>
        public bool AddBoardsWithoutBoardsCountCheck
        {
            get
            {
                string parameter = base.Parameters.GetParameter(addBoardsWithoutBoardsCountCheckKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(addBoardsWithoutBoardsCountCheckKey, value.ToString());
            }
        }

        /// <summary>
        /// No lower or upper bound is enforced here, so zero or negative values are stored as
        /// given.
        /// </summary>
        public int BoardsCountLimit
        {
            get
            {
                string parameter = base.Parameters.GetParameter(boardsCountLimitKey);
                return int.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(boardsCountLimitKey, value.ToString());
            }
        }

        /// <summary>
        /// Delegates text conversion to the generic enum helpers of Parameters. The stored text is
        /// whatever SetEnumParameter writes for a MultisampleType, and the getter relies on
        /// GetEnumParameter to turn it back.
        /// </summary>
        public MultisampleType ShowroomMultiSampling
        {
            get
            {
                return base.Parameters.GetEnumParameter<MultisampleType>(showroomMultiSamplingKey);
            }
            set
            {
                base.Parameters.SetEnumParameter<MultisampleType>(showroomMultiSamplingKey, value);
            }
        }

        public bool UseThumbnailMipMapping
        {
            get
            {
                string parameter = base.Parameters.GetParameter(useThumbnailMipMappingKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(useThumbnailMipMappingKey, value.ToString());
            }
        }

        /// <summary>
        /// Stored independently of UseThumbnailMipMapping. The level is kept even while the flag is
        /// off.
        /// </summary>
        public int ThumbnailMipMappingLevel
        {
            get
            {
                string parameter = base.Parameters.GetParameter(thumbnailMipMappingLevelKey);
                return int.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(thumbnailMipMappingLevelKey, value.ToString());
            }
        }

        public bool ShowImagesTitles
        {
            get
            {
                string parameter = base.Parameters.GetParameter(showImagesTitlesKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(showImagesTitlesKey, value.ToString());
            }
        }

        /// <summary>
        /// Parsed as int on every read, with the same FormatException and OverflowException
        /// behaviour as the other int settings.
        /// </summary>
        public int LocalFoldersItemHeight
        {
            get
            {
                string parameter = base.Parameters.GetParameter(localFoldersItemHeightKey);
                return int.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(localFoldersItemHeightKey, value.ToString());
            }
        }

        /// <summary>
        /// A stored flag only. This class does not apply it to MaximalBoardRatio or any other
        /// value.
        /// </summary>
        public bool FitBoardsWidthToScreen
        {
            get
            {
                string parameter = base.Parameters.GetParameter(fitBoardsWidthToScreenKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(fitBoardsWidthToScreenKey, value.ToString());
            }
        }

        /// <summary>
        /// float.Parse and float.ToString both use the current culture. With a comma-decimal
        /// culture, text such as "1,778" is written and read back, but text written under another
        /// culture may fail to parse and throw.
        /// </summary>
        public float MaximalBoardRatio
        {
            get
            {
                string parameter = base.Parameters.GetParameter(maximalBoardRatioKey);
                return float.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(maximalBoardRatioKey, value.ToString());
            }
        }

        public bool AnimateThumbnailsSizeChange
        {
            get
            {
                string parameter = base.Parameters.GetParameter(animateThumbnailsSizeChangeKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(animateThumbnailsSizeChangeKey, value.ToString());
            }
        }

        /// <summary>
        /// Stores a list of strings through the array overloads. An empty array default means a
        /// fresh configuration reports no loaded boards.
        /// </summary>
        public string[] LoadedBoards
        {
            get
            {
                return base.Parameters.GetParameterValues(loadedBoardsKey);
            }
            set
            {
                base.Parameters.SetParameter(loadedBoardsKey, value);
            }
        }

        /// <summary>
        /// Read through GetParameterValues although its default was registered as a single empty
        /// string. The array the getter returns depends on how Parameters splits that stored text.
        /// </summary>
        public string[] BoardsState
        {
            get
            {
                return base.Parameters.GetParameterValues(boardsStateKey);
            }
            set
            {
                base.Parameters.SetParameter(boardsStateKey, value);
            }
        }

        /// <summary>
        /// Holds the chosen formation as an enum. The per-formation camera offsets below are kept
        /// separately, so switching formation keeps each formation's own offset.
        /// </summary>
        public BoardCollection.FormationTypes BoardsFormationTypes
        {
            get
            {
                return base.Parameters.GetEnumParameter<BoardCollection.FormationTypes>(boardsFormationTypesKey);
            }
            set
            {
                base.Parameters.SetEnumParameter<BoardCollection.FormationTypes>(boardsFormationTypesKey, value);
            }
        }

        /// <summary>
        /// Reads back the text FormatVector3 writes: X, a separator, Y, a separator, then Z, each
        /// parsed with float.Parse in the current culture. For fields 1.5, -2 and 3 between the two
        /// separators, the three slices yield the vector (1.5, -2, 3).
        /// </summary>
        private Vector3 ParseVector3(string text)
        {
            try
            {
                int start = 0;
                // Finds the first separator. If it is absent, IndexOf returns -1, the Substring
                // length goes negative, and the resulting ArgumentOutOfRangeException lands in the
                // catch below.
                int end = text.IndexOf(global::a.j("OwA="));
                float x = float.Parse(text.Substring(start, end - start));
                // Moves one position past the separator just found, so the next slice starts at
                // the Y text.
                start = end + 1;
                // The second search begins one position after the start of Y. The slice between
                // the two separators becomes Y.
                end = text.IndexOf(global::a.j("OwA="), start + 1);
                float y = float.Parse(text.Substring(start, end - start));
                start = end + 1;
                // Z takes everything after the second separator up to the end of the text. Any
                // trailing text that is not a number makes float.Parse throw.
                float z = float.Parse(text.Substring(start, text.Length - start));
                return new Vector3(x, y, z);
            }
            catch
            {
                // Any failure, whether null text, a missing separator or a malformed number,
                // returns the zero vector instead of throwing. The offset getters therefore never
                // raise parse errors.
                return new Vector3();
            }
        }

        /// <summary>
        /// Passes X, Y and Z in that order to string.Format. ParseVector3 expects them back in the
        /// same order between its two separators. Without a format provider, the numbers are
        /// written in the current culture.
        /// </summary>
        private string FormatVector3(Vector3 vector)
        {
            return string.Format(global::a.j("ewAwAH0AOwB7ADEAfQA7AHsAMgB9AA=="), vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// Each formation's offset uses its own key, so changing one leaves the others untouched.
        /// The getter never throws on bad stored text; it returns the zero vector instead.
        /// </summary>
        public Vector3 CylinderCameraPositionOffest
        {
            get
            {
                string parameter = base.Parameters.GetParameter(cylinderCameraPositionOffsetKey);
                return this.ParseVector3(parameter);
            }
            set
            {
                // Writes through FormatVector3, so the text always has the layout ParseVector3
                // expects.
                base.Parameters.SetParameter(cylinderCameraPositionOffsetKey, this.FormatVector3(value));
            }
        }

        public Vector3 ColosseumCameraPositionOffest
        {
            get
            {
                string parameter = base.Parameters.GetParameter(colosseumCameraPositionOffsetKey);
                return this.ParseVector3(parameter);
            }
            set
            {
                base.Parameters.SetParameter(colosseumCameraPositionOffsetKey, this.FormatVector3(value));
            }
        }

        public Vector3 VistaStyleCameraPositionOffest
        {
            get
            {
                string parameter = base.Parameters.GetParameter(vistaStyleCameraPositionOffsetKey);
                return this.ParseVector3(parameter);
            }
            set
            {
                base.Parameters.SetParameter(vistaStyleCameraPositionOffsetKey, this.FormatVector3(value));
            }
        }

        public Vector3 HorizontalWheelCameraPositionOffest
        {
            get
            {
                string parameter = base.Parameters.GetParameter(horizontalWheelCameraPositionOffsetKey);
                return this.ParseVector3(parameter);
            }
            set
            {
                base.Parameters.SetParameter(horizontalWheelCameraPositionOffsetKey, this.FormatVector3(value));
            }
        }

        public Vector3 VerticalWheelCameraPositionOffest
        {
            get
            {
                string parameter = base.Parameters.GetParameter(verticalWheelCameraPositionOffsetKey);
                return this.ParseVector3(parameter);
            }
            set
            {
                base.Parameters.SetParameter(verticalWheelCameraPositionOffsetKey, this.FormatVector3(value));
            }
        }

        public Vector3 DiscsCameraPositionOffest
        {
            get
            {
                string parameter = base.Parameters.GetParameter(discsCameraPositionOffsetKey);
                return this.ParseVector3(parameter);
            }
            set
            {
                base.Parameters.SetParameter(discsCameraPositionOffsetKey, this.FormatVector3(value));
            }
        }

        public Vector3 CarouselWheelCameraPositionOffest
        {
            get
            {
                string parameter = base.Parameters.GetParameter(carouselWheelCameraPositionOffsetKey);
                return this.ParseVector3(parameter);
            }
            set
            {
                base.Parameters.SetParameter(carouselWheelCameraPositionOffsetKey, this.FormatVector3(value));
            }
        }

        /// <summary>
        /// Parsed with bool.Parse on every read. A stored value other than "True" or "False" throws
        /// at the caller.
        /// </summary>
        public bool CameraSwing
        {
            get
            {
                string parameter = base.Parameters.GetParameter(cameraSwingKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(cameraSwingKey, value.ToString());
            }
        }

        /// <summary>
        /// Stored as a plain int. It is not clamped to any trackbar range here, so the control that
        /// consumes it must accept or clamp the value.
        /// </summary>
        public int ThumbnailSizeTrackbarValue
        {
            get
            {
                string parameter = base.Parameters.GetParameter(thumbnailSizeTrackbarValueKey);
                return int.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(thumbnailSizeTrackbarValueKey, value.ToString());
            }
        }

        public bool ShowQuickEdit
        {
            get
            {
                string parameter = base.Parameters.GetParameter(showQuickEditKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(showQuickEditKey, value.ToString());
            }
        }

        /// <summary>
        /// Same bool round trip as the other flags. The setter writes "True" or "False", and the
        /// getter rejects anything else.
        /// </summary>
        public bool ShowSkyBox
        {
            get
            {
                string parameter = base.Parameters.GetParameter(showSkyBoxKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(showSkyBoxKey, value.ToString());
            }
        }

        public bool ShowFilesPanel
        {
            get
            {
                string parameter = base.Parameters.GetParameter(showFilesPanelKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(showFilesPanelKey, value.ToString());
            }
        }

        public bool BringBoardsToCamera
        {
            get
            {
                string parameter = base.Parameters.GetParameter(bringBoardsToCameraKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(bringBoardsToCameraKey, value.ToString());
            }
        }

        public bool ShowImagePreview
        {
            get
            {
                string parameter = base.Parameters.GetParameter(showImagePreviewKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(showImagePreviewKey, value.ToString());
            }
        }

        /// <summary>
        /// The preview size is an enum from ShowroomBase, converted through the generic helpers
        /// with the same type argument on both sides.
        /// </summary>
        public ShowroomBase.ImagePreviewSizes ImagePreviewSize
        {
            get
            {
                return base.Parameters.GetEnumParameter<ShowroomBase.ImagePreviewSizes>(imagePreviewSizeKey);
            }
            set
            {
                base.Parameters.SetEnumParameter<ShowroomBase.ImagePreviewSizes>(imagePreviewSizeKey, value);
            }
        }

        /// <summary>
        /// Stored as a plain int with no unit conversion and no bounds.
        /// </summary>
        public int AnimationDuration
        {
            get
            {
                string parameter = base.Parameters.GetParameter(animationDurationKey);
                return int.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(animationDurationKey, value.ToString());
            }
        }

        /// <summary>
        /// Slide time and transition time are stored separately. Nothing here checks their
        /// relation, for example whether the transition time is shorter than the slide time.
        /// </summary>
        public int SlideshowSlideTime
        {
            get
            {
                string parameter = base.Parameters.GetParameter(slideshowSlideTimeKey);
                return int.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(slideshowSlideTimeKey, value.ToString());
            }
        }

        public int SlideshowSlideTransitionTime
        {
            get
            {
                string parameter = base.Parameters.GetParameter(slideshowSlideTransitionTimeKey);
                return int.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(slideshowSlideTransitionTimeKey, value.ToString());
            }
        }

        /// <summary>
        /// The image and text transitions share the TransitionType enum but use separate keys, so
        /// each can be set independently.
        /// </summary>
        public TransitionType SlideshowImageTransitionType
        {
            get
            {
                return base.Parameters.GetEnumParameter<TransitionType>(slideshowImageTransitionTypeKey);
            }
            set
            {
                base.Parameters.SetEnumParameter<TransitionType>(slideshowImageTransitionTypeKey, value);
            }
        }

        public TransitionType SlideshowTextTransitionType
        {
            get
            {
                return base.Parameters.GetEnumParameter<TransitionType>(slideshowTextTransitionTypeKey);
            }
            set
            {
                base.Parameters.SetEnumParameter<TransitionType>(slideshowTextTransitionTypeKey, value);
            }
        }

        /// <summary>
        /// An enum setting read through GetEnumParameter with the EngineType type argument. Its
        /// default in LoadDefaults is registered as plain text through SetDefaultParameter, not
        /// through the enum helper.
        /// </summary>
        public EngineType SlideshowEngineType
        {
            get
            {
                return base.Parameters.GetEnumParameter<EngineType>(slideshowEngineTypeKey);
            }
            set
            {
                base.Parameters.SetEnumParameter<EngineType>(slideshowEngineTypeKey, value);
            }
        }

        /// <summary>
        /// ThumbnailFitTypes resolves to the same type named in full in LoadDefaults, so the
        /// default and this accessor agree.
        /// </summary>
        public ThumbnailFitTypes SlideshowImageFitType
        {
            get
            {
                return base.Parameters.GetEnumParameter<ThumbnailFitTypes>(slideshowImageFitTypeKey);
            }
            set
            {
                base.Parameters.SetEnumParameter<ThumbnailFitTypes>(slideshowImageFitTypeKey, value);
            }
        }

        public bool SlideshowFullScreen
        {
            get
            {
                string parameter = base.Parameters.GetParameter(slideshowFullScreenKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(slideshowFullScreenKey, value.ToString());
            }
        }

        /// <summary>
        /// Color.FromArgb rebuilds the colour from the stored int, alpha included. The result is
        /// never a named colour, so a == comparison against Color.Black returns false even when the
        /// ARGB values match; compare ToArgb() values instead.
        /// </summary>
        public Color SlideshowBackgroundColor
        {
            get
            {
                string parameter = base.Parameters.GetParameter(slideshowBackgroundColorKey);
                return Color.FromArgb(int.Parse(parameter));
            }
            set
            {
                // Saves only the ARGB int, which is why any name the colour had is not preserved.
                base.Parameters.SetParameter(slideshowBackgroundColorKey, value.ToArgb().ToString());
            }
        }

        /// <summary>
        /// The window width and height are separate int entries. Neither is bounded or linked to
        /// the screen size here.
        /// </summary>
        public int SlideshowWindowWidth
        {
            get
            {
                string parameter = base.Parameters.GetParameter(slideshowWindowWidthKey);
                return int.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(slideshowWindowWidthKey, value.ToString());
            }
        }

        public int SlideshowWindowHeight
        {
            get
            {
                string parameter = base.Parameters.GetParameter(slideshowWindowHeightKey);
                return int.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(slideshowWindowHeightKey, value.ToString());
            }
        }

        public Color SlideshowTextColor
        {
            get
            {
                string parameter = base.Parameters.GetParameter(slideshowTextColorKey);
                // Same ARGB round trip as SlideshowBackgroundColor, including the named-colour
                // comparison caveat.
                return Color.FromArgb(int.Parse(parameter));
            }
            set
            {
                base.Parameters.SetParameter(slideshowTextColorKey, value.ToArgb().ToString());
            }
        }

        public bool SlideshowShowText
        {
            get
            {
                string parameter = base.Parameters.GetParameter(slideshowShowTextKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(slideshowShowTextKey, value.ToString());
            }
        }

        public bool AutoStartSearch
        {
            get
            {
                string parameter = base.Parameters.GetParameter(autoStartSearchKey);
                return bool.Parse(parameter);
            }
            set
            {
                base.Parameters.SetParameter(autoStartSearchKey, value.ToString());
            }
        }

        /// <summary>
        /// Has no setter and reads GetDefaultParameter rather than GetParameter. It always reports
        /// the path that LoadDefaults registered.
        /// </summary>
        public string AlbumsDataFilePath
        {
            get
            {
                return base.Parameters.GetDefaultParameter(albumsDataFilePathKey);
            }
        }

        /// <summary>
        /// Reads the default registered under the same inline key literal that LoadDefaults uses
        /// for the folder cache.
        /// </summary>
        public string ImageFoldersCacheFolder
        {
            get
            {
                return base.Parameters.GetDefaultParameter(global::a.j("QwBhAGMAaABlAEYAbwBsAGQAZQByAA=="));
            }
        }

        /// <summary>
        /// Read-only like the other path properties. It returns the registered default for its key
        /// through GetDefaultParameter.
        /// </summary>
        public string AllFoldersCacheFile
        {
            get
            {
                return base.Parameters.GetDefaultParameter(global::a.j(""));
            }
        }

        public bool AskTransferFiles
        {
            get
            {
                bool result;
                // The getter must not fail. Any exception while reading or parsing the stored text
                // is swallowed here.
                try
                {
                    string parameter = base.Parameters.GetParameter(askTransferFilesKey);
                    result = bool.Parse(parameter);
                }
                catch
                {
                    // Falls back to parsing the default registered for the same key. That parse is
                    // outside any try, so an unparseable default would still throw.
                    result = bool.Parse(base.Parameters.GetDefaultParameter(askTransferFilesKey));
                }
                return result;
            }
            set
            {
                base.Parameters.SetParameter(askTransferFilesKey, value.ToString());
            }
        }

        /// <summary>
        /// Follows the same pattern as AskTransferFiles: a stored value that is missing or
        /// malformed yields the parsed default instead of an exception.
        /// </summary>
        public int TourThumbnailsInterval
        {
            get
            {
                int result;
                try
                {
                    string parameter = base.Parameters.GetParameter(tourThumbnailsIntervalKey);
                    result = int.Parse(parameter);
                }
                catch
                {
                    result = int.Parse(base.Parameters.GetDefaultParameter(tourThumbnailsIntervalKey));
                }
                return result;
            }
            set
            {
                base.Parameters.SetParameter(tourThumbnailsIntervalKey, value.ToString());
            }
        }

        /// <summary>
        /// Same fallback pattern: the stored int is read first, and the registered default is
        /// parsed only if that read or parse throws.
        /// </summary>
        public int TourBoardInterval
        {
            get
            {
                int result;
                try
                {
                    string parameter = base.Parameters.GetParameter(tourBoardIntervalKey);
                    result = int.Parse(parameter);
                }
                catch
                {
                    result = int.Parse(base.Parameters.GetDefaultParameter(tourBoardIntervalKey));
                }
                return result;
            }
            set
            {
                base.Parameters.SetParameter(tourBoardIntervalKey, value.ToString());
            }
        }

        /// <summary>
        /// A stored text other than "True" or "False" drops to the default flag, instead of the
        /// throw that the other bool getters produce.
        /// </summary>
        public bool TourChangeThumbnailsSize
        {
            get
            {
                bool result;
                try
                {
                    string parameter = base.Parameters.GetParameter(tourChangeThumbnailsSizeKey);
                    result = bool.Parse(parameter);
                }
                catch
                {
                    result = bool.Parse(base.Parameters.GetDefaultParameter(tourChangeThumbnailsSizeKey));
                }
                return result;
            }
            set
            {
                base.Parameters.SetParameter(tourChangeThumbnailsSizeKey, value.ToString());
            }
        }

        /// <summary>
        /// Both the stored value and the fallback default are parsed with float.Parse in the
        /// current culture. If the culture changes, the stored value can fail to parse and the
        /// default text may fail as well, and that second failure is not caught.
        /// </summary>
        public float TourThumbnailsSize
        {
            get
            {
                float result;
                try
                {
                    string parameter = base.Parameters.GetParameter(tourThumbnailsSizeKey);
                    result = float.Parse(parameter);
                }
                catch
                {
                    result = float.Parse(base.Parameters.GetDefaultParameter(tourThumbnailsSizeKey));
                }
                return result;
            }
            set
            {
                // Written with the current culture's decimal separator, matching what the getter's
                // float.Parse expects as long as the culture stays the same.
                base.Parameters.SetParameter(tourThumbnailsSizeKey, value.ToString());
            }
        }
    }
}
