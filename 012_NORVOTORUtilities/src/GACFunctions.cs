using System;
using System.Diagnostics;
using System.EnterpriseServices.Internal;
using System.IO;
using System.Runtime.InteropServices;

namespace NORVOTOR.Utilities
{
    /// <summary>Assists in working with the Global Assembly Cache (GAC) in .NET</summary>
    public class GACFunctions
    {
        /// <summary>Provides access to the COM+ GAC</summary>
        [DllImport("fusion.dll")]
        internal static extern IntPtr CreateAssemblyCache(out IAssemblyCache ppAsmCache, System.Int32 reserved);

        // COR_E_FILENOTFOUND
#pragma warning disable CA1069 // Enums values should not be duplicated
        const int COR_E_FILENOTFOUND = -2147024894;
#pragma warning restore CA1069 // Enums values should not be duplicated

        /// <summary>Installs an assembly in the GAC</summary>
        /// <param name="assemblyPath">Path to the .NET assembly</param>
        public static void InstallAssembly(string assemblyPath)
        {
            // Checked first so a non-admin caller fails before any file or GAC access.
            if (!WindowsFunctions.RunningAsAdmin())
            {
                throw new UnauthorizedAccessException("You must be running as an administrator to install assemblies in the GAC.");
            }

            if (!File.Exists(assemblyPath))
            {
                throw new FileNotFoundException(string.Format("'{0}' not found.", assemblyPath));
            }

            // get assembly info
            var publish = new Publish();

            // attempt to install assembly
            publish.GacInstall(assemblyPath);

            // now confirm the GAC installation
            var installedPath = QueryAssemblyInfo(Path.GetFileNameWithoutExtension(assemblyPath));
            // An empty path or a file missing from the returned location means the install did not
            // take effect.
            if (string.IsNullOrEmpty(installedPath) || !File.Exists(installedPath))
            {
                throw new UnauthorizedAccessException("Installation failed, you may be running with insufficient permissions.");
            }

            // if the version we ran to gac is greater than the version we are now loading from the GAC, fail the installation
            var installedVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(assemblyPath).ToVersion();
            var existingVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(installedPath).ToVersion();
            // An older file in the GAC than the source means the install did not replace it.
            if (installedVersion > existingVersion)
            {
                // we were not successfull in gaccing, we are still running from original vesion
                throw new UnauthorizedAccessException("Installation failed, you may be running with insufficient permissions.");
            }
        }

        /// <summary>Queries the Global Assembly Cache for the given assembly</summary>
        /// <returns>Path of the assembly in the GAC</returns>
        public static string QueryAssemblyInfo(string assemblyName)
        {
            // This overload throws on lookup failure, passing the HRESULT to
            // Marshal.ThrowExceptionForHR.
            QueryAssemblyInfo(assemblyName, true, out string assemblyPath);
            return assemblyPath;
        }

        public static bool TryQueryAssemblyInfo(string assemblyName, out string assemblyPath)
        {
            return QueryAssemblyInfo(assemblyName, false, out assemblyPath);
        }

        private static bool QueryAssemblyInfo(string assemblyName, bool throwEx, out string assemblyPath)
        {
            assemblyPath = string.Empty;

            var iAsmInfo = new ASSEMBLY_INFO();
            // The buffer is 512 characters; cchBuf must match the preallocated string length.
            iAsmInfo.cchBuf = 512;
            iAsmInfo.currentAssemblyPath = new string('\0', iAsmInfo.cchBuf);
            IAssemblyCache ac = null;

            var hr = CreateAssemblyCache(out ac, 0);
            // CreateAssemblyCache returns zero on success, so a nonzero value skips the query.
            if (hr == IntPtr.Zero)
            {
                // Flag 1 is passed with the short name from the caller.
                hr = ac.QueryAssemblyInfo(1, assemblyName, ref iAsmInfo);
                if (hr != IntPtr.Zero)
                {
                    if (throwEx)
                        Marshal.ThrowExceptionForHR(hr.ToInt32());
                    return false;
                }
            }
            else if (hr != IntPtr.Zero)
            {
                if (throwEx)
                    Marshal.ThrowExceptionForHR(hr.ToInt32());
                return false;
            }

            assemblyPath = iAsmInfo.currentAssemblyPath;
            return true;
        }
    }
}
