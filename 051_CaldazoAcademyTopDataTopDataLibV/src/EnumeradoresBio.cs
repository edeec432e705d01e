/*
 * Names the integer codes for fingerprint security levels 1 to 9, errors, device auto-detection
 * and FIR purposes as members of one nested enum.
 */
namespace Caldazo.Academy.TopData.TopDataLibVer602
{
    public class EnumeradoresBio
    {
        public enum Bio
        {
            NBioAPI_FIR_SECURITY_LEVEL_LOWEST = 1,
            NBioAPI_FIR_SECURITY_LEVEL_LOWER = 2,
            NBioAPI_FIR_SECURITY_LEVEL_LOW = 3,
            NBioAPI_FIR_SECURITY_LEVEL_BELOW_NORMAL = 4,
            NBioAPI_FIR_SECURITY_LEVEL_NORMAL = 5,
            NBioAPI_FIR_SECURITY_LEVEL_ABOVE_NORMAL = 6,
            NBioAPI_FIR_SECURITY_LEVEL_HIGH = 7,
            NBioAPI_FIR_SECURITY_LEVEL_HIGHER = 8,
            NBioAPI_FIR_SECURITY_LEVEL_HIGHEST = 9,
            /// <summary>
            /// Values repeat across groups, such as 1 and 2, so casting a number back to Bio or
            /// calling ToString cannot recover which name was meant.
            /// </summary>
            NBioAPIERROR_NONE = 0,
            NBioAPIERROR_NUM_INVLDO = 1,
            NBioAPIERROR_FLHA_IMPRTAR = 2,
            NBioAPIERROR_USR_ALRD = 1287,
            NBioAPI_DEVICE_ID_AUTO_DETECT = 255,
            NBioAPI_FIR_PURPOSE_VERIFY = 1,
            NBioAPI_FIR_PURPOSE_IDENTIFY = 2
        }
    }
}
