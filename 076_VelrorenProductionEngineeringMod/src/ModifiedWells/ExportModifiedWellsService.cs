/*
 * Exports wells from the current workspace model and packages the result as an ExportedWells
 * value. Export picks a full export or a changed-only export from the flag and collects the names
 * of unchanged wells only in the changed-only case. It then builds one status record per well from
 * the model's unchanged, deleted, created and modified lists. A missing workspace or model, or any
 * exception raised on the way, yields the shared ExportedWells.Empty instead of a result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using NuLogger = Velroren.Production.Engineering.Model.Infrastructure.System.NuLogger;

namespace Velroren.Production.Engineering.Model.StandardDomain.ModifiedWells
{
    public class ExportModifiedWellsService : IExportModifiedWellsService
    {
        public IExportedWells Export(bool exportAllWells)
        {
            // Both null checks come before any use of the model, so calling Export with no open
            // workspace returns Empty rather than throwing.
            if(WorkspaceDataRoot.Current == null || WorkspaceDataRoot.Current.Model == null)
                return ExportedWells.Empty;
            Model model = WorkspaceDataRoot.Current.Model;
            try
            {
                string exportFolder = exportAllWells ? model.ExportAllWells() : model.ExportModifiedWells();
                // A full export has no unchanged wells to report, so an empty sequence is passed
                // instead of asking the model.
                IEnumerable<string> unchangedWells = exportAllWells ? Enumerable.Empty<string>() : model.GetUnchangedWells();
                IEnumerable<ExportWellInfo> exportWellInfos = GetExportWellInfos(model);
                // The constructor throws ArgumentException when the returned folder is null, empty
                // or does not exist on disk; the catch below turns that into Empty too.
                var exportedWells = new ExportedWells(exportFolder, model.Name, unchangedWells, exportWellInfos);
                return exportedWells;
            }
            catch (Exception e)
            {
                // Every failure, whether in the model export or in building the result, is logged
                // here and reported to the caller only as Empty.
                NuLogger.Error("Error while exporting wells", e);
                return ExportedWells.Empty;
            }
        }

        /// <summary>
        /// Builds the list in a fixed order: untouched wells, then deleted, created and updated
        /// ones, each tagged with its ChangeStatus.
        /// </summary>
        private static IEnumerable<ExportWellInfo> GetExportWellInfos(Model model)
        {
            // ToList materialises the first group so the later AddRange calls can append to a
            // concrete list.
            var exportedWellInfo = model.GetUnchangedWells().Select(well => new ExportWellInfo
                                                             {
                                                                 WellName = well,
                                                                 Status = ChangeStatus.Untouched
                                                             }).ToList();

            exportedWellInfo.AddRange(model.DeletedWells.Select(well => new ExportWellInfo
                                                                    {
                                                                        WellName = well,
                                                                        Status = ChangeStatus.Deleted
                                                                    }));
            exportedWellInfo.AddRange(model.CreatedWells.Select(well => new ExportWellInfo
                                                                    {
                                                                        WellName = well,
                                                                        Status = ChangeStatus.Added
                                                                    }));
            exportedWellInfo.AddRange(model.ModifiedWells.Select(well => new ExportWellInfo
                                                                     {
                                                                         WellName = well,
                                                                         Status = ChangeStatus.Updated
                                                                 }));

            return exportedWellInfo;
        }


    }
}
