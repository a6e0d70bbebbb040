using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain.Delfi;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData
{
    /// <summary>
    /// Written for the build: the production log of the current model. Each value a production
    /// data update writes (or deletes) is kept as a ProductionLogData item in the model, with the
    /// property path, value and measurement it had; the log view lists and deletes them.
    /// </summary>
    public class ProductionLogDataManager : IProductionLogDataManager
    {
        public const string DeletedValue = "*Deleted*";

        private static Model Model => WorkspaceDataRoot.Current.Model;

        public IEnumerable<ProductionLogData> Logs => FacadeAccessor.GetAll<ProductionLogData>(Model.DataSource);

        public void AddProductionLog(double value, string propertyPath, string measurement, bool deleted = false)
        {
            var log = FacadeAccessor.Create<ProductionLogData>(Model.DataSource);
            log.PropertyPath = propertyPath;
            log.Measurement = measurement;
            log.DoubleValue = value;
            log.StringValue = deleted ? DeletedValue : null;
        }

        public void DeleteLogs(IEnumerable<ProductionLogData> logsToDelete)
        {
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                foreach (var log in logsToDelete)
                {
                    transaction.Lock(log);
                    FacadeAccessor.Delete(log);
                }

                transaction.Commit();
            }
        }
    }
}
