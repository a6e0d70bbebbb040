// Written for the build: the implementation class that HeatExchangerSeabedImplAccessor creates is missing. It is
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

    public class HeatExchangerSeabedImpl : EquipmentSeabedImpl, IImplHeatExchanger
    {
        internal HeatExchangerSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal HeatExchangerSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplHeatExchanger);

        public double DischargePressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DischargePressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DischargePressure", value, false); }
        }

        public double DischargeTemperature
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DischargeTemperature"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DischargeTemperature", value, false); }
        }

        public double Duty
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Duty"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Duty", value, false); }
        }

        public double PressureDrop
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PressureDrop"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PressureDrop", value, false); }
        }

        public HeatExchangerPressureSpec PressureSpec
        {
            get { return (HeatExchangerPressureSpec)GetInt(GetRootPart(EntityCreateOption.Never), "PressureSpec"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "PressureSpec", (int)value, false); }
        }

        public double TemperatureDifferential
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "TemperatureDifferential"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "TemperatureDifferential", value, false); }
        }

        public EquipmentTemperatureSpec TemperatureSpec
        {
            get { return (EquipmentTemperatureSpec)GetInt(GetRootPart(EntityCreateOption.Never), "TemperatureSpec"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "TemperatureSpec", (int)value, false); }
        }

        bool IEquatable<IImplHeatExchanger>.Equals(IImplHeatExchanger other) => Equals((object)other);
    }
}
