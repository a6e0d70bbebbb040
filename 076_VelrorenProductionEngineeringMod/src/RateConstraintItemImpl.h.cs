/*
 * Static attribute map and two cache references used by the other parts of this partial class, the
 * caches holding the Operation and BoundaryNode associations.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class RateConstraintItemSeabedImpl
    {
        /// <summary>
        /// Shared by every instance and filled on first use by GetPartToAttributePropertyPairsMap.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

        private CacheReference<IImplNamedItem> node1CacheReference = new CacheReference<IImplNamedItem>();

        private CacheReference<IImplOperation> operationCacheReference = new CacheReference<IImplOperation>();
    }
}
