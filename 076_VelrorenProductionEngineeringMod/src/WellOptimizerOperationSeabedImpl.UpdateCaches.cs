/*
 * Refreshes two cached collections, group entities and local constraint items, by handing each new
 * collection to the inherited UpdateCollectionCache helper together with its cache field and its
 * own deletion dispatcher.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ServiceModel;
using System.Reactive.Subjects;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections.Immutable;

#pragma warning disable 1591

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class WellOptimizerOperationSeabedImpl : OperationSeabedImpl, IImplWellOptimizerOperation
    {
        #region Methods

        public virtual void UpdateGroupEntitiesCache(IEnumerable<IImplGroupEntity> collection)
        {
            // Calling through base uses the inherited UpdateCollectionCache even if this class
            // overrides it, and the group-deleted dispatcher goes in as a callback.
            base.UpdateCollectionCache<IImplGroupEntity>(groupEntitiesCache, collection, DispatchGroupDeleted);
        }

        public virtual void UpdateLocalConstraintsCache(IEnumerable<IImplLocalConstraintItem> collection)
        {
            // Mirrors the group cache update, using the local constraints cache and its own
            // deletion dispatcher.
            base.UpdateCollectionCache<IImplLocalConstraintItem>(localConstraintsCache, collection, DispatchLocalConstraintDeleted);
        }

        #endregion
    }
}

#pragma warning restore 1591
