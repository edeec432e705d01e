using System.Collections.Generic;

namespace Caldazo.Academy.Lib.Util
{
    /// <summary>
    /// A device that captures fingerprints and keeps the enrolled ones: the fingerprint readers and
    /// the turnstiles with a reader. The managers and the captor choice dialog work through it.
    /// </summary>
    public interface IFingerPrintCaptor
    {
        string ProviderName { get; set; }

        /// <summary>Captures the fingers of the person with this code; null when nothing was captured.</summary>
        List<FingerPrint> Capture(long code);

        void LoadFingerPrint(FingerPrint fingerPrint, bool force);
        void RemoveFingerPrint(FingerPrint fingerPrint, bool force);
        void UpdateFingerPrint(FingerPrint fingerPrint, bool force);
    }
}
