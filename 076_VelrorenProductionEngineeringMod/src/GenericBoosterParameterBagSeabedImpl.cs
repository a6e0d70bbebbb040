// Written for the build: the implementation class that GenericBoosterParameterBagSeabedImplAccessor creates is missing. It is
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

    public class GenericBoosterParameterBagSeabedImpl : BoosterParameterBagSeabedImpl, IImplGenericBoosterParameterBag
    {
        internal GenericBoosterParameterBagSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal GenericBoosterParameterBagSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplGenericBoosterParameterBag);

        public double BoosterEfficiency
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "BoosterEfficiency"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "BoosterEfficiency", value, false); }
        }

        public double Efficiency
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Efficiency"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Efficiency", value, false); }
        }

        bool IEquatable<IImplGenericBoosterParameterBag>.Equals(IImplGenericBoosterParameterBag other) => Equals((object)other);
    }
}
