using System.IO;
using System.Text;

namespace Caldazo.Academy.Lib.Util
{
    public class TicketSaleUtil
    {
        /// <summary>
        /// A StringWriter that declares UTF-8, so JSON and XML written through it say utf-8 and
        /// not the utf-16 of a plain StringWriter.
        /// </summary>
        public class Utf8StringWriter : StringWriter
        {
            public Utf8StringWriter(StringBuilder sb)
                : base(sb)
            {
            }

            public override Encoding Encoding
            {
                get { return Encoding.UTF8; }
            }
        }
    }
}
