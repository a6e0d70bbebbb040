// Written for the build: the implementation class that GenericEquipmentSeabedImplAccessor creates is missing. It is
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

    public class GenericEquipmentSeabedImpl : EquipmentSeabedImpl, IImplGenericEquipment
    {
        internal GenericEquipmentSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal GenericEquipmentSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplGenericEquipment);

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

        public double PressureRatio
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PressureRatio"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PressureRatio", value, false); }
        }

        public EquipmentPressureSpec PressureSpec
        {
            get { return (EquipmentPressureSpec)GetInt(GetRootPart(EntityCreateOption.Never), "PressureSpec"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "PressureSpec", (int)value, false); }
        }

        public GenericEquipmentRoute Route
        {
            get { return (GenericEquipmentRoute)GetInt(GetRootPart(EntityCreateOption.Never), "Route"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "Route", (int)value, false); }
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

        bool IEquatable<IImplGenericEquipment>.Equals(IImplGenericEquipment other) => Equals((object)other);
    }
}
