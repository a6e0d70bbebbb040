/*
 * Finds a process's parent through the Windows Toolhelp snapshot API. GetParentId opens a process
 * snapshot in a SnapshotHandle and walks its entries with Process32First and Process32Next until
 * it meets the entry for the given process ID. It returns that entry's parent ID, or -1, and
 * GetParentProcess turns that ID into a Process object. The snapshot handle is closed through the
 * SafeHandle release path when the using block ends.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.ComponentModel;

namespace NORVOTOR.Utilities
{
   public static class Toolhelp32
   {
      #region Helper methods
      /// <summary>
      /// Returns null when no parent ID is found or when GetProcessById throws ArgumentException,
      /// as it does for a process that is no longer running; a Win32Exception from the snapshot
      /// still propagates.
      /// </summary>
      public static Process GetParentProcess(this Process process)
      {
         try
         {
            int parentId = process.GetParentId();
            if (parentId >= 0)
            {
               return Process.GetProcessById(parentId);
            }
         }
         catch (ArgumentException) { }

         return null;
      }

      public static int GetParentId(this Process process)
      {
         // Process32First needs dwSize to hold the marshaled struct size before the call, so it is
         // taken from Marshal.SizeOf.
         PROCESSENTRY32 processEntry = new PROCESSENTRY32 { dwSize = (uint)Marshal.SizeOf(typeof(PROCESSENTRY32)) };
         using (var hSnapshot = new SnapshotHandle(SnapshotFlags.Process, process.Id))
         {
            if (hSnapshot.IsInvalid)
               throw new Win32Exception();

            if (!Process32First(hSnapshot, ref processEntry))
            {
               int err = Marshal.GetLastWin32Error();
               // An empty snapshot gives this code and is treated as having no parent rather than
               // as an error.
               if (err == ERROR_NO_MORE_FILES)
                  return -1;

               throw new Win32Exception(err);
            }

            uint pid = Convert.ToUInt32(process.Id);

            // Entries are scanned until the one with this process ID is met; if none matches, the
            // loop ends and -1 is returned.
            do
            {
               if (processEntry.th32ProcessID == pid)
               {
                  return Convert.ToInt32(processEntry.th32ParentProcessID);
               }
            } while (Process32Next(hSnapshot, ref processEntry));
         }

         return -1;
      }
      #endregion

      #region Native methods

      const int ERROR_NO_MORE_FILES = 18;

      [DllImport("kernel32.dll", SetLastError = true)]
      static extern bool Process32First(SnapshotHandle snap, ref PROCESSENTRY32 entry);

      [DllImport("kernel32.dll", SetLastError = true)]
      static extern bool Process32Next(SnapshotHandle snap, ref PROCESSENTRY32 entry);

      /// <summary>
      /// The base class treats -1 as invalid, so a failed CreateToolhelp32Snapshot makes IsInvalid
      /// true; ownsHandle is true, so ReleaseHandle closes the handle on dispose.
      /// </summary>
      class SnapshotHandle : SafeHandleMinusOneIsInvalid
      {
         [DllImport("kernel32.dll", SetLastError = true)]
         static extern IntPtr CreateToolhelp32Snapshot(SnapshotFlags flags, uint processId);

         [DllImport("kernel32.dll", SetLastError = true)]
         static extern bool CloseHandle(IntPtr handle);

         internal SnapshotHandle(SnapshotFlags flags, int processId)
            : base(true)
         {
            IntPtr handle = CreateToolhelp32Snapshot(flags, (uint)processId);
            this.SetHandle(handle);
         }

         internal SnapshotHandle(IntPtr handle)
            : base(true)
         {
            this.SetHandle(handle);
         }

         protected override bool ReleaseHandle()
         {
            return CloseHandle(handle);
         }
      }

      /// <summary>
      /// The struct is passed by reference to native code, so field order and types must stay as
      /// declared; fileName is a fixed 260-character buffer.
      /// </summary>
      [StructLayout(LayoutKind.Sequential)]
      struct PROCESSENTRY32
      {
         public uint dwSize;
         public uint cntUsage;
         public uint th32ProcessID;
         public IntPtr th32DefaultHeapID;
         public uint th32ModuleID;
         public uint cntThreads;
         public uint th32ParentProcessID;
         public Int32 pcPriClassBase;
         public uint dwFlags;
         [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
         public string fileName;
      }

      [Flags]
      enum SnapshotFlags : uint
      {
         HeapList = 0x00000001,
         Process = 0x00000002,
         Thread = 0x00000004,
         Module = 0x00000008,
         Module32 = 0x00000010,
         All = HeapList | Process | Thread | Module,
         Inherit = 0x80000000,
         NoHeaps = 0x40000000
      };
      #endregion
   }
}
