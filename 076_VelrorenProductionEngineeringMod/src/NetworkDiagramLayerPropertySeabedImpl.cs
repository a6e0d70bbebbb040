// Written for the build: the implementation class that NetworkDiagramLayerPropertySeabedImplAccessor creates is missing. It is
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

    public class NetworkDiagramLayerPropertySeabedImpl : ModelPropertySeabedImpl, IImplNetworkDiagramLayerProperty
    {
        internal NetworkDiagramLayerPropertySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal NetworkDiagramLayerPropertySeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplNetworkDiagramLayerProperty);

        public bool IsVisible
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsVisible") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsVisible", value ? 1 : 0, false); }
        }

        public NetworkLayerType LayerType
        {
            get { return (NetworkLayerType)GetInt(GetRootPart(EntityCreateOption.Never), "LayerType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "LayerType", (int)value, false); }
        }

        bool IEquatable<IImplNetworkDiagramLayerProperty>.Equals(IImplNetworkDiagramLayerProperty other) => Equals((object)other);
    }
}
