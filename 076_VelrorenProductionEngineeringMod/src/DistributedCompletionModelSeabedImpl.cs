// Written for the build: the implementation class that DistributedCompletionModelSeabedImplAccessor creates is missing. It is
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

    public partial class DistributedCompletionModelSeabedImpl : CompletionModelSeabedImpl, IImplDistributedCompletionModel
    {
        internal DistributedCompletionModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal DistributedCompletionModelSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public override Type InterfaceType => typeof(IImplDistributedCompletionModel);

        public static string ConvertToString(DistributedCompletionType originalValue) => originalValue.ToString();

        public static string ConvertToString(CompletionRatioType originalValue) => originalValue.ToString();

        public static string ConvertToString(PointCompletionType originalValue) => originalValue.ToString();

        public bool CalculateSkin
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "CalculateSkin") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "CalculateSkin", value ? 1 : 0, false); }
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

        public double CompletionLength
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CompletionLength"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CompletionLength", value, false); }
        }

        public DistributedCompletionType CompletionModelType
        {
            get { return EnumHelper.FromString<DistributedCompletionType>(GetString(GetRootPart(EntityCreateOption.Never), "CompletionModelType")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "CompletionModelType", ConvertToString(value), false, 64); }
        }

        public double CompletionVerticalPermRatio
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "CompletionVerticalPermRatio"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "CompletionVerticalPermRatio", value, false); }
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

        public double FluidOFVF
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FluidOFVF"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FluidOFVF", value, false); }
        }

        public double FluidViscosity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FluidViscosity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FluidViscosity", value, false); }
        }

        public double FracPackSkin
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "FracPackSkin"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "FracPackSkin", value, false); }
        }

        public double GasPI
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasPI"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasPI", value, false); }
        }

        public double GasZ
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GasZ"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GasZ", value, false); }
        }

        public double GravelPackPermeability
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GravelPackPermeability"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GravelPackPermeability", value, false); }
        }

        public double GravelPackSkin
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GravelPackSkin"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GravelPackSkin", value, false); }
        }

        public double GravelPackTunnel
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "GravelPackTunnel"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "GravelPackTunnel", value, false); }
        }

        public double HorizontalWellLength
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "HorizontalWellLength"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "HorizontalWellLength", value, false); }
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

        public double LocationEccen
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LocationEccen"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LocationEccen", value, false); }
        }

        public double LocationXPos
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LocationXPos"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LocationXPos", value, false); }
        }

        public double LocationYPos
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LocationYPos"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LocationYPos", value, false); }
        }

        public double LocationZPos
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "LocationZPos"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "LocationZPos", value, false); }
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

        public double PerforationDiameter
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PerforationDiameter"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PerforationDiameter", value, false); }
        }

        public double PerforationLength
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PerforationLength"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PerforationLength", value, false); }
        }

        public double PerforationShotDensity
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PerforationShotDensity"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PerforationShotDensity", value, false); }
        }

        public double PerforationSkin
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PerforationSkin"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PerforationSkin", value, false); }
        }

        public double PermeabilityX
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PermeabilityX"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PermeabilityX", value, false); }
        }

        public double PermeabilityY
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PermeabilityY"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PermeabilityY", value, false); }
        }

        public double PermeabilityZ
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "PermeabilityZ"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "PermeabilityZ", value, false); }
        }

        public CompletionRatioType RatioType
        {
            get { return EnumHelper.FromString<CompletionRatioType>(GetString(GetRootPart(EntityCreateOption.Never), "RatioType")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "RatioType", ConvertToString(value), false, 64); }
        }

        public double ReservoirExtent
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ReservoirExtent"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ReservoirExtent", value, false); }
        }

        public double ReservoirThickness
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ReservoirThickness"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ReservoirThickness", value, false); }
        }

        public double ReservoirXDim
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ReservoirXDim"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ReservoirXDim", value, false); }
        }

        public double ReservoirYDim
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "ReservoirYDim"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "ReservoirYDim", value, false); }
        }

        public double SpecifiedSkin
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "SpecifiedSkin"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "SpecifiedSkin", value, false); }
        }

        public bool UseDistributedPI
        {
            get { return GetInt(GetRootPart(EntityCreateOption.Never), "UseDistributedPI") != 0; }
            set { PutInt(GetRootPart(EntityCreateOption.IfMissing), "UseDistributedPI", value ? 1 : 0, false); }
        }

        public PointCompletionType WellCompletionType
        {
            get { return EnumHelper.FromString<PointCompletionType>(GetString(GetRootPart(EntityCreateOption.Never), "WellCompletionType")); }
            set { PutString(GetRootPart(EntityCreateOption.IfMissing), "WellCompletionType", ConvertToString(value), false, 64); }
        }

        public double WellLength
        {
            get { return GetDouble(GetRootPart(EntityCreateOption.Never), "WellLength"); }
            set { PutDouble(GetRootPart(EntityCreateOption.IfMissing), "WellLength", value, false); }
        }

        bool IEquatable<IImplDistributedCompletionModel>.Equals(IImplDistributedCompletionModel other) => Equals((object)other);
    }
}
