/*
 * Contract for a service that downloads a model to a temporary path, uploads it, updates
 * production data and reports a published model id. It also deletes its temporary folder and
 * checks whether the server version is compatible with the current one.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Delfi
{
    public interface IDelfiServerService
    {
        bool IsValid { get; }
        WorkspaceType ModelType { get; }
        bool ExportAllWells { get; }

        IEnumerable<string> ErrorMessages { get; }

        string TempPipsPath { get; }
        void Download();
        bool Upload();
        void UpdateProductionData();
        string PublishedModelId { get; }

        void DeleteTempFolder();
        Version ServerVersion { get; }
        Version CurrentVersion { get; }
        bool ServerVersionCompatible { get; }
    }
}
