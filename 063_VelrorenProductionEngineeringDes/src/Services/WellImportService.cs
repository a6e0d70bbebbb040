using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Export;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Desktop.Services
{
    /// <summary>
    /// Imports the well of a well file into the open model through the model's
    /// <see cref="WellImporter"/>: the checks first, then the import, which replaces the well the
    /// user chose and deletes what the replaced well leaves behind. The user settles fluid name
    /// conflicts.
    /// </summary>
    public class WellImportService : IWellImportService, INotifyIfErrorOnCopy
    {
        public event EventHandler<WellImporter.Status> WellImportFinished;

        public IWellImportInitialValues Initialize(string importWellPath, WellHead wellHeadToBeReplaced = null)
        {
            if (!WorkspaceDataRoot.CanOpen(importWellPath))
                return new InitialValues(null, wellHeadToBeReplaced, new WellImporter.Status(ImportStatus.ModelNotValid));
            try
            {
                var importer = new WellImporter(ServiceDirectory.GetService<IArchiveService>().OpenWellPrimaryFile(importWellPath));
                return new InitialValues(importer, wellHeadToBeReplaced, importer.Initialize(wellHeadToBeReplaced, this));
            }
            catch (Exception ex)
            {
                NuLogger.Error("Cannot open the well file " + importWellPath, ex);
                return new InitialValues(null, wellHeadToBeReplaced, new WellImporter.Status(ImportStatus.ModelNotValid));
            }
        }

        public DurableId ImportWellSync(bool hasWellHeadViewOpen, IWellImportInitialValues values)
        {
            var initialValues = (InitialValues)values;
            var status = values.Status;
            if (status.ImportStatus == ImportStatus.Success)
            {
                var validationService = ServiceDirectory.GetService<IValidationService>();
                status = initialValues.Importer.ImportWell(initialValues.WellHeadToBeReplaced, status, validationService.SuspendValidation);
            }
            else
            {
                initialValues.Importer?.OnImportTaskFinish();
            }

            var viewService = ServiceDirectory.GetService<IViewService>();
            if (status.ImportStatus != ImportStatus.Success)
            {
                viewService.Error(CoreResourceStrings.Import_Title, WellImporter.WellImportErrorMessageMap.TryGetValue(status.ImportStatus, out var message) ? message : status.ImportStatus.ToString());
            }
            else
            {
                foreach (var warning in status.Warnings)
                    NuLogger.Warn(warning);
                DeleteReplacedWell(status);
                // An open well editor would still show the replaced well.
                if (hasWellHeadViewOpen)
                    viewService.ShowActiveContextView(status.ImportedWellHead, null);
            }

            WellImportFinished?.Invoke(this, status);
            return status.ImportStatus == ImportStatus.Success ? status.ImportedWellHead?.DurableId : null;
        }

        private static void DeleteReplacedWell(WellImporter.Status status)
        {
            if (status.OriginalWellHead == null)
                return;
            var replaced = status.ObjectsToDelete.Where(item => item.IsGood).Select(item => item.DurableId).ToList();
            if (!replaced.Contains(status.OriginalWellHead.DurableId))
                replaced.Add(status.OriginalWellHead.DurableId);
            ServiceDirectory.GetService<IPresentationService>().Delete(replaced.ToArray());
        }

        public PVTFluidImportOptions GetPVTReplacementOption()
        {
            var fluidNames = string.Join(", ", DataHelper.GetCurrentWorkspaceModel().GetActiveFluids().Select(fluid => fluid.Name));
            return ServiceDirectory.GetService<IViewService>().Warn(CoreResourceStrings.Import_Title, string.Format(CoreStrings.FluidImportOverwritePVTFluid, fluidNames))
                ? PVTFluidImportOptions.Overwrite
                : PVTFluidImportOptions.DontImport;
        }

        /// <summary>Yes: the imported well uses the fluids of those names; no: they come in as new fluids; cancel: none comes in.</summary>
        public NonPVTFluidImportOptions GetNonePVTReplacementOption(List<string> names)
        {
            var answer = ServiceDirectory.GetService<IViewService>().Confirm(CoreResourceStrings.Import_Title, string.Format(CoreStrings.FluidImportUseExistingFluid, string.Join(", ", names)), true);
            return answer == null ? NonPVTFluidImportOptions.DontImport : answer.Value ? NonPVTFluidImportOptions.UseExisting : NonPVTFluidImportOptions.CreateNew;
        }

        private sealed class InitialValues : IWellImportInitialValues
        {
            public InitialValues(WellImporter importer, WellHead wellHeadToBeReplaced, WellImporter.Status status)
            {
                Importer = importer;
                WellHeadToBeReplaced = wellHeadToBeReplaced;
                Status = status;
            }

            public WellImporter Importer { get; }

            public WellHead WellHeadToBeReplaced { get; }

            public WellImporter.Status Status { get; }
        }
    }
}
