/*
 * Declares a store of production log entries and two enums, one for message severity and one for
 * the outcome of a property update. Each entry is added from a value, a property path and a
 * measurement, with a deleted flag that defaults to false. Entries are removed in batches.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Delfi
{
    public interface IProductionLogDataManager
    {
        void AddProductionLog(double value, string propertyPath, string measurement, bool deleted = false);

        void DeleteLogs(IEnumerable<ProductionLogData> logsToDelete);

        IEnumerable<ProductionLogData> Logs { get; }
    }

    [UsedByWebApi]
    public enum ProductionDataMessageTypes
    {
        Error,
        Warning,
        Information
    }

    public enum ProductionDataPropertyUpdateStatusTypes
    {
        Updated,
        Missing,
        SameValue,
        Failed,
        OutOfRange,
        CannotCommit
    }
}
