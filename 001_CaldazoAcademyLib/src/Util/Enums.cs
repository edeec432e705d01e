namespace Caldazo.Academy.Lib.Util
{
    public static class Enums
    {
        /// <summary>
        /// Keyboard.KeyboardType of the configured input devices.
        /// </summary>
        public enum KeyboardTypes
        {
            /// <summary>
            /// The barcode reader of the products (type 1, as the barcode readers section
            /// registers them).
            /// </summary>
            Scale = 1
        }
    }
}
