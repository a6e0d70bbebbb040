using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData
{
    /// <summary>
    /// Written for the build: the operational study that a production data update resets. Resetting
    /// it drops the operations run in that study (and their curve files), as deleting the study
    /// would, so that its next runs start from the updated model; a workspace without that study
    /// has nothing to reset.
    /// </summary>
    public class ProductionDataStudyManager
    {
        private readonly string _studyName;
        private readonly INuTransaction _transaction;

        public ProductionDataStudyManager(string studyName, INuTransaction transaction)
        {
            _studyName = studyName;
            _transaction = transaction;
        }

        public void Reset()
        {
            var root = WorkspaceDataRoot.Current;
            var study = root.Studies.FirstOrDefault(s => s.Name == _studyName);
            if (study == null)
            {
                return;
            }

            _transaction.Lock(study);
            ModelItemHandler.ClearStudyAssociations(study, root.Model);
        }
    }
}
