namespace Dranefen.Showroom.Properties {
    // Placeholder art: blank images and empty effect and mesh data (the SlimDX stand-in accepts them).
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
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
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
    }
}
