namespace SoldaTro.Properties {
    /// <summary>
    /// As imagens do cabeçalho (Properties/Resources.resx).
    /// </summary>
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("SoldaTro.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap blue_circle {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("blue_circle"))); }
        }

        internal static System.Drawing.Bitmap cloud_blue_48 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("cloud_blue_48"))); }
        }
    }
}
