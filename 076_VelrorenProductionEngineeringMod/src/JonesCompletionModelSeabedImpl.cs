// Written for the build: the implementation class that JonesCompletionModelSeabedImplAccessor creates is missing. It is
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

    public class JonesCompletionModelSeabedImpl : CompletionModelSeabedImpl, IImplJonesCompletionModel
    {
        internal JonesCompletionModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal JonesCompletionModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplJonesCompletionModel);

        public double GasCoefficientA
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasCoefficientA"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasCoefficientA", value, false); }
        }

        public double GasCoefficientB
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasCoefficientB"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasCoefficientB", value, false); }
        }

        public bool IsGasModel
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsGasModel") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsGasModel", value ? 1 : 0, false); }
        }

        public double LiquidCoefficientA
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LiquidCoefficientA"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LiquidCoefficientA", value, false); }
        }

        public double LiquidCoefficientB
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LiquidCoefficientB"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LiquidCoefficientB", value, false); }
        }

        bool IEquatable<IImplJonesCompletionModel>.Equals(IImplJonesCompletionModel other) => Equals((object)other);
    }
}
