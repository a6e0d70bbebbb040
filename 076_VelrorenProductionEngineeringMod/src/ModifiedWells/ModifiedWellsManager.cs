/*
 * Tracks edits to wells in memory and exports the edited ones to a temporary folder. Each
 * non-template well gets at most one WellChangedArguments entry in a dictionary keyed by the well
 * object. AddEvent and WellNameChanging update that entry, merging successive actions into a
 * single net status and keeping the first original name. The query methods filter the dictionary
 * by status for reporting. ExportUpdatedWells writes the created and updated wells as .plb files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Export;
using System.IO.Compression;
using NuLogger = Velroren.Production.Engineering.Model.Infrastructure.System.NuLogger;

namespace Velroren.Production.Engineering.Model.StandardDomain.ModifiedWells
{
    public class WellChangedArguments 
    {
        public DateTime TimeStamp { get; set; }
        public string Name { get; set; }
        public string OriginalName { get; set; }
        public IWellHead Well { get; set; }
        public WellChangedAction Status { get; set; }

        /// <summary>
        /// False whenever no original name was recorded; otherwise a case-sensitive comparison of
        /// the current and original names.
        /// </summary>
        public bool NameChanged
        {
            get
            {
                if(string.IsNullOrEmpty(OriginalName))
                {
                    return false;
                }
                return !Name.Equals(OriginalName);
            }
        }
    }

    public class ModifiedWellsManager
    {
        private readonly Dictionary<IWellHead, WellChangedArguments> changedWells =
            new Dictionary<IWellHead, WellChangedArguments>();


        /// <summary>
        /// Merges a new action into the well's current state. For example, Created then Updated
        /// stays Created, and Created then Deleted removes the well from tracking.
        /// </summary>
        public void AddEvent(IWellHead well, WellChangedAction action, string name)
        {
            // Template wells are never tracked, so they create no entry.
            if(well.IsTemplate)
            {
                return;
            }
            // This lookup adds an entry for an untracked well, and the name is stored even when
            // one of the early returns below then skips the status change.
            WellChangedArguments args = GetWellChangedArguments(well);
            args.Name = name;
            if(action == WellChangedAction.Updated)
            {
                // A created or deleted well keeps that status when later edits arrive.
                if(args.Status == WellChangedAction.Created
                    || args.Status == WellChangedAction.Deleted)
                {
                    return;
                }
            }
            if(action == WellChangedAction.Deleted && args.Status == WellChangedAction.Created)
            {
                // A well created and deleted in the same session leaves no trace, so it appears in
                // neither the created nor the deleted list.
                changedWells.Remove(well);
                return;
            }
            args.TimeStamp = DateTime.UtcNow;
            args.Status = action;
            // Setting the TFS_DEBUG environment variable to any non-empty value logs the full
            // change report after each recorded event.
            if(!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("TFS_DEBUG")))
            {
                NuLogger.Info("");
                NuLogger.Info("===========================================");
                NuLogger.Info("");
                string report = ReportChanges();
                NuLogger.Info(report);
                NuLogger.Info("===========================================");
                NuLogger.Info("");
            }
        }

        public void Clear()
        {
            changedWells.Clear();
        }

        /// <summary>
        /// Records a rename. For example, renaming A to B and then B to C leaves Name C and
        /// OriginalName A, because only the first original name is kept.
        /// </summary>
        public void WellNameChanging(IWellHead well, string name, string originalName )
        {
            WellChangedArguments args = GetWellChangedArguments(well);
            // Renames of a deleted well are ignored, so DeletedWellNames keeps reporting the name
            // it had before deletion.
            if(args.Status == WellChangedAction.Deleted)
            {
                return;
            }
            args.Name = name;
            if (!string.IsNullOrEmpty(args.OriginalName))
            {
                return;
            }
            args.OriginalName = originalName;
        }

        public string ReportChanges()
        {
            var sb = new StringBuilder();
            sb.AppendLine("Updated wells:");
            IEnumerable<string> updated = UpdatedWellNames();
            string names = String.Join(Environment.NewLine, updated);
            sb.AppendLine(names);
            sb.AppendLine("-------------------------------------------");
            sb.AppendLine("Deleted wells:");
            names = String.Join(Environment.NewLine, DeletedWellNames());
            sb.AppendLine(names);
            sb.AppendLine("-------------------------------------------");
            sb.AppendLine("Created wells:");
            names = String.Join(Environment.NewLine, CreatedWellNames());
            sb.AppendLine(names);
            sb.AppendLine("-------------------------------------------");
            sb.AppendLine("Renamed wells:");
            // The map holds current name to original name, so this line prints the original name
            // after "New name:" and the current name after "Name:".
            foreach (KeyValuePair<string, string> nameChange in ChangedNamesMap())
            {
                sb.AppendLine("New name: " + nameChange.Value + ", Name: " + nameChange.Key);
            }
            sb.AppendLine("-------------------------------------------");
            return sb.ToString();
        }

        /// <summary>
        /// These queries run lazily over the live dictionary, so changing the dictionary while
        /// iterating their results throws InvalidOperationException.
        /// </summary>
        public IEnumerable<string> UpdatedWellNames()
        {
            IEnumerable<string> updatedNames =
                changedWells.Where(kvp => kvp.Value.Status == WellChangedAction.Updated)
                            .Select(kvp => kvp.Value.Name);
            return updatedNames;
        }

        public IEnumerable<string> CreatedWellNames()
        {
            IEnumerable<string> createdNames =
               changedWells.Where(kvp => kvp.Value.Status == WellChangedAction.Created)
                           .Select(kvp => kvp.Value.Name);
            return createdNames;
        }

        public IEnumerable<string> DeletedWellNames()
        {
            IEnumerable<string> deletedNames =
               changedWells.Where(kvp => kvp.Value.Status == WellChangedAction.Deleted)
                           .Select(kvp => string.IsNullOrEmpty(kvp.Value.OriginalName) ? kvp.Value.Name : kvp.Value.OriginalName);
            return deletedNames;
        }

        /// <summary>
        /// Only wells with Updated status count as renamed; renamed created wells are left out.
        /// When two entries share a current name, the later one overwrites the earlier.
        /// </summary>
        public Dictionary<string, string> ChangedNamesMap()
        {
            var wellsWithChangedNames = new Dictionary<string, string>();
            IEnumerable<WellChangedArguments> renamedWells = changedWells.Where(
                                            kvp => (kvp.Value.Status == WellChangedAction.Updated
                                                        && kvp.Value.NameChanged))
                                        .Select(kvp => kvp.Value);
            foreach (WellChangedArguments changedWell in renamedWells)
            {
                wellsWithChangedNames[changedWell.Name] = changedWell.OriginalName;
            }
            return wellsWithChangedNames;
        }

        public string ExportUpdatedWells()
        {
            string folder = CreateTempFolder();
            // ToList takes one snapshot, so the well and file-name sequences below stay aligned by
            // index.
            var updatedWells = changedWells.Where(k => k.Value.Status == WellChangedAction.Updated
                                                || k.Value.Status == WellChangedAction.Created).ToList();
            IEnumerable<IWellHead> wells = updatedWells.Select(m => m.Key);
            IEnumerable<string> namesToExportTo =
                updatedWells.Select(m => Path.Combine(folder, m.Value.Name) + ".plb");
            WellheadExporter.ExportMultipleWells(wells,
                                                 namesToExportTo, new Status.TestingImplementation());
            return folder;
        }

        /// <summary>
        /// Returns the internal dictionary itself, so callers that change it change this manager's
        /// state.
        /// </summary>
        public Dictionary<IWellHead, WellChangedArguments> GetChangedWells()
        {
            return changedWells;
        }


        /// <summary>
        /// Uses a generated temporary path as a directory name and creates that directory before
        /// returning it.
        /// </summary>
        private string CreateTempFolder()
        {
            string tempFolder = TempRandomFile.GetTempFileName();
            Directory.CreateDirectory(tempFolder);
            return tempFolder;
        }

        /// <summary>
        /// Get-or-add: the first call for a well stores a fresh entry, and later calls return that
        /// same object.
        /// </summary>
        private WellChangedArguments GetWellChangedArguments(IWellHead well)
        {
            WellChangedArguments args;
            if(!changedWells.TryGetValue(well, out args))
            {
                args = new WellChangedArguments();
                changedWells[well] = args;
            }
            return args;
        }
    }
}
