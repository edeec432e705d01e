namespace Caldazo.Academy.AccessControlPlugin.Properties {
    // Strongly-typed access to Resources.resx (placeholder images), in the shape ResGen writes.
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Caldazo.Academy.AccessControlPlugin.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap avatar {
            get {
                object obj = ResourceManager.GetObject("avatar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap inspector_32 {
            get {
                object obj = ResourceManager.GetObject("inspector_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap inspector_321 {
            get {
                object obj = ResourceManager.GetObject("inspector_321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap inspector_48 {
            get {
                object obj = ResourceManager.GetObject("inspector_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
