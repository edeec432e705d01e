// A stand-in for SecuGen.FDxSDKPro.Windows, the SecuGen reader and matching SDK (a Windows
// library that is not served). Devices are not rebuilt: Init finds no reader, and a match, which
// the SDK's own algorithm decides, is never reported.
namespace SecuGen.FDxSDKPro.Windows
{
    public enum SGFPMError
    {
        ERROR_NONE = 0,
        ERROR_DEVICE_NOT_FOUND = 55,
        ERROR_INVALID_TEMPLATE_TYPE = 101
    }

    public enum SGFPMDeviceName
    {
        DEV_AUTO = 0xFF,
        DEV_FDU03 = 4
    }

    public enum SGFPMTemplateFormat
    {
        ANSI378 = 0x0100,
        SG400 = 0x0200,
        ISO19794 = 0x0300
    }

    public enum SGFPMSecurityLevel
    {
        NONE = 0,
        LOWEST = 1,
        LOWER = 2,
        LOW = 3,
        BELOW_NORMAL = 4,
        NORMAL = 5,
        ABOVE_NORMAL = 6,
        HIGH = 7,
        HIGHER = 8,
        HIGHEST = 9
    }

    public enum SGFingerPosition
    {
        SG_FINGPOS_UK = 0,
        SG_FINGPOS_RT = 1,
        SG_FINGPOS_RI = 2,
        SG_FINGPOS_RM = 3,
        SG_FINGPOS_RR = 4,
        SG_FINGPOS_RL = 5,
        SG_FINGPOS_LT = 6,
        SG_FINGPOS_LI = 7,
        SG_FINGPOS_LM = 8,
        SG_FINGPOS_LR = 9,
        SG_FINGPOS_LL = 10
    }

    public class SGFingerPrintManager
    {
        public int Init(SGFPMDeviceName deviceName) => (int)SGFPMError.ERROR_DEVICE_NOT_FOUND;

        public int MatchTemplateEx(byte[] template1, SGFPMTemplateFormat format1, int sampleNumber1,
                                   byte[] template2, SGFPMTemplateFormat format2, int sampleNumber2,
                                   SGFPMSecurityLevel securityLevel, ref bool matched)
        {
            matched = false;
            return (int)SGFPMError.ERROR_DEVICE_NOT_FOUND;
        }
    }
}
