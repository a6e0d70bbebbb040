// Written for the build: the implementation class that NetworkSimOperationSeabedImplAccessor creates is missing. It is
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

    public class NetworkSimOperationSeabedImpl : OperationSeabedImpl, IImplNetworkSimOperation
    {
        internal NetworkSimOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal NetworkSimOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplNetworkSimOperation);

        public bool UseSurfaceBoundaryConditions
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseSurfaceBoundaryConditions") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseSurfaceBoundaryConditions", value ? 1 : 0, false); }
        }

        bool IEquatable<IImplNetworkSimOperation>.Equals(IImplNetworkSimOperation other) => Equals((object)other);
    }
}
