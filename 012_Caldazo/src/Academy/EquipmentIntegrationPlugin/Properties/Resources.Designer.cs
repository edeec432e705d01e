namespace Caldazo.Academy.EquipmentIntegrationPlugin.Properties {
    // Strongly-typed access to Resources.resx (placeholder images), in the shape ResGen writes.
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Caldazo.Academy.EquipmentIntegrationPlugin.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap Barcode_scanner_32 {
            get {
                object obj = ResourceManager.GetObject("Barcode_scanner_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Barcode_scanner_48 {
            get {
                object obj = ResourceManager.GetObject("Barcode_scanner_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap fingerprint_reader_32 {
            get {
                object obj = ResourceManager.GetObject("fingerprint_reader_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap fingerprint_reader_48 {
            get {
                object obj = ResourceManager.GetObject("fingerprint_reader_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap keyboard_32 {
            get {
                object obj = ResourceManager.GetObject("keyboard_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap keyboard_322 {
            get {
                object obj = ResourceManager.GetObject("keyboard_322", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap receipt_printer_32 {
            get {
                object obj = ResourceManager.GetObject("receipt_printer_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap receipt_printer_48 {
            get {
                object obj = ResourceManager.GetObject("receipt_printer_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap turnstile_32 {
            get {
                object obj = ResourceManager.GetObject("turnstile_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap turnstile_48 {
            get {
                object obj = ResourceManager.GetObject("turnstile_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
