// A stand-in for BarcodeLib, because that package is not served here. It holds only what 042
// TicketSaleMaker.CreateNfeDanfe calls (Barcode.Encode with TYPE.CODE128B) and draws the bars
// through the served ZXing.Net.
using System.Drawing;
using ZXing;
using ZXing.OneD;

namespace BarcodeLib
{
    public enum TYPE
    {
        CODE128B
    }

    public class Barcode
    {
        /// <summary>
        /// Draws data as a Code 128 (code set B) bar code of the given size; ZXing widens the image
        /// when the code needs more pixels than width.
        /// </summary>
        public Image Encode(TYPE type, string data, int width, int height)
        {
            var writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new Code128EncodingOptions
                {
                    Width = width,
                    Height = height,
                    Margin = 0,
                    PureBarcode = true,
                    ForceCodesetB = type == TYPE.CODE128B
                }
            };
            return writer.Write(data);
        }
    }
}
