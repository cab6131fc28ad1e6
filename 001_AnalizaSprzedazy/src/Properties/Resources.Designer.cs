//------------------------------------------------------------------------------
// Strongly typed access to Properties/Resources.resx (the images in src/Resources).
//------------------------------------------------------------------------------

namespace AnalizaSprzedazy.Properties {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("AnalizaSprzedazy.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap strzalka_w_prawo {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("strzalka_w_prawo", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap strzalka_w_lewo {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("strzalka_w_lewo", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap strzalkap {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("strzalkap", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap strzalkak {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("strzalkak", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap print_button_x {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("print_button_x", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap oko {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("oko", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap drukdopdf {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("drukdopdf", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap printer {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("printer", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap plus {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("plus", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap export {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("export", resourceCulture); }
        }
    }
}
