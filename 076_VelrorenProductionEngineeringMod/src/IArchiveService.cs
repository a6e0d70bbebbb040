/*
 * Declares a contract for model files kept in an archive: creating, opening a primary file,
 * preparing secondary files from DurableId-to-name storage locations, saving, publishing,
 * exporting and closing. Read-only flags report whether an upgrade is required and whether the
 * archive is writable, and two read-only strings expose the reference and working model paths. The
 * IDelfiServerService can be assigned through the property or passed when opening.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain.Delfi;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IArchiveService
    {
        bool IsUpgradeRequired { get; }
        bool IsWritable { get; }

        IDelfiServerService DelfiService { get; set; }

        string ReferenceModelPath { get; }
        string WorkingModelPath { get; }

        string Create(string workingModelPath);
        string CreateForWellExport(string workingModelPath);

        /// <summary>
        /// The delfiService argument is optional and defaults to null, so callers may open without
        /// supplying one.
        /// </summary>
        string OpenPrimaryFile(string referenceModelPath, IDelfiServerService delfiService = null);
        string OpenWellPrimaryFile(string referenceModelPath);

        void PrepareSecondaryFiles(IEnumerable<KeyValuePair<DurableId, string>> storageLocationNames);
        /// <summary>
        /// Save receives the storage location names as a DurableId-keyed dictionary, while
        /// PrepareSecondaryFiles takes them as a sequence of pairs; status is optional here as on
        /// Publish and GetPipsProjectFileForPublish.
        /// </summary>
        void Save(string referenceModelPath, IDictionary<DurableId, string> updatedStorageLocationNames, IStatus status = null);
        string Publish(string referenceModelPath, IStatus status = null);
        string GetPipsProjectFileForPublish(string referenceModelPath, IStatus status = null);
        void Close();

        string Export(string defaultNameAndExtension);
    }
}
