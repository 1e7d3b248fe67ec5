/*
 * Gives strongly typed access to the assembly's embedded resources through one shared
 * ResourceManager and an optional culture override used for every lookup.
 */
namespace Dranefen.Update.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using Dranefen.General;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            // When Culture is null, ResourceManager lookups use the current UI culture.
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on first access and reused afterwards, bound to this
                // assembly and to the resource base name given here.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("Dranefen.Update.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        internal static Bitmap UpdateWizard
        {
            // Looks up an object by a decoded resource name and casts it to Bitmap, so a resource
            // of another type throws InvalidCastException.
            get { return (Bitmap) ResourceManager.GetObject(Cryptography.DecodeString("VQBwAGQAYQB0AGUAVwBpAHoAYQByAGQA"), resourceCulture); }
        }
    }
}
