using System;
using System.Runtime.InteropServices;
using System.Text;

namespace PipesimCSLink
{
    /// <summary>
    /// Base for classes that bind to the native engine; holds one process-wide module handle shared
    /// by every subclass.
    /// </summary>
    public partial class NativeDllWrapper
    {
        private const string Dll = "PipesimCLink.dll";

        private static bool _isDllLoaded;
        private static IntPtr _clink;

        internal static bool IsDllLoaded
        {
            get => _isDllLoaded;
            set => _isDllLoaded = value;
        }

#if !ENGINE_STAND_IN
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr LoadLibrary(string dllname);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetModuleHandle(string moduleName);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern uint GetModuleFileName(
            [In] IntPtr hModule,
            [Out] StringBuilder lpFilename,
            [In][MarshalAs(UnmanagedType.U4)] int size);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetDllDirectory(string pathName);

        private static Delegate GetDelegateForFunctionPointer(IntPtr ptr, Type t) => Marshal.GetDelegateForFunctionPointer(ptr, t);
#endif

        /// <summary>
        /// Returns true without reloading when a handle is already held. Success is judged by
        /// whether the module is mapped in the process, not by the LoadLibrary return value.
        /// </summary>
        internal static bool LoadDll(string dllDirectory)
        {
            if (_clink != IntPtr.Zero)
            {
                return true;
            }

            // Adds the given directory to the DLL search path so that LoadLibrary, called with a
            // bare file name, can find the engine and its dependencies.
            SetDllDirectory(dllDirectory);

            _clink = LoadLibrary(Dll);
            if (GetModuleHandle(Dll) == IntPtr.Zero)
            {
                _isDllLoaded = false;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Does nothing unless IsDllLoaded is set.
        /// </summary>
        internal static void UnloadDll()
        {
            if (!IsDllLoaded)
            {
                return;
            }

            try
            {
                // FreeLibrary is repeated until it fails, which drops every outstanding reference
                // count on the module rather than just one.
                while (FreeLibrary(_clink)) { }
            }
            finally
            {
                // Reset in finally so a later LoadDll starts fresh even if freeing throws.
                _clink = IntPtr.Zero;
                _isDllLoaded = false;
            }
        }

        /// <summary>
        /// Binds a native export to the delegate type T. It throws NotSupportedException both when
        /// the export is absent and when the pointer cannot be turned into a T.
        /// </summary>
        internal static T GetMethod<T>(string entryPoint)
            where T : class
        {
            var ptr = GetProcAddress(_clink, entryPoint);
            var result = ptr == IntPtr.Zero ? null : GetDelegateForFunctionPointer(ptr, typeof(T)) as T;
            if (result == null)
                throw new NotSupportedException("Cannot find entry point: " + entryPoint);
            return result;
        }
    }
}
