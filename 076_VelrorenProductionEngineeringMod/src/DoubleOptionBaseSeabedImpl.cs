// Written for the build: the implementation class that DoubleOptionBaseSeabedImplAccessor creates is missing. It is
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

    public abstract class DoubleOptionBaseSeabedImpl : OptionSeabedImpl, IImplDoubleOptionBase
    {
        internal DoubleOptionBaseSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal DoubleOptionBaseSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplDoubleOptionBase);

        public double Value
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Value"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Value", value, false); }
        }

        bool IEquatable<IImplDoubleOptionBase>.Equals(IImplDoubleOptionBase other) => Equals((object)other);
    }
}
