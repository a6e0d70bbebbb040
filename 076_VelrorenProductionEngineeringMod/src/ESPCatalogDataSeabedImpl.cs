// Written for the build: the implementation class that ESPCatalogDataSeabedImplAccessor creates is missing. It is
// written in the pattern of the implementations present: values in the root part's column of the
// property's name, references and collections through the association of the property's name.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    public class ESPCatalogDataSeabedImpl : BaseCatalogPumpDataSeabedImpl, IImplESPCatalogData
    {
        internal ESPCatalogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal ESPCatalogDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplESPCatalogData);

        public int BaseStages
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "BaseStages"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "BaseStages", value, false); }
        }

        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplESPCoefficient> Coefficients
        {
            get { return GetAssocChildren<IImplESPCoefficient>(GetRootPart(EntityCreateOption.Never), "Coefficients"); }
        }

        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplCurveData> PerformanceCurve
        {
            get { return GetAssocChildren<IImplCurveData>(GetRootPart(EntityCreateOption.Never), "PerformanceCurve"); }
        }

        public bool UseCoefficients
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseCoefficients") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseCoefficients", value ? 1 : 0, false); }
        }

        // Coefficients and PerformanceCurve are read from their association on each access, so a
        // change on the other side leaves nothing cached here to drop or fill.
        internal void ESPPerformanceCurves_back_on_ESPCatalogData_uncache_collection(bool deleted)
        {
        }

        internal void InvalidateCachedESPCoefficientCatalogData(bool deleted)
        {
        }

        internal void UpdatePerformanceCurveCache(IEnumerable<IImplCurveData> curves)
        {
        }

        bool IEquatable<IImplESPCatalogData>.Equals(IImplESPCatalogData other) => Equals((object)other);
    }
}
