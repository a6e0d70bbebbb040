// Written for the build: the implementation class that RodPumpSeabedImplAccessor creates is missing. It is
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

    public class RodPumpSeabedImpl : EquipmentSeabedImpl, IImplRodPump
    {
        internal RodPumpSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal RodPumpSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplRodPump);

        public RodPumpPerformanceDataBasisType BasisType
        {
            get { return (RodPumpPerformanceDataBasisType)GetInt(GetRootPart(EntityCreateOption.Never), "BasisType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "BasisType", (int)value, false); }
        }

        public double GasSeparatorEfficiency
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasSeparatorEfficiency"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasSeparatorEfficiency", value, false); }
        }

        public bool HasGasRecombinedAtWellHead
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "HasGasRecombinedAtWellHead") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "HasGasRecombinedAtWellHead", value ? 1 : 0, false); }
        }

        public bool HasGasSeparator
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "HasGasSeparator") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "HasGasSeparator", value ? 1 : 0, false); }
        }

        public double MaxDP
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaxDP"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaxDP", value, false); }
        }

        public double MaxPower
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaxPower"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaxPower", value, false); }
        }

        public double NominalFlowRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "NominalFlowRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "NominalFlowRate", value, false); }
        }

        public double PlungerDiameter
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PlungerDiameter"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PlungerDiameter", value, false); }
        }

        public double PumpEfficiency
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PumpEfficiency"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PumpEfficiency", value, false); }
        }

        public double RodDiameter
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "RodDiameter"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "RodDiameter", value, false); }
        }

        public double SlipCoefficient
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SlipCoefficient"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SlipCoefficient", value, false); }
        }

        public double StrokeLength
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "StrokeLength"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "StrokeLength", value, false); }
        }

        public double StrokesPerMinute
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "StrokesPerMinute"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "StrokesPerMinute", value, false); }
        }

        public bool UseViscosityCorrection
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseViscosityCorrection") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseViscosityCorrection", value ? 1 : 0, false); }
        }

        bool IEquatable<IImplRodPump>.Equals(IImplRodPump other) => Equals((object)other);
    }
}
