// Written for the build: the implementation class that DefaultOptionSeabedImplAccessor creates is missing. It is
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

    public class DefaultOptionSeabedImpl : DoubleOptionBaseSeabedImpl, IImplDefaultOption
    {
        internal DefaultOptionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal DefaultOptionSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplDefaultOption);

        public double MaxValue
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaxValue"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaxValue", value, false); }
        }

        public double MinValue
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinValue"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinValue", value, false); }
        }

        public string TypeName
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "TypeName"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "TypeName", value, false, 0); }
        }

        public string UnitMeasurementName
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "UnitMeasurementName"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "UnitMeasurementName", value, false, 0); }
        }

        bool IEquatable<IImplDefaultOption>.Equals(IImplDefaultOption other) => Equals((object)other);
    }
}
