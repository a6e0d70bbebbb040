// Written for the build: the implementation class that DarcyCompletionModelSeabedImplAccessor creates is missing. It is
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

    public partial class DarcyCompletionModelSeabedImpl : CompletionModelSeabedImpl, IImplDarcyCompletionModel
    {
        internal DarcyCompletionModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal DarcyCompletionModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplDarcyCompletionModel);

        public static string ConvertToString(PerforationSkinMethod originalValue) => originalValue.ToString();

        public static string ConvertToString(CompletionRatioType originalValue) => originalValue.ToString();

        public static string ConvertToString(PointCompletionType originalValue) => originalValue.ToString();

        public bool CalculateMechanicalSkin
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "CalculateMechanicalSkin") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "CalculateMechanicalSkin", value ? 1 : 0, false); }
        }

        public bool CalculateRateDependentSkin
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "CalculateRateDependentSkin") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "CalculateRateDependentSkin", value ? 1 : 0, false); }
        }

        public double ChokeLength
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ChokeLength"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ChokeLength", value, false); }
        }

        public double CompactedZonePermeability
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CompactedZonePermeability"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CompactedZonePermeability", value, false); }
        }

        public double CompactedZonePermRatio
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CompactedZonePermRatio"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CompactedZonePermRatio", value, false); }
        }

        public double CompactedZoneSkin
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CompactedZoneSkin"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CompactedZoneSkin", value, false); }
        }

        public double CompactedZoneThickness
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CompactedZoneThickness"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CompactedZoneThickness", value, false); }
        }

        public double CompletionDeviation
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CompletionDeviation"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CompletionDeviation", value, false); }
        }

        public double CompletionInterval
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CompletionInterval"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CompletionInterval", value, false); }
        }

        public double CompletionIntervalRatio
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CompletionIntervalRatio"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CompletionIntervalRatio", value, false); }
        }

        public double CompletionVerticalPermeability
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CompletionVerticalPermeability"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CompletionVerticalPermeability", value, false); }
        }

        public double CompletionVerticalPermRatio
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CompletionVerticalPermRatio"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CompletionVerticalPermRatio", value, false); }
        }

        public double Compressibility
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Compressibility"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Compressibility", value, false); }
        }

        public double DamageDepth
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DamageDepth"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DamageDepth", value, false); }
        }

        public double DamagedZonePermeability
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DamagedZonePermeability"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DamagedZonePermeability", value, false); }
        }

        public double DamagedZonePermRatio
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DamagedZonePermRatio"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DamagedZonePermRatio", value, false); }
        }

        public double DamagedZoneSkin
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DamagedZoneSkin"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DamagedZoneSkin", value, false); }
        }

        public double DamagedZoneThickness
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DamagedZoneThickness"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DamagedZoneThickness", value, false); }
        }

        public double DeviationSkin
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DeviationSkin"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DeviationSkin", value, false); }
        }

        public double DrainageRadius
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "DrainageRadius"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "DrainageRadius", value, false); }
        }

        public double FracPackSkin
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FracPackSkin"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FracPackSkin", value, false); }
        }

        public double FractureChokePermeability
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FractureChokePermeability"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FractureChokePermeability", value, false); }
        }

        public double FractureFaceDamagePermeability
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FractureFaceDamagePermeability"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FractureFaceDamagePermeability", value, false); }
        }

        public double FractureHalfLength
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FractureHalfLength"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FractureHalfLength", value, false); }
        }

        public double FractureProppantPermeability
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FractureProppantPermeability"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FractureProppantPermeability", value, false); }
        }

        public double FractureWidth
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FractureWidth"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FractureWidth", value, false); }
        }

        public double GravelPackSkin
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GravelPackSkin"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GravelPackSkin", value, false); }
        }

        public bool IsGasModel
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsGasModel") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsGasModel", value ? 1 : 0, false); }
        }

        public bool IsTransient
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "IsTransient") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "IsTransient", value ? 1 : 0, false); }
        }

        public double MechanicalSkin
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "MechanicalSkin"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "MechanicalSkin", value, false); }
        }

        public double ObsoleteCompactedZoneDiameter
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ObsoleteCompactedZoneDiameter"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ObsoleteCompactedZoneDiameter", value, false); }
        }

        public double ObsoleteDamagedZoneDiameter
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ObsoleteDamagedZoneDiameter"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ObsoleteDamagedZoneDiameter", value, false); }
        }

        public double PartialPenetrationSkin
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PartialPenetrationSkin"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PartialPenetrationSkin", value, false); }
        }

        public double PerforationSkin
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PerforationSkin"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PerforationSkin", value, false); }
        }

        public PerforationSkinMethod PerfSkinMethod
        {
            get { return EnumHelper.FromString<PerforationSkinMethod>(GetString(GetRootPart(EntityCreateOption.Never), "PerfSkinMethod")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "PerfSkinMethod", ConvertToString(value), false, 64); }
        }

        public double Porosity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Porosity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Porosity", value, false); }
        }

        public double RateDependentGasSkin
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "RateDependentGasSkin"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "RateDependentGasSkin", value, false); }
        }

        public double RateDependentLiquidSkin
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "RateDependentLiquidSkin"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "RateDependentLiquidSkin", value, false); }
        }

        public CompletionRatioType RatioType
        {
            get { return EnumHelper.FromString<CompletionRatioType>(GetString(GetRootPart(EntityCreateOption.Never), "RatioType")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "RatioType", ConvertToString(value), false, 64); }
        }

        public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplRelativePermeabilityPoint> RelativePermeabilityData
        {
            get { return GetAssocChildren<IImplRelativePermeabilityPoint>(GetRootPart(EntityCreateOption.Never), "RelativePermeabilityData"); }
        }

        // The uncache of RelativePermeabilityData that a relative permeability point calls when its
        // model changes. The collection is read through the association on every get,
        // so no cache holds it.
        internal void UncacheRelativePermeabilityData(bool deleted)
        {
        }

        public double ReservoirArea
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ReservoirArea"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ReservoirArea", value, false); }
        }

        public double ReservoirPermeability
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ReservoirPermeability"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ReservoirPermeability", value, false); }
        }

        public double ReservoirThickness
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ReservoirThickness"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ReservoirThickness", value, false); }
        }

        public double ShapeFactor
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ShapeFactor"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ShapeFactor", value, false); }
        }

        public double Time
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "Time"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "Time", value, false); }
        }

        public bool UseChokeFractureSkin
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseChokeFractureSkin") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseChokeFractureSkin", value ? 1 : 0, false); }
        }

        public bool UseDamagedZoneSkin
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseDamagedZoneSkin") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseDamagedZoneSkin", value ? 1 : 0, false); }
        }

        public bool UseDrainageRadius
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseDrainageRadius") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseDrainageRadius", value ? 1 : 0, false); }
        }

        public bool UseFractureFaceSkin
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseFractureFaceSkin") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseFractureFaceSkin", value ? 1 : 0, false); }
        }

        public bool UseFractureSkin
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseFractureSkin") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseFractureSkin", value ? 1 : 0, false); }
        }

        public bool UseGravelPackSkin
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseGravelPackSkin") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseGravelPackSkin", value ? 1 : 0, false); }
        }

        public bool UsePartialPenetrationDeviationSkin
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UsePartialPenetrationDeviationSkin") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UsePartialPenetrationDeviationSkin", value ? 1 : 0, false); }
        }

        public bool UsePerforationSkin
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UsePerforationSkin") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UsePerforationSkin", value ? 1 : 0, false); }
        }

        public bool UsePseudoPressureMethod
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UsePseudoPressureMethod") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UsePseudoPressureMethod", value ? 1 : 0, false); }
        }

        public bool UseRelativePermeability
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseRelativePermeability") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseRelativePermeability", value ? 1 : 0, false); }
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

        public PointCompletionType WellCompletionType
        {
            get { return EnumHelper.FromString<PointCompletionType>(GetString(GetRootPart(EntityCreateOption.Never), "WellCompletionType")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "WellCompletionType", ConvertToString(value), false, 64); }
        }

        bool IEquatable<IImplDarcyCompletionModel>.Equals(IImplDarcyCompletionModel other) => Equals((object)other);
    }
}
