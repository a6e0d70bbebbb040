// Written for the build: the parent-process lookup that 091's WebApiHost calls at start, to watch
// its parent and to check the parent's licence hand-off codes, which are computed per process id.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace Velroren.Ocean.Avocet.Licensing
{
    public static class ProcessUtilities
    {
        /// <summary>The id of the process that started this one.</summary>
        public static int GetParentProcessId()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // "pid (name) state ppid ...": the name may hold spaces and parentheses.
                string stat = File.ReadAllText("/proc/self/stat");
                return int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]);
            }

            ProcessBasicInformation information = new ProcessBasicInformation();
            int status = NtQueryInformationProcess(Process.GetCurrentProcess().Handle, 0, ref information, Marshal.SizeOf(information), out int _);
            if (status != 0)
                throw new Win32Exception(status);
            return information.InheritedFromUniqueProcessId.ToInt32();
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct ProcessBasicInformation
        {
            public IntPtr ExitStatus;
            public IntPtr PebBaseAddress;
            public IntPtr AffinityMask;
            public IntPtr BasePriority;
            public IntPtr UniqueProcessId;
            public IntPtr InheritedFromUniqueProcessId;
        }

        [DllImport("ntdll.dll")]
        private static extern int NtQueryInformationProcess(IntPtr process, int informationClass, ref ProcessBasicInformation information, int length, out int returnLength);
    }
}
