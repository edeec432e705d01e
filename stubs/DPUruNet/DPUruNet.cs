// A stand-in for DPUruNet, DigitalPersona's U.are.U SDK (not served). Templates are imported as
// they are, in the format they are declared to be in. Matching is the SDK's own algorithm, which
// is not rebuilt: a template matches only an identical template.
using System.Collections.Generic;
using System.Linq;

namespace DPUruNet
{
    public static class Constants
    {
        public enum ResultCode
        {
            DP_SUCCESS = 0,
            DP_INVALID_PARAMETER = 0x05BA0014
        }

        public static class Formats
        {
            public enum Fmd
            {
                ANSI = 0x001B0001
            }
        }
    }

    /// <summary>A fingerprint template and its format.</summary>
    public class Fmd
    {
        public Fmd(byte[] bytes, Constants.Formats.Fmd format)
        {
            Bytes = bytes;
            Format = format;
        }

        public byte[] Bytes { get; private set; }

        public Constants.Formats.Fmd Format { get; private set; }
    }

    public class DataResult<T>
    {
        public Constants.ResultCode ResultCode { get; set; }

        public T Data { get; set; }
    }

    public class IdentifyResult
    {
        public Constants.ResultCode ResultCode { get; set; }

        /// <summary>For each match, the index of the matching template among the candidates.</summary>
        public int[][] Indexes { get; set; }
    }

    public static class Importer
    {
        public static DataResult<Fmd> ImportFmd(byte[] fmd, Constants.Formats.Fmd fromFormat, Constants.Formats.Fmd toFormat)
        {
            if (fmd == null || fmd.Length == 0 || fromFormat != toFormat)
                return new DataResult<Fmd> { ResultCode = Constants.ResultCode.DP_INVALID_PARAMETER };
            return new DataResult<Fmd> { ResultCode = Constants.ResultCode.DP_SUCCESS, Data = new Fmd(fmd, toFormat) };
        }
    }

    public static class Comparison
    {
        public static IdentifyResult Identify(Fmd fmd, int fingerPosition, IEnumerable<Fmd> fmds, int thresholdScore, int candidateCount)
        {
            if (fmd == null || fmds == null)
                return new IdentifyResult { ResultCode = Constants.ResultCode.DP_INVALID_PARAMETER, Indexes = new int[0][] };

            var matches = fmds.Select((candidate, index) => new { candidate, index })
                              .Where(item => item.candidate != null && item.candidate.Format == fmd.Format && item.candidate.Bytes.SequenceEqual(fmd.Bytes))
                              .Take(candidateCount)
                              .Select(item => new[] { item.index })
                              .ToArray();
            return new IdentifyResult { ResultCode = Constants.ResultCode.DP_SUCCESS, Indexes = matches };
        }
    }
}
