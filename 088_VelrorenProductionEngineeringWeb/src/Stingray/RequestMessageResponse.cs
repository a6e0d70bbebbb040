/*
 * Builds the optimizer request message for a well-optimizer operation. It resolves the operation
 * and its file service through two overridable lookups and calls ThrowIfFailed on each result. It
 * then refreshes the flow path and writes the operation files into the folder the client names.
 * Next it deletes the export files the request did not ask for, and returns the message wrapped in
 * a resource. A snapshot of the folder, taken before writing, lets that cleanup spare files that
 * were there already and were not rewritten.
 */
using System;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public class RequestMessageResponse : IRequestMessageResponse
    {
        public IFallibleOption<OptimizerRequestMessageResource> Encode(IUrlHelper urlHelper, IStatus status,
            IdTypePair idTypePair, IDomainObjectMetadataProvider provider, OptimizerRequestMessageRequestBody requestBody)
        {
            var operationResult = GetOperation(idTypePair, provider, status);
            operationResult.ThrowIfFailed();
            var operationFileServiceResult = GetOperationFileService(operationResult.Value, status);
            operationFileServiceResult.ThrowIfFailed();
            var operationFileService = operationFileServiceResult.Value;
            var operation = operationResult.Value;
            operationFileService.GetOperationFileName(operation);
            var variablesToVary = Enumerable.Empty<ISensitivityVariableExtension>();
            // Only a WellOptimizerOperation can be exported. Any other operation type ends here
            // with a failed option wrapping a BadRequest exception, before any file is written or
            // deleted.
            var optimizerOperation = operationResult.Value as WellOptimizerOperation;
            if (optimizerOperation == null)
            {
                return
                    FallibleOption.Failed<OptimizerRequestMessageResource>(new HttpResponseException(HttpStatusCode.BadRequest));
            }
            optimizerOperation.ExportOptionType = requestBody.ExportOptionType;
            var boundaryPairs = optimizerOperation.BoundaryConditions;
            // refresh the flowPath
            RefreshFlowpathHelper.RefreshFlowPath(optimizerOperation, provider);
            var engineSettings = EngineSettingsCreator.GetEngineSettings();
            engineSettings.WorkingDirectory = requestBody.Path;
            // the folder is the client's own choice: files it held before the export, unchanged by it, are kept
            var filesBefore = System.IO.Directory.Exists(requestBody.Path)
                ? new System.IO.DirectoryInfo(requestBody.Path).GetFiles().ToDictionary(f => f.FullName, f => f.LastWriteTimeUtc)
                : new System.Collections.Generic.Dictionary<string, DateTime>();
            OperationInput requestMessage;
            // The snapshot must be taken before this call, because the write is what creates or
            // touches the files that the cleanup below judges.
            operationFileService.WriteOperationFile(optimizerOperation, engineSettings, out string openServerCode, out requestMessage, variablesToVary, boundaryPairs, status);
            // The two checks are independent, so one request can remove both the .json/.binary set
            // and the .pst/.tnt set.
            if (requestBody.ExportOptionType == WellOptimizerOperation.ExportOptionsTypes.None)
            {
                DeleteFiles(requestBody.Path, new string[] { ".json", ".binary" }, filesBefore);
            }
            if (requestBody.ExportFiles == false)
            {
                DeleteFiles(requestBody.Path, new string[] { ".pst", ".tnt" }, filesBefore);
            }

            string encoded = requestMessage.RequestMessage;
            // The resource carries both message forms from the written input, together with the
            // operation's DurableId.
            var optimizerRequestMessageResource = new OptimizerRequestMessageResource(encoded, requestMessage.RequestMessageX64, optimizerOperation.DurableId);
            return FallibleOption.Some(optimizerRequestMessageResource);
        }

        /// <summary>
        /// Extensions are lowercased before matching, so "A.JSON" matches ".json". A matching file
        /// is kept only if the snapshot has its path with the same write time. For example, an old
        /// report.json left untouched survives, but if the export rewrote it, its time differs and
        /// it is deleted. Any exception is rethrown as HttpException 404, and files already deleted
        /// stay deleted.
        /// </summary>
        private void DeleteFiles(string folderPath, string[] fileExtensions, System.Collections.Generic.IDictionary<string, DateTime> filesBefore)
        {
            try
            {
                var directoryInfo = new System.IO.DirectoryInfo(folderPath);
                foreach (var fileInfo in directoryInfo.GetFiles())
                {
                    var fileExtension = System.IO.Path.GetExtension(fileInfo.Name).ToLower(); ;
                    DateTime writtenBefore;
                    if (fileExtensions.Contains(fileExtension)
                        && !(filesBefore.TryGetValue(fileInfo.FullName, out writtenBefore) && writtenBefore == fileInfo.LastWriteTimeUtc))
                    {
                        System.IO.File.Delete(fileInfo.FullName);
                    }
                }
            }
            catch(Exception ex)
            {
                throw new HttpException(404, $"Error deleting optimizer export file:{ex.Message}");
            }
        }

        /// <summary>
        /// Both lookups are protected virtual, so a subclass can replace how the operation and its
        /// file service are resolved without changing Encode.
        /// </summary>
        protected virtual IFallibleOption<IOperationExtension> GetOperation(IdTypePair idTypePair, IDomainObjectMetadataProvider provider, IStatus status)
        {
            return OperationHandleHelper.GetOperation(idTypePair, provider, status);
        }
        protected virtual IFallibleOption<IOperationFileService> GetOperationFileService(IOperationExtension networkOperation, IStatus status)
        {
            return OperationHandleHelper.GetOperationFileService(networkOperation, status);
        }
    }
}
