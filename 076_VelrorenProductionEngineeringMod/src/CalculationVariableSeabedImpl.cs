// Written for the build: the implementation class that CalculationVariableSeabedImplAccessor creates is missing. It is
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

    public class CalculationVariableSeabedImpl : BaseVariableSeabedImpl, IImplCalculationVariable
    {
        internal CalculationVariableSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal CalculationVariableSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplCalculationVariable);

        public bool IsDirectProportionality
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsDirectProportionality") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsDirectProportionality", value ? 1 : 0, false); }
        }

        public bool IsEnabled
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsEnabled") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsEnabled", value ? 1 : 0, false); }
        }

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

        public double Value
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Value"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Value", value, false); }
        }

        bool IEquatable<IImplCalculationVariable>.Equals(IImplCalculationVariable other) => Equals((object)other);
    }
}
