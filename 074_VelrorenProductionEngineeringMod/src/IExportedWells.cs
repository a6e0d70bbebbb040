/*
 * Result of a well export: whether modified wells exist, the export folder, the network model
 * name, the exported file names, the unchanged wells, and per-well export info.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
    public interface IExportedWells
    {
        bool HasModifiedWells { get; }

        string ExportFolder { get; }

        string NetworkModelName { get; }

        IEnumerable<string> ExportedFileNames { get; }
        IEnumerable<string> UnchangedWells { get; }
        IEnumerable<ExportWellInfo> ExportWellInfos { get; }
    }
}
