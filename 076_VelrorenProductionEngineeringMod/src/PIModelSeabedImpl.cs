// Written for the build: the implementation class that PIModelSeabedImplAccessor creates is missing. It is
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

    public class PIModelSeabedImpl : CompletionModelSeabedImpl, IImplPIModel
    {
        internal PIModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal PIModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplPIModel);

        public double GasPI
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasPI"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasPI", value, false); }
        }

        public bool IsGasModel
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsGasModel") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsGasModel", value ? 1 : 0, false); }
        }

        public double LiquidPI
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LiquidPI"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LiquidPI", value, false); }
        }

        public bool UseVogelBelowBubblepoint
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseVogelBelowBubblepoint") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseVogelBelowBubblepoint", value ? 1 : 0, false); }
        }

        public bool UseVogelWaterCutCorrection
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseVogelWaterCutCorrection") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseVogelWaterCutCorrection", value ? 1 : 0, false); }
        }

        bool IEquatable<IImplPIModel>.Equals(IImplPIModel other) => Equals((object)other);
    }
}
