/*
 * Exports wells from the workspace model to files and wraps each outcome in a fallible result that
 * carries an HTTP code. The single-well Export looks for a "Url" entry in the request dictionary,
 * resolves it through SaveFileHelper.ValidateUrl, hands the well to WellheadExporter through the
 * protected Export, and reports the size of the written file. The multi-well Export resolves wells
 * by name with WellImportExportHelper.FilterWells, validates each file name, and delegates to
 * WellheadExporter.ExportMultipleWells. Errors go to the caller's IStatus as well as into the
 * failed result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Http;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Export;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Properties;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray.WellImportExport
{
    public class ExportExecutor : IExportExecutor, IDisposable
    {
        public IArchiveService ArchiveService { get; set; }

        /// <summary>
        /// Refreshes the flow path of a concrete WellHead before writing it; other IWellHead
        /// implementations are exported as they are. Returns true only for ExportStatus.Success,
        /// after CheckStatus has reported any failure.
        /// </summary>
        protected virtual bool Export(string filePath, IWellHead wellHead, IStatus status)
        {
            if (wellHead is WellHead upsWell) upsWell.RefreshFlowPath();
            var exportStatus = WellheadExporter.Export(wellHead, filePath, this);
            CheckStatus(exportStatus, status);
            return exportStatus == ExportStatus.Success;
        }

        /// <summary>
        /// Turns a non-success export status into an error on status. It uses the exporter's mapped
        /// message and falls back to a generic text when the status has no entry; success signals
        /// nothing.
        /// </summary>
        private void CheckStatus(ExportStatus exportStatus, IStatus status)
        {
            if (exportStatus != ExportStatus.Success)
            {
                if (!WellheadExporter.WellExportErrorMessageMap.TryGetValue(exportStatus, out string message))
                {
                    message = "Well export failed";
                }
                status.SignalError(message);
            }
        }

        /// <summary>
        /// The class holds nothing to release, so disposal does no work.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Expects the target location under the "Url" key. A missing key gives a failed result
        /// with 400, a rejected URL gives the validator's code, and a failed export gives 400. Any
        /// exception is reported to status twice (the exception and its message) and turned into
        /// 500.
        /// </summary>
        public IFallibleOption<WellExportResource> Export(IWellHead wellHead, Model.Infrastructure.Toolkit.Common.IOdtDictionary controllerInput, IStatus status)
        {
            try
            {
                if (!controllerInput.ContainsKey("Url"))
                {
                    status.SignalError("Path to file name is missing from the Request body");
                    return FallibleOption.Failed<WellExportResource>(new HttpResponseException(HttpStatusCode.BadRequest));
                }

                var filePath = controllerInput["Url"].ToString();
                // ValidateUrl overwrites filePath with the path it resolves. Any returned code
                // other than OK becomes the HTTP error.
                var code = SaveFileHelper.ValidateUrl(filePath, status, out filePath);
                if (code != HttpStatusCode.OK)
                {
                    return FallibleOption.Failed<WellExportResource>(new HttpResponseException(code));
                }

                if (Export(filePath, wellHead, status))
                {
                    // The size is read back from the file on disk after the export, and the result
                    // is marked 201 Created.
                    var fileInfo = new FileInfo(filePath);
                    int fileSize = (int)fileInfo.Length;

                    var exportResource = new WellExportResource(filePath, fileSize, HttpStatusCode.Created);
                    return FallibleOption.Some<WellExportResource>(exportResource);
                }
                else
                {
                    status.SignalError(StringResources.FileCanNotbeCreatedWritten);
                    return FallibleOption.Failed<WellExportResource>(new HttpResponseException(HttpStatusCode.BadRequest));
                }
            }
            catch (Exception ex)
            {
                status.SignalException(ex);
                status.SignalError(StringResources.ExceptionStr + ex.Message);
            }

            return FallibleOption.Failed<WellExportResource>(new HttpResponseException(HttpStatusCode.InternalServerError));
        }

        public IFallibleOption<MultiWellExportResource> Export(
            IEnumerable<string> wellNames,
            IEnumerable<string> fileNames,
            IStatus status)
        {
            // Well lookup reads the current workspace model, so a missing workspace or model is
            // rejected before any lookup.
            if (WorkspaceDataRoot.Current == null ||
                WorkspaceDataRoot.Current.Model == null)
            {
                status.SignalError("Cannot find model.");

                return FallibleOption.Failed<MultiWellExportResource>(
                    new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // FilterWells stops at the first unknown or repeated name and signals the error there,
            // so fewer wells than names means a lookup failed. For example, names A, B, A yield
            // only A and B: a count of 2 against 3, and the request is rejected.
            var wells = WellImportExportHelper.FilterWells(wellNames, status).ToList();

            if (wells.Count != wellNames.Count())
            {
                return FallibleOption.Failed<MultiWellExportResource>(
                    new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // Without file names, filePaths stays null and is passed on as null. Otherwise every
            // name must validate, and the first failure aborts with the validator's code.
            List<string> filePaths = null;
            if (fileNames != null)
            {
                filePaths = new List<string>();
                foreach (var fileName in fileNames)
                {
                    var code = SaveFileHelper.ValidateUrl(fileName, status, out string filePath);
                    if (code != HttpStatusCode.OK)
                    {
                        return FallibleOption.Failed<MultiWellExportResource>(
                            new HttpResponseException(code));
                    }

                    filePaths.Add(filePath);
                }
            }

            var optWellsAndPaths = WellheadExporter.ExportMultipleWells(wells, filePaths, status);

            if (optWellsAndPaths.IsNone)
            {
                return FallibleOption.Failed<MultiWellExportResource>(
                    new HttpResponseException(HttpStatusCode.BadRequest));
            }

            // Each exported well is reported by name together with the path it was written to.
            var exportedWells = new List<ExportedWellInfoResource>();
            foreach (var wellAndPath in optWellsAndPaths.Value)
            {
                var exportedWell = new ExportedWellInfoResource(wellAndPath.Key.Name, wellAndPath.Value);
                exportedWells.Add(exportedWell);
            }

            return FallibleOption.Some<MultiWellExportResource>(
                new MultiWellExportResource(exportedWells));
        }

        protected virtual bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }
    }
}
