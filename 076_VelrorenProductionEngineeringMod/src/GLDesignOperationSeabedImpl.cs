// Written for the build: the implementation class that GLDesignOperationSeabedImplAccessor creates is missing. It is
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

    public class GLDesignOperationSeabedImpl : SingleBranchOperationSeabedImpl, IImplGLDesignOperation
    {
        internal GLDesignOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal GLDesignOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplGLDesignOperation);

        public double BracketingSpacing
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "BracketingSpacing"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "BracketingSpacing", value, false); }
        }

        public string Company
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Company"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Company", value, false, 0); }
        }

        public string Department
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Department"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Department", value, false, 0); }
        }

        public string DesignEngineer
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "DesignEngineer"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "DesignEngineer", value, false, 0); }
        }

        public DesignMethodType DesignMethodType
        {
            get { return (DesignMethodType)GetInt(GetRootPart(EntityCreateOption.Never), "DesignMethodType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "DesignMethodType", (int)value, false); }
        }

        public DesignSpacingType DesignSpacingType
        {
            get { return (DesignSpacingType)GetInt(GetRootPart(EntityCreateOption.Never), "DesignSpacingType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "DesignSpacingType", (int)value, false); }
        }

        public double DischargeCoefficient
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DischargeCoefficient"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DischargeCoefficient", value, false); }
        }

        public string Field
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Field"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Field", value, false, 0); }
        }

        public double GasSpecificGravity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasSpecificGravity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasSpecificGravity", value, false); }
        }

        public double KickoffPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "KickoffPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "KickoffPressure", value, false); }
        }

        public double LiquidLevelTop
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LiquidLevelTop"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LiquidLevelTop", value, false); }
        }

        public double LiquidProdRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LiquidProdRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LiquidProdRate", value, false); }
        }

        public double LoadingDP
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LoadingDP"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LoadingDP", value, false); }
        }

        public double LocatingDpValve
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LocatingDpValve"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LocatingDpValve", value, false); }
        }

        public string Manufacturer
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Manufacturer"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Manufacturer", value, false, 0); }
        }

        public double MaxInjectonTVD
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MaxInjectonTVD"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MaxInjectonTVD", value, false); }
        }

        public double MinPortDiamaeter
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinPortDiamaeter"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinPortDiamaeter", value, false); }
        }

        public double MinSurfaceClosePD
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinSurfaceClosePD"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinSurfaceClosePD", value, false); }
        }

        public double MinUnloadingLiqRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinUnloadingLiqRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinUnloadingLiqRate", value, false); }
        }

        public double MinValveInjectionDP
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinValveInjectionDP"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinValveInjectionDP", value, false); }
        }

        public double MinValveSpacing
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MinValveSpacing"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MinValveSpacing", value, false); }
        }

        public NitrogenTemperatureCorrectionType NitrogenCorrectionType
        {
            get { return (NitrogenTemperatureCorrectionType)GetInt(GetRootPart(EntityCreateOption.Never), "NitrogenCorrectionType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "NitrogenCorrectionType", (int)value, false); }
        }

        public double OperatingInjPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OperatingInjPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OperatingInjPressure", value, false); }
        }

        public double OperatingProdPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OperatingProdPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OperatingProdPressure", value, false); }
        }

        public double OperatingValveDP
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OperatingValveDP"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OperatingValveDP", value, false); }
        }

        public string OperatingValveSeries
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "OperatingValveSeries"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "OperatingValveSeries", value, false, 0); }
        }

        public OperatingValvesType OperatingValvesType
        {
            get { return (OperatingValvesType)GetInt(GetRootPart(EntityCreateOption.Never), "OperatingValvesType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "OperatingValvesType", (int)value, false); }
        }

        public bool OrificeAtOpValveLoc
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "OrificeAtOpValveLoc") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "OrificeAtOpValveLoc", value ? 1 : 0, false); }
        }

        public UnloadingTempType OtherUnloadingTempType
        {
            get { return (UnloadingTempType)GetInt(GetRootPart(EntityCreateOption.Never), "OtherUnloadingTempType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "OtherUnloadingTempType", (int)value, false); }
        }

        public double OutletPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OutletPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OutletPressure", value, false); }
        }

        public bool OverrideOrificeCd
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "OverrideOrificeCd") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "OverrideOrificeCd", value ? 1 : 0, false); }
        }

        public double PortSize
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PortSize"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PortSize", value, false); }
        }

        public double PressureDrop
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PressureDrop"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PressureDrop", value, false); }
        }

        public PressureGradientType PressureGradientType
        {
            get { return (PressureGradientType)GetInt(GetRootPart(EntityCreateOption.Never), "PressureGradientType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "PressureGradientType", (int)value, false); }
        }

        public ProdPressureCurveType ProdPressCurveType
        {
            get { return (ProdPressureCurveType)GetInt(GetRootPart(EntityCreateOption.Never), "ProdPressCurveType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "ProdPressCurveType", (int)value, false); }
        }

        public DateTime ReportDate
        {
            get { return GetDate(GetRootPart(EntityCreateOption.Never), "ReportDate"); }
            set { PutDate(GetRootPart(EntityCreateOption.IfMissing), "ReportDate", value, false); }
        }

        public string Series
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "Series"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "Series", value, false, 0); }
        }

        public SolutionPointType SolutionPointType
        {
            get { return (SolutionPointType)GetInt(GetRootPart(EntityCreateOption.Never), "SolutionPointType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "SolutionPointType", (int)value, false); }
        }

        public double SubtractPFromPtro
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SubtractPFromPtro"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SubtractPFromPtro", value, false); }
        }

        public double SurfaceClosePD
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SurfaceClosePD"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SurfaceClosePD", value, false); }
        }

        public double SurfaceGasTemperature
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SurfaceGasTemperature"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SurfaceGasTemperature", value, false); }
        }

        public double SurfaceOffset
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SurfaceOffset"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SurfaceOffset", value, false); }
        }

        public double SurfaceOffsetDP
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SurfaceOffsetDP"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SurfaceOffsetDP", value, false); }
        }

        public double TargetInjectionRate
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "TargetInjectionRate"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "TargetInjectionRate", value, false); }
        }

        public double TestRackTemperature
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "TestRackTemperature"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "TestRackTemperature", value, false); }
        }

        public UnloadingTempType TopUnloadingTempType
        {
            get { return (UnloadingTempType)GetInt(GetRootPart(EntityCreateOption.Never), "TopUnloadingTempType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "TopUnloadingTempType", (int)value, false); }
        }

        public TopValveLocationType TopValveLocationType
        {
            get { return (TopValveLocationType)GetInt(GetRootPart(EntityCreateOption.Never), "TopValveLocationType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "TopValveLocationType", (int)value, false); }
        }

        public double TransferFactorpProd
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "TransferFactorpProd"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "TransferFactorpProd", value, false); }
        }

        public double TransferFactorpProdpInj
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "TransferFactorpProdpInj"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "TransferFactorpProdpInj", value, false); }
        }

        public TransferFactorType TransferFactorType
        {
            get { return (TransferFactorType)GetInt(GetRootPart(EntityCreateOption.Never), "TransferFactorType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "TransferFactorType", (int)value, false); }
        }

        public TransferGradientDPType TransferGradientDPType
        {
            get { return (TransferGradientDPType)GetInt(GetRootPart(EntityCreateOption.Never), "TransferGradientDPType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "TransferGradientDPType", (int)value, false); }
        }

        public TransferGradientType TransferGradientType
        {
            get { return (TransferGradientType)GetInt(GetRootPart(EntityCreateOption.Never), "TransferGradientType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "TransferGradientType", (int)value, false); }
        }

        public TreatTransferGradientType TreatTransferGradientType
        {
            get { return (TreatTransferGradientType)GetInt(GetRootPart(EntityCreateOption.Never), "TreatTransferGradientType"); }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "TreatTransferGradientType", (int)value, false); }
        }

        public double UnloadingGradient
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "UnloadingGradient"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "UnloadingGradient", value, false); }
        }

        public double UnloadingProdPressure
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "UnloadingProdPressure"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "UnloadingProdPressure", value, false); }
        }

        public bool UseBracketingOption
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseBracketingOption") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseBracketingOption", value ? 1 : 0, false); }
        }

        public double ValveSize
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ValveSize"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ValveSize", value, false); }
        }

        public string ValveType
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "ValveType"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "ValveType", value, false, 0); }
        }

        public bool WellAbsorbsFluid
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "WellAbsorbsFluid") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "WellAbsorbsFluid", value ? 1 : 0, false); }
        }

        public string WellName
        {
            get { return GetString(GetRootPart(EntityCreateOption.Never), "WellName"); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "WellName", value, false, 0); }
        }

        bool IEquatable<IImplGLDesignOperation>.Equals(IImplGLDesignOperation other) => Equals((object)other);
    }
}
