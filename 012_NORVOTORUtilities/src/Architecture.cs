/*
 * Reports whether the running Windows system, or a given executable file, is 64-bit. For the OS,
 * GetNativeSystemInfo is called once and its SYSTEM_INFO is cached in a static field; the
 * processor architecture word then decides the answer, and an exception yields null. For a file,
 * the machine field of the PE header is read from disk. Any read failure becomes an unknown
 * machine type, which is reported as 32-bit.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace NORVOTOR.Utilities
{
    public static class Architecture
    {
        /// <summary>
        /// Holds the native system info after the first call that does not throw, and is never
        /// refreshed after that. It is null before then.
        /// </summary>
        private static SYSTEM_INFO? mySYSTEM_INFO = null;

        /// <summary>
        /// Codes compared against the architecture word. Any other code, INTEL included, counts as
        /// not 64-bit.
        /// </summary>
        private enum PROCESSOR_ARCHITECTURE
        {
            INTEL = 0,
            IA64 = 6,
            AMD64 = 9,
            UNKNOWN = 0xFFFF,
        }

        /// <summary>
        /// Sequential layout keeps the fields in the order the native call writes them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEM_INFO
        {
            public _PROCESSOR_INFO_UNION ProcessorInfo;
            public UInt32 PageSize;
            public IntPtr MinimumApplicationAddress;
            public IntPtr MaximumApplicationAddress;
            public IntPtr ActiveProcessorMask;
            public UInt32 NumberOfProcessors;
            public UInt32 ProcessorType;
            public UInt32 AllocationGranularity;
            public UInt16 ProcessorLevel;
            public UInt16 ProcessorRevision;
        }

        /// <summary>
        /// Explicit layout overlays OemId with two 16-bit words, so ProcessorArchitecture reads the
        /// low half of the first 32 bits.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private struct _PROCESSOR_INFO_UNION
        {
            [FieldOffset(0)]
            internal UInt32 OemId;
            [FieldOffset(0)]
            internal UInt16 ProcessorArchitecture;
            [FieldOffset(2)]
            internal UInt16 Reserved;
        }

        /// <summary>
        /// The native variant reports the real machine architecture even when this process runs as
        /// 32-bit on a 64-bit system.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetNativeSystemInfo")]
        static extern void GetNativeSystemInfo([MarshalAs(UnmanagedType.Struct)] ref SYSTEM_INFO lpSystemInfo);

        /// <summary>
        /// Returns false, not null, when SYSTEMINFO yields null, because the architecture then
        /// stays UNKNOWN. Null comes only from an exception thrown in this getter.
        /// </summary>
        public static bool? OSIs64Bit
        {
            get
            {
                try
                {
                    SYSTEM_INFO? systemInfo = SYSTEMINFO;
                    // UNKNOWN is the starting value, so missing system info falls through to
                    // false.
                    BitMask<PROCESSOR_ARCHITECTURE> processorArchitecture = PROCESSOR_ARCHITECTURE.UNKNOWN;
                    if (systemInfo.HasValue)
                    {
                        // The 16-bit word is widened to int before the conversion. For example, a
                        // word of 9 matches AMD64, so the property returns true.
                        processorArchitecture = (BitMask<PROCESSOR_ARCHITECTURE>)(Convert.ToInt32(systemInfo.Value.ProcessorInfo.ProcessorArchitecture));
                    }
                    if (processorArchitecture.Is(PROCESSOR_ARCHITECTURE.AMD64) ||
                        processorArchitecture.Is(PROCESSOR_ARCHITECTURE.IA64))
                        return true;
                    return false;
                }
                catch (System.Exception ex)
                {
                    ExceptionHandler.HandleVeryQuietly(ex);
                }
                return null;
            }
        }

        /// <summary>
        /// An empty string, rather than a guess, signals that the bitness could not be determined.
        /// </summary>
        public static string OSDescription
        {
            get
            {
                bool? osIs64Bit = OSIs64Bit;
                if (osIs64Bit.HasValue)
                {
                    if (osIs64Bit.Value)
                        return "64-bit";
                    else
                        return "32-bit";
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Values of the machine field in a PE file header. Only IA64 and AMD64 change the result
        /// of Is64Bit.
        /// </summary>
        private enum MachineType : ushort
        {
            IMAGE_FILE_MACHINE_UNKNOWN = 0,
            IMAGE_FILE_MACHINE_AM33 = 0x1d3,
            IMAGE_FILE_MACHINE_AMD64 = 0x8664,
            IMAGE_FILE_MACHINE_ARM = 0x1c0,
            IMAGE_FILE_MACHINE_EBC = 0xebc,
            IMAGE_FILE_MACHINE_I386 = 0x14c,
            IMAGE_FILE_MACHINE_IA64 = 0x0200,
            IMAGE_FILE_MACHINE_M32R = 0x9041, // M32R little-endian
            IMAGE_FILE_MACHINE_MIPS16 = 0x266,
            IMAGE_FILE_MACHINE_MIPSFPU = 0x366,
            IMAGE_FILE_MACHINE_MIPSFPU16 = 0x466,
            IMAGE_FILE_MACHINE_POWERPC = 0x1f0,
            IMAGE_FILE_MACHINE_POWERPCFP = 0x1f1,
            IMAGE_FILE_MACHINE_R4000 = 0x166,
            IMAGE_FILE_MACHINE_SH3 = 0x1a2,
            IMAGE_FILE_MACHINE_SH3DSP = 0x1a3,
            IMAGE_FILE_MACHINE_SH4 = 0x1a6,
            IMAGE_FILE_MACHINE_SH5 = 0x1a8,
            IMAGE_FILE_MACHINE_THUMB = 0x1c2,
            IMAGE_FILE_MACHINE_WCEMIPSV2 = 0x169,
        }

        /// <summary>
        /// A missing, unreadable or non-PE file gives IMAGE_FILE_MACHINE_UNKNOWN and therefore
        /// false.
        /// </summary>
        public static bool Is64Bit(string filePath)
        {
            MachineType machineType = GetMachineType(filePath);
            switch (machineType)
            {
                case MachineType.IMAGE_FILE_MACHINE_IA64:
                case MachineType.IMAGE_FILE_MACHINE_AMD64:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Never returns empty: files that cannot be read are described as "32-bit".
        /// </summary>
        public static string GetDescription(string filePath)
        {
            if (Is64Bit(filePath))
                return "64-bit";
            else
                return "32-bit";
        }

        private static MachineType GetMachineType(string filePath)
        {
            MachineType machineType = MachineType.IMAGE_FILE_MACHINE_UNKNOWN;
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        // Offset 0x3C holds the 32-bit position of the PE header, read here as
                        // peOffset.
                        fs.Seek(0x3c, SeekOrigin.Begin);
                        Int32 peOffset = br.ReadInt32();
                        fs.Seek(peOffset, SeekOrigin.Begin);
                        UInt32 peHead = br.ReadUInt32();
                        // If the signature does not match, the type stays UNKNOWN. On a match, the
                        // 16-bit machine field that directly follows the signature is read.
                        if (peHead == 0x00004550)
                        {
                            machineType = (MachineType)br.ReadUInt16();
                        }
                    }
                }
            }
            catch(Exception)
            {
                // A short file, a bad offset or an I/O error all end here, so callers never see an
                // exception.
                machineType = MachineType.IMAGE_FILE_MACHINE_UNKNOWN;
            }
            return machineType;
        }

        /// <summary>
        /// Fills the cache lazily. If the native call throws, the cache is reset to null, so the
        /// next access tries again.
        /// </summary>
        private static SYSTEM_INFO? SYSTEMINFO
        {
            get
            {
                try
                {
                    if (!mySYSTEM_INFO.HasValue)
                    {
                        SYSTEM_INFO systemInfo = new SYSTEM_INFO();
                        GetNativeSystemInfo(ref systemInfo);
                        mySYSTEM_INFO = systemInfo;
                    }
                }
                catch (System.Exception ex)
                {
                    mySYSTEM_INFO = null;
                    ExceptionHandler.HandleVeryQuietly(ex);
                }
                return mySYSTEM_INFO;
            }

        }

    }
}
