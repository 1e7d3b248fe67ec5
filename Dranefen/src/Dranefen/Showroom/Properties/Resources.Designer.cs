namespace Dranefen.Showroom.Properties {
    // Placeholder art: blank images and empty effect and mesh data (the SlimDX stand-in accepts them); strings named as the code reads them.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Dranefen.Showroom.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static byte[] EffectData {
            get {
                object obj = ResourceManager.GetObject("EffectData", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static byte[] MeshData {
            get {
                object obj = ResourceManager.GetObject("MeshData", resourceCulture);
                return ((byte[])(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Texture01 {
            get {
                object obj = ResourceManager.GetObject("Texture01", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Texture02 {
            get {
                object obj = ResourceManager.GetObject("Texture02", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Texture03 {
            get {
                object obj = ResourceManager.GetObject("Texture03", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Texture04 {
            get {
                object obj = ResourceManager.GetObject("Texture04", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Texture05 {
            get {
                object obj = ResourceManager.GetObject("Texture05", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Texture06 {
            get {
                object obj = ResourceManager.GetObject("Texture06", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Texture07 {
            get {
                object obj = ResourceManager.GetObject("Texture07", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PhantomImage {
            get {
                object obj = ResourceManager.GetObject("PhantomImage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TourPlay {
            get {
                object obj = ResourceManager.GetObject("TourPlay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TourStop {
            get {
                object obj = ResourceManager.GetObject("TourStop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FormationCylinder {
            get {
                object obj = ResourceManager.GetObject("FormationCylinder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FormationColosseum {
            get {
                object obj = ResourceManager.GetObject("FormationColosseum", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FormationHorizontalWheel {
            get {
                object obj = ResourceManager.GetObject("FormationHorizontalWheel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FormationVerticalWheel {
            get {
                object obj = ResourceManager.GetObject("FormationVerticalWheel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FormationDiscs {
            get {
                object obj = ResourceManager.GetObject("FormationDiscs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FormationCarousel {
            get {
                object obj = ResourceManager.GetObject("FormationCarousel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FullScreenExit {
            get {
                object obj = ResourceManager.GetObject("FullScreenExit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FullScreenEnter {
            get {
                object obj = ResourceManager.GetObject("FullScreenEnter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap TourBadge {
            get {
                object obj = ResourceManager.GetObject("TourBadge", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ProgressBackground {
            get {
                object obj = ResourceManager.GetObject("ProgressBackground", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string AddBoardsText {
            get {
                return ResourceManager.GetString("AddBoardsText", resourceCulture);
            }
        }
        
        internal static string EnterFullScreenMode {
            get {
                return ResourceManager.GetString("EnterFullScreenMode", resourceCulture);
            }
        }
        
        internal static string ExitFullScreenMode {
            get {
                return ResourceManager.GetString("ExitFullScreenMode", resourceCulture);
            }
        }
        
        internal static string GCCaptionStatement {
            get {
                return ResourceManager.GetString("GCCaptionStatement", resourceCulture);
            }
        }
        
        internal static string MemUsageAllocCaptionStatement {
            get {
                return ResourceManager.GetString("MemUsageAllocCaptionStatement", resourceCulture);
            }
        }
        
        internal static string Zoom_In {
            get {
                return ResourceManager.GetString("Zoom_In", resourceCulture);
            }
        }
        
        internal static string Zoom_Out {
            get {
                return ResourceManager.GetString("Zoom_Out", resourceCulture);
            }
        }
        
        internal static string Add_Album_to__0_ {
            get {
                return ResourceManager.GetString("Add_Album_to__0_", resourceCulture);
            }
        }
    }
}
