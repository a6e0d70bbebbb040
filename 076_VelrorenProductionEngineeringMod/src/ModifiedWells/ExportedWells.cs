/*
 * Holds the outcome of one well export: the folder written, the model name, the unchanged well
 * names, per-well status records and the .plb files found in the folder. The public constructor
 * checks that the folder exists and lists its .plb files once, at construction. A shared Empty
 * instance, built through the private constructor, leaves every field null and stands for a failed
 * or skipped export.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.ModifiedWells
{
    /// <summary>
    ///     Represents exported wells state.
    /// </summary>
    public class ExportedWells : IExportedWells
    {
        /// <summary>
        /// Single shared instance; all its fields stay null, so HasModifiedWells is false and the
        /// other properties return null.
        /// </summary>
        private static readonly ExportedWells emptyExport = new ExportedWells();

        private readonly string exportFolder;
        private readonly string networkModelName;
        private readonly IEnumerable<string> unchangedWells;
        private readonly IEnumerable<ExportWellInfo> exportWellInfos;
        /// <summary>
        /// Filled once by Directory.GetFiles, so files added to or removed from the folder later
        /// are not reflected.
        /// </summary>
        private readonly IEnumerable<string> exportedFileNames;
        private ExportedWells()
        {
        }

        public ExportedWells(string exportFolder, string networkModelName, IEnumerable<string> unchangedWells, IEnumerable<ExportWellInfo> exportWellInfos)
        {
            // Null or empty folders are rejected before the Directory.Exists check.
            if (string.IsNullOrEmpty(exportFolder))
            {
                throw new ArgumentException("networkModelExportPath");
            }

            if (!Directory.Exists(exportFolder))
            {
                throw new ArgumentException("Export folder " + exportFolder + " does not exist");
            }

            this.exportFolder = exportFolder;
            this.networkModelName = networkModelName;
            // Only the top level of the folder is searched, and the names come back as full paths.
            this.exportedFileNames = Directory.GetFiles(exportFolder, "*.plb");
            this.unchangedWells = unchangedWells;
            this.exportWellInfos = exportWellInfos;
        }

        public static ExportedWells Empty
        {
            get { return emptyExport; }
        }

        public bool HasModifiedWells
        {
            // The null check covers the Empty instance; a real export with no .plb files also
            // gives false.
            get { return this.ExportedFileNames != null && this.ExportedFileNames.Any(); }
        }

        public string ExportFolder
        {
            get { return exportFolder; }
        }

        public string NetworkModelName
        {
            get { return networkModelName; }
        }

        public IEnumerable<string> UnchangedWells
        {
            get { return unchangedWells; }
        }

        public IEnumerable<ExportWellInfo> ExportWellInfos
        {
            get { return exportWellInfos; }
        }

        public IEnumerable<string> ExportedFileNames
        {
            get { return exportedFileNames; }
        }
    }
}
