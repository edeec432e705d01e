// A stand-in for Suprema's BioMini SDK (UFScannerManager, UFScanner, UFMatcher), a Windows
// fingerprint-scanner library that is not served. Devices are not rebuilt: Init finds no scanner,
// so nothing is captured. Matching is the SDK's own algorithm and is not rebuilt either: a
// template matches only an identical template.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Suprema
{
    public enum UFS_STATUS
    {
        OK = 0,
        ERROR = -1,
        ERR_NO_LICENSE = -101,
        ERR_NOT_INITIALIZED = -201,
        ERR_NO_SCANNER = -211
    }

    public enum UFM_STATUS
    {
        OK = 0,
        ERROR = -1,
        ERR_INVALID_PARAMETERS = -303
    }

    public class UFScannerManagerScannerEventArgs : EventArgs
    {
        public int ScannerHandle { get; set; }
        public bool SensorOn { get; set; }
    }

    public delegate void UFS_SCANNER_PROC(object sender, UFScannerManagerScannerEventArgs e);

    public class UFScanners
    {
        private readonly List<UFScanner> _scanners = new List<UFScanner>();

        public int Count => _scanners.Count;

        public UFScanner this[int index] => _scanners[index];
    }

    public class UFScannerManager
    {
        public UFScannerManager(ISynchronizeInvoke synchronizingObject)
        {
            Scanners = new UFScanners();
        }

        public UFScanners Scanners { get; private set; }

        /// <summary>Raised when a scanner is plugged or unplugged; no scanner is ever found.</summary>
        public event UFS_SCANNER_PROC ScannerEvent;

        public UFS_STATUS Init() => UFS_STATUS.OK;
    }

    public class UFScanner
    {
        public int nTemplateType { get; set; }
        public int Timeout { get; set; }
        public bool IsCapturing { get; private set; }
        public UFS_STATUS LastError { get; private set; } = UFS_STATUS.ERR_NO_SCANNER;

        public UFS_STATUS AbortCapturing() => UFS_STATUS.OK;

        public UFS_STATUS ClearCaptureImageBuffer() => UFS_STATUS.OK;

        public UFS_STATUS CaptureSingleImage() => UFS_STATUS.ERR_NO_SCANNER;

        public UFS_STATUS Extract(byte[] template, out int templateSize, out int imageQuality)
        {
            templateSize = 0;
            imageQuality = 0;
            return UFS_STATUS.ERR_NO_SCANNER;
        }

        public UFS_STATUS GetCaptureImageBuffer(Image image) => UFS_STATUS.ERR_NO_SCANNER;

        public static UFS_STATUS GetErrorString(UFS_STATUS status, out string message)
        {
            switch (status)
            {
                case UFS_STATUS.OK:
                    message = "Sem erros";
                    break;
                case UFS_STATUS.ERR_NO_SCANNER:
                    message = "Nenhum leitor Suprema conectado";
                    break;
                default:
                    message = "Erro " + (int)status;
                    break;
            }
            return UFS_STATUS.OK;
        }
    }

    public class UFMatcher
    {
        public int nTemplateType { get; set; }

        public UFM_STATUS Verify(byte[] template1, int template1Size, byte[] template2, int template2Size, out bool verifySucceed)
        {
            verifySucceed = false;
            if (template1 == null || template2 == null || template1Size <= 0 || template2Size <= 0)
                return UFM_STATUS.ERR_INVALID_PARAMETERS;
            verifySucceed = template1Size == template2Size && template1.Take(template1Size).SequenceEqual(template2.Take(template2Size));
            return UFM_STATUS.OK;
        }

        public UFM_STATUS Identify(byte[] template, int templateSize, byte[][] templateArray, int[] templateSizeArray, int templateArrayNum, int timeout, out int matchIndex)
        {
            matchIndex = -1;
            if (template == null || templateArray == null || templateSizeArray == null)
                return UFM_STATUS.ERR_INVALID_PARAMETERS;
            for (var i = 0; i < Math.Min(templateArrayNum, Math.Min(templateArray.Length, templateSizeArray.Length)); i++)
            {
                bool matched;
                if (Verify(template, templateSize, templateArray[i], templateSizeArray[i], out matched) == UFM_STATUS.OK && matched)
                {
                    matchIndex = i;
                    break;
                }
            }
            return UFM_STATUS.OK;
        }
    }
}
