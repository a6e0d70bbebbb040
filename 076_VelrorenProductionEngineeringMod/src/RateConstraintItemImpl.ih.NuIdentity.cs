/*
 * Drops the cached Operation and BoundaryNode references when the whole item is uncached or when a
 * referenced object is deleted.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class RateConstraintItemSeabedImpl
    {
        /// <summary>
        /// Runs the base first, then clears both association caches so later reads go back to the
        /// root part.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            this.UncacheOperation(false);
            this.UncacheNode1(false);
        }

        internal void UncacheNode1(bool cascadeToComputed = false)
        {
            this.node1CacheReference.Uncache();
        }

        internal void UncacheOperation(bool cascadeToComputed = false)
        {
            this.operationCacheReference.Uncache();
        }
    }
}
