// A stand-in for SecuGen.SecuBSPPro.Windows, the SecuGen fingerprint reader SDK (a Windows driver
// library that is not served). Devices are not rebuilt: this SDK finds no reader, so every device
// call answers ERROR_NONE only where nothing needs a device, and DEVICE_NOT_FOUND otherwise.
using System;

namespace SecuGen.SecuBSPPro.Windows
{
    public enum BSPError
    {
        ERROR_NONE = 0,
        DEVICE_NOT_FOUND = 0x0201
    }

    public enum FIRPurpose
    {
        Verify = 1,
        Identify = 2,
        Enroll = 3
    }

    public enum FDxMinType
    {
        ANSI = 0x0001,
        ISO = 0x0002
    }

    public class DeviceInfo
    {
        public byte[] DeviceSN = new byte[0];
    }

    public class BSPInitInfo
    {
        public int EnrollImageQuality;
        public int IdentifyImageQuality;
        public int VerifyImageQuality;
        public int SecurityLevel;
        public int DefaultTimeout;
    }

    public class FIRMinutiae
    {
        public byte[] Sample1 = new byte[0];
    }

    public class FIRMinutiaeDataSet
    {
        public FIRMinutiae[] MinutiaeData = new FIRMinutiae[0];
    }

    public class SecuBSPMx
    {
        public class WindowOption
        {
            public int WindowStyle;
            public bool ShowFPImage;
            public IntPtr FingerWindow;
            public bool WelcomePage;
        }

        private readonly BSPInitInfo _initInfo = new BSPInitInfo { EnrollImageQuality = 70, IdentifyImageQuality = 50, VerifyImageQuality = 50, SecurityLevel = 5, DefaultTimeout = 10000 };

        public short DeviceID { get; set; }

        /// <summary>Readers found by the last EnumerateDevice: none.</summary>
        public int DeviceNum { get; private set; }

        public WindowOption CaptureWindowOption { get; } = new WindowOption();
        public WindowOption EnrollWindowOption { get; } = new WindowOption();

        /// <summary>The last captured or enrolled fingerprint; none without a reader.</summary>
        public string FIRTextData { get; private set; } = string.Empty;

        public FIRMinutiaeDataSet FIRMinutiaeData { get; private set; } = new FIRMinutiaeDataSet();

        public BSPError EnumerateDevice()
        {
            DeviceNum = 0;
            return BSPError.ERROR_NONE;
        }

        public short GetDeviceID(int index)
        {
            throw new IndexOutOfRangeException("Nenhum leitor SecuGen conectado.");
        }

        public BSPError OpenDevice() => BSPError.DEVICE_NOT_FOUND;

        public BSPError CloseDevice() => BSPError.ERROR_NONE;

        public BSPError GetDeviceInfo(DeviceInfo deviceInfo) => BSPError.DEVICE_NOT_FOUND;

        public BSPError GetInitInfo(BSPInitInfo initInfo)
        {
            initInfo.EnrollImageQuality = _initInfo.EnrollImageQuality;
            initInfo.IdentifyImageQuality = _initInfo.IdentifyImageQuality;
            initInfo.VerifyImageQuality = _initInfo.VerifyImageQuality;
            initInfo.SecurityLevel = _initInfo.SecurityLevel;
            initInfo.DefaultTimeout = _initInfo.DefaultTimeout;
            return BSPError.ERROR_NONE;
        }

        public BSPError SetInitInfo(BSPInitInfo initInfo)
        {
            _initInfo.EnrollImageQuality = initInfo.EnrollImageQuality;
            _initInfo.IdentifyImageQuality = initInfo.IdentifyImageQuality;
            _initInfo.VerifyImageQuality = initInfo.VerifyImageQuality;
            _initInfo.SecurityLevel = initInfo.SecurityLevel;
            _initInfo.DefaultTimeout = initInfo.DefaultTimeout;
            return BSPError.ERROR_NONE;
        }

        public BSPError Capture(FIRPurpose purpose) => BSPError.DEVICE_NOT_FOUND;

        public BSPError Enroll(string payload) => BSPError.DEVICE_NOT_FOUND;

        /// <summary>Nothing was captured, so there is nothing to export.</summary>
        public BSPError ExportFDxData(string firTextData, FDxMinType minType) => BSPError.DEVICE_NOT_FOUND;
    }
}
