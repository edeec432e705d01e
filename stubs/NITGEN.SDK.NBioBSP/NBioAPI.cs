// A stand-in for NITGEN.SDK.NBioBSP, Nitgen's fingerprint SDK (a Windows library over NBioBSP.dll,
// not served). Devices are not rebuilt: no reader is found or opened, so nothing is captured or
// enrolled. The identification index keeps the templates it is given, but matching a capture
// against it is the SDK's own algorithm and there is never a capture to match.
using System;
using System.Collections.Generic;

namespace NITGEN.SDK.NBioBSP
{
    public class NBioAPI
    {
        public static class Error
        {
            public const uint NONE = 0;
            public const uint INVALID_HANDLE = 0x0001;
            public const uint DEVICE_NOT_OPENED = 0x0101;
            public const uint DEVICE_OPEN_FAIL = 0x0102;
            public const uint FUNCTION_FAIL = 0x0006;
        }

        public static class Type
        {
            /// <summary>A fingerprint record (FIR) held by the SDK.</summary>
            public class HFIR
            {
                internal byte[] Data = new byte[0];
            }

            public class FIR_PAYLOAD
            {
            }

            public enum FIR_PURPOSE : byte
            {
                VERIFY = 0x01,
                IDENTIFY = 0x02,
                ENROLL = 0x03
            }

            public enum FIR_SECURITY_LEVEL : uint
            {
                LOWEST = 1,
                NORMAL = 5,
                HIGHEST = 9
            }

            public enum WINDOW_STYLE : uint
            {
                POPUP = 0,
                INVISIBLE = 1
            }

            public class WINDOW_OPTION_2
            {
            }

            public class WINDOW_OPTION
            {
                public WINDOW_STYLE WindowStyle;
                public WINDOW_OPTION_2 Option2;
            }

            public struct INIT_INFO_0
            {
                public uint EnrollImageQuality;
                public uint IdentifyImageQuality;
                public uint VerifyImageQuality;
                public uint SecurityLevel;
            }

            public class DEVICE_INFO_EX
            {
            }

            public enum MINCONV_DATA_TYPE : uint
            {
                MINCONV_TYPE_FDP = 0,
                MINCONV_TYPE_FDU = 1,
                MINCONV_TYPE_FDA = 2,
                MINCONV_TYPE_OLD_FDA = 3,
                MINCONV_TYPE_FDAC = 4,
                MINCONV_TYPE_FIM10_HV = 5,
                MINCONV_TYPE_FIM10_LV = 6,
                MINCONV_TYPE_FIM01_HV = 7,
                MINCONV_TYPE_FIM01_HD = 8
            }
        }

        private Type.INIT_INFO_0 _initInfo = new Type.INIT_INFO_0 { EnrollImageQuality = 50, IdentifyImageQuality = 30, VerifyImageQuality = 30, SecurityLevel = 5 };

        public uint OpenDevice(short deviceId) => Error.DEVICE_OPEN_FAIL;

        public uint CloseDevice(short deviceId) => Error.NONE;

        public short GetOpenedDeviceID() => 0;

        public uint EnumerateDevice(out uint deviceCount, out short[] deviceIds, out Type.DEVICE_INFO_EX[] deviceInfos)
        {
            deviceCount = 0;
            deviceIds = new short[0];
            deviceInfos = new Type.DEVICE_INFO_EX[0];
            return Error.NONE;
        }

        public uint CheckFinger(out bool fingerExists)
        {
            fingerExists = false;
            return Error.DEVICE_NOT_OPENED;
        }

        public uint Capture(out Type.HFIR capturedFir, int timeout, Type.WINDOW_OPTION windowOption)
        {
            capturedFir = null;
            return Error.DEVICE_NOT_OPENED;
        }

        public uint Enroll(out Type.HFIR enrolledFir, Type.FIR_PAYLOAD payload)
        {
            enrolledFir = null;
            return Error.DEVICE_NOT_OPENED;
        }

        /// <summary>Two records match when they hold the same template.</summary>
        public uint VerifyMatch(Type.HFIR capturedFir, Type.HFIR storedFir, out bool matched, Type.FIR_PAYLOAD payload)
        {
            matched = capturedFir != null && storedFir != null && capturedFir.Data.Length > 0 &&
                      System.Linq.Enumerable.SequenceEqual(capturedFir.Data, storedFir.Data);
            return Error.NONE;
        }

        public uint GetInitInfo(out Type.INIT_INFO_0 initInfo)
        {
            initInfo = _initInfo;
            return Error.NONE;
        }

        public uint SetInitInfo(Type.INIT_INFO_0 initInfo)
        {
            _initInfo = initInfo;
            return Error.NONE;
        }

        public uint SetSkinResource(string skinPath) => Error.NONE;

        public class IndexSearch
        {
            public struct FP_INFO
            {
                public uint ID;
                public byte FingerID;
                public byte SampleNumber;
            }

            public struct CALLBACK_PARAM_0
            {
                public uint TotalCount;
                public uint ProcessCount;
            }

            public delegate uint INDEXSEARCH_CALLBACK(ref CALLBACK_PARAM_0 callbackParam, IntPtr userParam);

            public class CALLBACK_INFO_0
            {
                public INDEXSEARCH_CALLBACK CallBackFunction;
            }

            private readonly Dictionary<uint, Type.HFIR> _users = new Dictionary<uint, Type.HFIR>();

            public IndexSearch(NBioAPI nbioApi)
            {
            }

            public uint InitEngine() => Error.NONE;

            public uint TerminateEngine()
            {
                _users.Clear();
                return Error.NONE;
            }

            public uint AddFIR(Type.HFIR fir, uint userId, out FP_INFO[] fpInfos)
            {
                _users[userId] = fir;
                fpInfos = new[] { new FP_INFO { ID = userId } };
                return Error.NONE;
            }

            public uint RemoveUser(uint userId)
            {
                _users.Remove(userId);
                return Error.NONE;
            }

            /// <summary>The user whose stored record holds the same template as the captured one.</summary>
            public uint IdentifyData(Type.HFIR capturedFir, uint securityLevel, out FP_INFO fpInfo, CALLBACK_INFO_0 callbackInfo)
            {
                fpInfo = new FP_INFO();
                foreach (var user in _users)
                {
                    if (capturedFir != null && capturedFir.Data.Length > 0 && System.Linq.Enumerable.SequenceEqual(capturedFir.Data, user.Value.Data))
                    {
                        fpInfo.ID = user.Key;
                        return Error.NONE;
                    }
                }
                return Error.FUNCTION_FAIL;
            }
        }

        public class Export
        {
            public class TEMPLATE_DATA
            {
                public byte[] Data;
            }

            public class FINGER_DATA
            {
                public byte FingerID;
                public TEMPLATE_DATA[] Template;
            }

            public class EXPORT_DATA
            {
                public FINGER_DATA[] FingerData;
            }

            public Export(NBioAPI nbioApi)
            {
            }

            /// <summary>An FDx (ISO/ANSI-style minutiae) template taken into a record as it is.</summary>
            public uint FDxToNBioBSPEx(byte[] fdxData, uint fdxDataSize, Type.MINCONV_DATA_TYPE minConvType, Type.FIR_PURPOSE purpose, out Type.HFIR fir)
            {
                // This stub ignores minConvType and purpose and keeps the bytes unchanged. The
                // Nitgen SDK reads the input in the format that minConvType names and builds a
                // record for that purpose.
                fir = null;
                if (fdxData == null || fdxDataSize == 0 || fdxDataSize > fdxData.Length)
                    return Error.FUNCTION_FAIL;
                var data = new byte[fdxDataSize];
                Array.Copy(fdxData, data, data.Length);
                fir = new Type.HFIR { Data = data };
                return Error.NONE;
            }

            /// <summary>
            /// This stub ignores minConvType and returns the record's bytes as the only template of
            /// finger 0. The Nitgen SDK converts the record into the FDx format that minConvType
            /// names.
            /// </summary>
            public uint NBioBSPToFDx(Type.HFIR fir, out EXPORT_DATA exportData, Type.MINCONV_DATA_TYPE minConvType)
            {
                exportData = null;
                if (fir == null || fir.Data.Length == 0)
                    return Error.FUNCTION_FAIL;
                exportData = new EXPORT_DATA { FingerData = new[] { new FINGER_DATA { FingerID = 0, Template = new[] { new TEMPLATE_DATA { Data = fir.Data } } } } };
                return Error.NONE;
            }
        }
    }
}
