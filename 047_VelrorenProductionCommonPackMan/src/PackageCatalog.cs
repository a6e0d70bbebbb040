/*
 * Scans a catalogue directory and its direct subdirectories for DLL files, and returns metadata
 * for those that ReflectionHelper parses. GetEnabledAssemblies builds one helper from the
 * manager's settings. It hands that helper, a shared status region and a placeholder package to
 * ParseAssembliesInDirectory once for the root and once for each child directory. Each parsed
 * assembly is recorded on the placeholder package and appended to one result list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.PackMan.Resources;
using Velroren.Production.Common.PackMan.Internals;

namespace Velroren.Production.Common.PackMan
{
    [DataContract]
    public class PackageCatalog
    {
        internal PackageCatalog(string directoryPath)
        {
            _directoryPath = directoryPath;
        }

        /// <summary>
        /// Returns an empty list, not null, when the directory is missing. Directories below the
        /// direct children are not searched, because GetDirectories lists only the top level.
        /// </summary>
        internal IEnumerable<AssemblyMetadata> GetEnabledAssemblies(PackageManager manager, IStatus status)
        {
            List<AssemblyMetadata> retVal = new List<AssemblyMetadata>();
            // This placeholder package owns the AssemblyInformation objects made during the scan;
            // it is not returned to the caller.
            PackageInformation bogusPackage = new PackageInformation(new PackageMetadata("bogus"));

            using (var baseStatus = status.EnterIsolatedRegion(Resources.Resources.Determining_available_Plug_In_assemblies, "PackageCatalog.GetEnabledAssemblies"))
            {
                // is the catalogue directory valid?
                if (!Directory.Exists(_directoryPath))
                {
                    return retVal;
                }

                var helper = new ReflectionHelper(
                    manager.WellKnownAssemblyInformationDictionary,
                    manager.PlugInAttributeTypes,
                    manager.RequirePlugInAssemblyAttribute);

                // The root is parsed first, so its assemblies come before those from
                // subdirectories in the result.
                ParseAssembliesInDirectory(_directoryPath, helper, baseStatus, bogusPackage, retVal);

                string[] directories = Directory.GetDirectories(_directoryPath);
                foreach (var d in directories)
                {
                    ParseAssembliesInDirectory(d, helper, baseStatus, bogusPackage, retVal);
                }
            }

            return retVal;
        }

        private static void ParseAssembliesInDirectory(
            string directory,
            ReflectionHelper helper,
            IStatus status,
            PackageInformation bogusPackage,
            ICollection<AssemblyMetadata> retVal)
        {

            using (var workerstatus = status.EnterNestedRegion(directory, directory))
            {
                string[] files = Directory.GetFiles(directory, "*.dll");
                foreach (var f in files)
                {
                    string absoluteName = Path.Combine(directory, f);
                    Uri absoluteUri = new Uri(absoluteName);
                    AssemblyMetadata meta = helper.ParseAssembly(absoluteUri, workerstatus);
                    // A null result from ParseAssembly means the file is left out; only non-null
                    // metadata is recorded and returned.
                    if (meta != null)
                    {
                        bogusPackage.AddAssemblyInformation(new AssemblyInformation(bogusPackage, meta)); ;
                        retVal.Add(meta);
                    }
                }
            }
        }

        /// <summary>
        /// Set once at construction; its existence is checked again on every GetEnabledAssemblies
        /// call.
        /// </summary>
        private string _directoryPath;
    }
}
