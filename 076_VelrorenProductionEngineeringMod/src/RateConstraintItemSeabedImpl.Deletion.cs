/*
 * Controls deletion of a rate constraint item. The impl accessor may veto it, then the base checks
 * run, and then the base deletion is carried out.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class RateConstraintItemSeabedImpl
    {
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> deletedObjects)
        {
            // The accessor is asked first; if it refuses, the method returns false without running
            // the base checks.
            if (!((RateConstraintItemSeabedImplAccessor) GetImplAccessor<IImplRateConstraintItem>(this.DataSource)).CanDelete(this))
            {
                return false;
            }
            return base.CanDelete(deletedObjects);
        }

        internal override bool Delete()
        {
            // The same new collection is passed to CanDelete and then to base.Delete.
            DomainObjectCollection<AbstractDOGObject> deletedObjects = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(deletedObjects))
            {
                return false;
            }
            return base.Delete(deletedObjects);
        }

        /// <summary>
        /// Always returns false, so no part can be set by name on this item.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }
    }
}
