// Written for the build: the implementation class that BlackOilThermalDataSeabedImplAccessor creates is missing. It is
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

    public class BlackOilThermalDataSeabedImpl : ModelItemSeabedImpl, IImplBlackOilThermalData
    {
        internal BlackOilThermalDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal BlackOilThermalDataSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplBlackOilThermalData);

        public static string ConvertToString(EnthalpyCalculationMethod originalValue) => originalValue.ToString();

        public override IDataModelType RootModelType => new StringDataModelType(ObjectId.TypeNameOf(DurableId));

        public EnthalpyCalculationMethod EnthalpyCalcMethod
        {
            get { return EnumHelper.FromString<EnthalpyCalculationMethod>(GetString(GetRootPart(EntityCreateOption.Never), "EnthalpyCalcMethod")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "EnthalpyCalcMethod", ConvertToString(value), false, 64); }
        }

        public double GasConductivity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasConductivity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasConductivity", value, false); }
        }

        public double GasHeatCapacity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasHeatCapacity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasHeatCapacity", value, false); }
        }

        public double LatentHeatOfVaporization
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LatentHeatOfVaporization"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LatentHeatOfVaporization", value, false); }
        }

        public double OilConductivity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OilConductivity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OilConductivity", value, false); }
        }

        public double OilHeatCapacity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OilHeatCapacity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OilHeatCapacity", value, false); }
        }

        public double WaterConductivity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "WaterConductivity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "WaterConductivity", value, false); }
        }

        public double WaterHeatCapacity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "WaterHeatCapacity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "WaterHeatCapacity", value, false); }
        }

        bool IEquatable<IImplBlackOilThermalData>.Equals(IImplBlackOilThermalData other) => Equals((object)other);

        protected override bool SetPartByName(string partName, IDictionaryObjectEx part) => false;

        private static IDictionary<string, IDictionary<string, IList<string>>> s_partToAttributePropertyPairsMap;

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (s_partToAttributePropertyPairsMap == null)
            {
                var rootMap = new Dictionary<string, IList<string>>();
                rootMap.Add("EnthalpyCalcMethod", new[] { "EnthalpyCalcMethod" });
                rootMap.Add("GasConductivity", new[] { "GasConductivity" });
                rootMap.Add("GasHeatCapacity", new[] { "GasHeatCapacity" });
                rootMap.Add("LatentHeatOfVaporization", new[] { "LatentHeatOfVaporization" });
                rootMap.Add("OilConductivity", new[] { "OilConductivity" });
                rootMap.Add("OilHeatCapacity", new[] { "OilHeatCapacity" });
                rootMap.Add("WaterConductivity", new[] { "WaterConductivity" });
                rootMap.Add("WaterHeatCapacity", new[] { "WaterHeatCapacity" });
                s_partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>> { { string.Empty, rootMap } };
            }

            return s_partToAttributePropertyPairsMap;
        }
    }
}
