/*
 * Wraps a stored fingerprint record and turns its template bytes into a DigitalPersona Fmd, read
 * and kept in ANSI format. The instance method caches its import, while the static overload
 * imports any byte array anew on each call.
 */
using Caldazo.Academy.Lib.Util;
using DPUruNet;
using Constants = DPUruNet.Constants;

namespace Caldazo.Academy.Secugen.PelreVel
{
    public class HamsterFingerPrint : FingerPrint
    {
        public EnumFingerPrintAction FingerPrintAction { get; set; }

        private Fmd _digitalPersonaFmd;


        /// <summary>
        /// Copies five record fields; FingerPrintAction and the cached Fmd start unset.
        /// </summary>
        public HamsterFingerPrint(FingerPrint fingerPrint)
        {
            this.Id = fingerPrint.Id;
            this.Finger = fingerPrint.Finger;
            this.PersonId = fingerPrint.PersonId;
            this.Template = fingerPrint.Template;
            this.TemplateType = fingerPrint.TemplateType;
        }

        internal Fmd GetDigitalPersonaFmd()
        {
            // A failed import leaves the cache null, so this returns null and the next call tries
            // again.
            if (_digitalPersonaFmd == null)
            {
                DataResult<Fmd> dataResult = Importer.ImportFmd(this.Template, Constants.Formats.Fmd.ANSI,
                    Constants.Formats.Fmd.ANSI);

                if (dataResult.ResultCode == Constants.ResultCode.DP_SUCCESS)
                {
                    _digitalPersonaFmd = dataResult.Data;
                }
            }

            return _digitalPersonaFmd;
        }

        internal static Fmd GetDigitalPersonaFmd(byte[] template)
        {
            DataResult<Fmd> dataResult = Importer.ImportFmd(template, Constants.Formats.Fmd.ANSI,
                Constants.Formats.Fmd.ANSI);

            if (dataResult.ResultCode == Constants.ResultCode.DP_SUCCESS)
            {
                return dataResult.Data;
            }

            // Any result code other than DP_SUCCESS gives null instead of the code.
            return null;
        }

    }
}
