// Written for the build: the implementation class that ThreePhaseSeparatorSeabedImplAccessor creates is missing. It is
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

    public class ThreePhaseSeparatorSeabedImpl : EquipmentSeabedImpl, IImplThreePhaseSeparator
    {
        // The enum's name, as the accessor's query criteria compare it.
        public static string ConvertToString<TEnum>(TEnum value) where TEnum : struct
        {
            return value.ToString();
        }

        internal ThreePhaseSeparatorSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal ThreePhaseSeparatorSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplThreePhaseSeparator);

        public double GasOilEfficiency
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasOilEfficiency"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasOilEfficiency", value, false); }
        }

        public double Pressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Pressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Pressure", value, false); }
        }

        public SeparatorFluidType ProductFluid
        {
            get { return (SeparatorFluidType)GetInt(GetRootPart(EntityCreateOption.Never), "ProductFluid"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "ProductFluid", (int)value, false); }
        }

        public double WaterOilEfficiency
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "WaterOilEfficiency"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "WaterOilEfficiency", value, false); }
        }
    }
}
