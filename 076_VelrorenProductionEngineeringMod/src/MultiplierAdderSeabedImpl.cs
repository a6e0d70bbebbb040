// Written for the build: the implementation class that MultiplierAdderSeabedImplAccessor creates is missing. It is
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

    public class MultiplierAdderSeabedImpl : EquipmentSeabedImpl, IImplMultiplierAdder
    {
        internal MultiplierAdderSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal MultiplierAdderSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplMultiplierAdder);

        public double AddedGas
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "AddedGas"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "AddedGas", value, false); }
        }

        public double AddedLiquid
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "AddedLiquid"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "AddedLiquid", value, false); }
        }

        public double AddedMass
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "AddedMass"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "AddedMass", value, false); }
        }

        public double Adder
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Adder"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Adder", value, false); }
        }

        public FlowRateType AdderRateType
        {
            get { return (FlowRateType)GetInt(GetRootPart(EntityCreateOption.Never), "AdderRateType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "AdderRateType", (int)value, false); }
        }

        public double Scaler
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Scaler"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Scaler", value, false); }
        }

        public bool UseAsMultiplier
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseAsMultiplier") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseAsMultiplier", value ? 1 : 0, false); }
        }

        bool IEquatable<IImplMultiplierAdder>.Equals(IImplMultiplierAdder other) => Equals((object)other);
    }
}
