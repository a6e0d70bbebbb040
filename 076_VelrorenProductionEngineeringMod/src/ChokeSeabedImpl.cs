// Written for the build: the implementation class that ChokeSeabedImplAccessor creates is missing. It is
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

    public class ChokeSeabedImpl : EquipmentSeabedImpl, IImplChoke
    {
        internal ChokeSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal ChokeSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplChoke);

        public static string ConvertToString(ChokeCriticalCorrelation originalValue) => originalValue.ToString();

        public static string ConvertToString(ChokeSubCriticalCorrelation originalValue) => originalValue.ToString();

        public static string ConvertToString(FlowRateType originalValue) => originalValue.ToString();

        public bool AdjustSubcriticalCorrelation
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "AdjustSubcriticalCorrelation") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "AdjustSubcriticalCorrelation", value ? 1 : 0, false); }
        }

        public double BeanSize
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "BeanSize"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "BeanSize", value, false); }
        }

        public double BothPhasesFlowCoefficient
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "BothPhasesFlowCoefficient"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "BothPhasesFlowCoefficient", value, false); }
        }

        public bool CalculateCriticalPressureRatio
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "CalculateCriticalPressureRatio") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "CalculateCriticalPressureRatio", value ? 1 : 0, false); }
        }

        public ChokeCriticalCorrelation CriticalCorrelation
        {
            get { return EnumHelper.FromString<ChokeCriticalCorrelation>(GetString(GetRootPart(EntityCreateOption.Never), "CriticalCorrelation")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "CriticalCorrelation", ConvertToString(value), false, 64); }
        }

        public double CriticalPressureRatio
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CriticalPressureRatio"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CriticalPressureRatio", value, false); }
        }

        public double DischargeCoefficient
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DischargeCoefficient"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DischargeCoefficient", value, false); }
        }

        public FlowRateType FlowRateLimitType
        {
            get { return EnumHelper.FromString<FlowRateType>(GetString(GetRootPart(EntityCreateOption.Never), "FlowRateLimitType")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "FlowRateLimitType", ConvertToString(value), false, 64); }
        }

        public double GasExpansionFactor
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasExpansionFactor"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasExpansionFactor", value, false); }
        }

        public double GasFlowRateLimit
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasFlowRateLimit"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasFlowRateLimit", value, false); }
        }

        public double GasPhaseFlowCoefficient
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasPhaseFlowCoefficient"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasPhaseFlowCoefficient", value, false); }
        }

        public double HeatCapacityRatio
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "HeatCapacityRatio"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "HeatCapacityRatio", value, false); }
        }

        public double LiquidFlowRateLimit
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LiquidFlowRateLimit"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LiquidFlowRateLimit", value, false); }
        }

        public double LiquidPhaseFlowCoefficient
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LiquidPhaseFlowCoefficient"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LiquidPhaseFlowCoefficient", value, false); }
        }

        public double MassFlowRateLimit
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MassFlowRateLimit"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MassFlowRateLimit", value, false); }
        }

        public double OilFlowRateLimit
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "OilFlowRateLimit"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "OilFlowRateLimit", value, false); }
        }

        public bool PrintDetailedCalculations
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "PrintDetailedCalculations") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "PrintDetailedCalculations", value ? 1 : 0, false); }
        }

        public ChokeSubCriticalCorrelation SubCriticalCorrelation
        {
            get { return EnumHelper.FromString<ChokeSubCriticalCorrelation>(GetString(GetRootPart(EntityCreateOption.Never), "SubCriticalCorrelation")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "SubCriticalCorrelation", ConvertToString(value), false, 64); }
        }

        public double Tolerance
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Tolerance"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Tolerance", value, false); }
        }

        public double UpstreamPipeID
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "UpstreamPipeID"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "UpstreamPipeID", value, false); }
        }

        public bool UseFlowrateForCriticalFlow
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseFlowrateForCriticalFlow") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseFlowrateForCriticalFlow", value ? 1 : 0, false); }
        }

        public bool UsePressureRatioForCriticalFlow
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UsePressureRatioForCriticalFlow") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UsePressureRatioForCriticalFlow", value ? 1 : 0, false); }
        }

        public bool UseSonicDownstreamVelocityForCriticalFlow
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseSonicDownstreamVelocityForCriticalFlow") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseSonicDownstreamVelocityForCriticalFlow", value ? 1 : 0, false); }
        }

        public bool UseSonicUpstreamVelocityForCriticalFlow
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseSonicUpstreamVelocityForCriticalFlow") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseSonicUpstreamVelocityForCriticalFlow", value ? 1 : 0, false); }
        }

        public double WaterFlowRateLimit
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "WaterFlowRateLimit"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "WaterFlowRateLimit", value, false); }
        }

        bool IEquatable<IImplChoke>.Equals(IImplChoke other) => Equals((object)other);
    }
}
