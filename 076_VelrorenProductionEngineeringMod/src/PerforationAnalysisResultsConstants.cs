/*
 * Builds one fixed lookup table that pairs each result key with a unit string and a
 * measurement-kind string, both stored in a UnitInfomrationMap. The keys are string constants
 * taken from PerforationAnalysisGunResult, PerforationAnalysisHoleResult,
 * PerforationAnalysisSummaryResult and PerforationAnalysisTubingResult. The table is filled once,
 * when the class is first used, and is then frozen into an immutable dictionary. Code in the same
 * assembly reads it by key to find how a given result value is labelled.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The class has no instance state, only the static table, so callers use the class name and
    /// never need an instance. Any change to the table means editing the initializer below.
    /// </summary>
    public class PerforationAnalysisResultsConstants
    {
        /// <summary>
        /// The table is first filled as a mutable Dictionary through index initializers, then
        /// copied by ToImmutableDictionary, so its entries cannot be added, removed or replaced at
        /// run time. Index initializers call the indexer setter, so two key constants with the same
        /// string value do not throw. The later entry silently replaces the earlier one, and the
        /// table ends up with fewer entries than are listed. A null key constant would make the
        /// setter throw while the static field is set up, so the class would fail to initialize.
        /// Lookups use the default string comparer, so a key must match exactly, including case.
        /// Some entries have an empty Unit and an empty UnitMeasurement. Others have an empty Unit
        /// but a non-empty UnitMeasurement. Callers that read either field should handle an empty
        /// string as well as a missing key.
        /// </summary>
        internal static ImmutableDictionary<String, UnitInfomrationMap> InformationDeclaration = new Dictionary<String, UnitInfomrationMap>()
        {
            [PerforationAnalysisGunResult.APITestEditionKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = String.Empty,                
            },
            [PerforationAnalysisGunResult.APIPenKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisGunResult.APIEHKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisGunResult.ChargeWeightKey] = new UnitInfomrationMap()
            {
                Unit = "gm",
                UnitMeasurement = "mass",
            },
            [PerforationAnalysisGunResult.GunODKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisGunResult.StandOffKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },

            [PerforationAnalysisGunResult.ShotDensityKey] = new UnitInfomrationMap()
            {
                Unit = "spm",
                UnitMeasurement = "shots per meterspm",
            },
            [PerforationAnalysisGunResult.AreaOpenToFlowKey] = new UnitInfomrationMap()
            {
                Unit = "ft2",
                UnitMeasurement = "area_api_A",
            },
            [PerforationAnalysisGunResult.AverageCasingEntranceHoleDiameterKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisGunResult.AverageChargeClearanceKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisGunResult.AverageFormationDiameterKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisGunResult.AverageFormationPenetrationKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisGunResult.AverageFormationTunnelAreaKey] = new UnitInfomrationMap()
            {
                Unit = "in2",
                UnitMeasurement = "area",
            },
            [PerforationAnalysisGunResult.AverageFormationTunnelVolumeKey] = new UnitInfomrationMap()
            {
                Unit = "in3",
                UnitMeasurement = "volume",
            },
            [PerforationAnalysisGunResult.AverageTotalPenetrationKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },

            [PerforationAnalysisHoleResult.CasingEntranceHoleDiameterKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisHoleResult.ChargeClearanceKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisHoleResult.FormationDiameterKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisHoleResult.FormationPenetrationKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisHoleResult.FormationTunnelAreaKey] = new UnitInfomrationMap()
            {
                Unit = "in2",
                UnitMeasurement = "area",
            },
            [PerforationAnalysisHoleResult.FormationTunnelVolumeKey] = new UnitInfomrationMap()
            {
                Unit = "in3",
                UnitMeasurement = "volume",
            },
            [PerforationAnalysisHoleResult.GunAnglesKey] = new UnitInfomrationMap()
            {
                Unit = "degree",
                UnitMeasurement = "angle",
            },
            [PerforationAnalysisHoleResult.RemainingCasingStrengthKey] = new UnitInfomrationMap()
            {
                Unit = "%",
                UnitMeasurement = "dimensionlessP",
            },
            [PerforationAnalysisHoleResult.TotalJetLengthKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisHoleResult.TotalPenetrationKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },

            [PerforationAnalysisSummaryResult.PerforationDepthKey] = new UnitInfomrationMap()
            {
                Unit = "ft",
                UnitMeasurement = "height",
            },
            [PerforationAnalysisSummaryResult.BoreholeDiameterKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisSummaryResult.WellboreFluidDesnityKey] = new UnitInfomrationMap()
            {
                Unit = "lb/ft3",
                UnitMeasurement = "density",
            },
            [PerforationAnalysisSummaryResult.CompletionNameKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = String.Empty,
            },
            [PerforationAnalysisSummaryResult.WellboreFluidKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = String.Empty,
            },
            [PerforationAnalysisSummaryResult.RockTypeKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = String.Empty,
            },
            [PerforationAnalysisSummaryResult.PorosityKey] = new UnitInfomrationMap()
            {
                Unit = "%",
                UnitMeasurement = "dimensionlessP",
            },
            [PerforationAnalysisSummaryResult.BulkDensityKey] = new UnitInfomrationMap()
            {
                Unit = "lb/ft3",
                UnitMeasurement = "bulk_density"
            },
            [PerforationAnalysisSummaryResult.FormationFluidTypeKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = String.Empty,
            },
            [PerforationAnalysisSummaryResult.RockStrengthKey] = new UnitInfomrationMap()
            {
                Unit = "psi",
                UnitMeasurement = "stress",
            },
            [PerforationAnalysisSummaryResult.VerticalStressKey] = new UnitInfomrationMap()
            {
                Unit = "psi",
                UnitMeasurement = "stress",
            },
            [PerforationAnalysisSummaryResult.PorePressureKey] = new UnitInfomrationMap()
            {
                Unit = "psi",
                UnitMeasurement = "stress",
            },
            [PerforationAnalysisSummaryResult.DamagedZoneThicknessKey] = new UnitInfomrationMap()
            {
                Unit = "ft",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisSummaryResult.CompactedZoneThicknessKey] = new UnitInfomrationMap()
            {
                Unit = "ft",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisSummaryResult.WellDeviationKey] = new UnitInfomrationMap()
            {
                Unit = "degree",
                UnitMeasurement = "angle",
            },

            [PerforationAnalysisTubingResult.CasingNameKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = String.Empty,
            },
            [PerforationAnalysisTubingResult.OuterDiameterKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisTubingResult.WeightKey] = new UnitInfomrationMap()
            {
                Unit = "lb/ft",
                UnitMeasurement = "linear_density",
            },
            [PerforationAnalysisTubingResult.GradeKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = String.Empty,
            },
            [PerforationAnalysisTubingResult.InnerDiameterKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisTubingResult.TubularPositionKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = String.Empty,
            },
            [PerforationAnalysisTubingResult.CasingStandOffKey] = new UnitInfomrationMap()
            {
                Unit = "in",
                UnitMeasurement = "length",
            },
            [PerforationAnalysisTubingResult.AnnulusMaterialTypeKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = String.Empty,
            },
            [PerforationAnalysisTubingResult.AnnulusMaterialDensityKey] = new UnitInfomrationMap()
            {
                Unit = "lb/ft3",
                UnitMeasurement = "density",
            },

            [PerforationAnalysisGunResult.DamagedZoneSkinKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "damped_zone_skin",
            },
            [PerforationAnalysisGunResult.CompactedZoneSkinKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "damped_zone_skin",
            },
            [PerforationAnalysisGunResult.DeviationSkinKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "damped_zone_skin",
            },
            [PerforationAnalysisGunResult.PerforationSkinKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "damped_zone_skin",
            },
            [PerforationAnalysisGunResult.GravelPackSkinKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "damped_zone_skin",
            },
            [PerforationAnalysisGunResult.FracPackSkinKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "damped_zone_skin",
            },
            [PerforationAnalysisGunResult.MechanicalSkinKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "damped_zone_skin",
            },
            [PerforationAnalysisGunResult.DynamicSkinGasKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "dynamic_turbulence",
            },
            [PerforationAnalysisGunResult.DynamicSkinFluidKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "dynamic_turbulence_other",
            },
            [PerforationAnalysisSummaryResult.SkinSupportedKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "damped_zone_skin",
            },
            [PerforationAnalysisSummaryResult.KdKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "permeability",
            },

            [PerforationAnalysisSummaryResult.KcKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "permeability",
            },
            [PerforationAnalysisSummaryResult.KvKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "permeability",
            },
            [PerforationAnalysisSummaryResult.LpKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "length_p",
            },
            [PerforationAnalysisSummaryResult.KdRatioKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "rate of change of permeability",
            },
            [PerforationAnalysisSummaryResult.KcRatioKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "rate of change of permeability",
            },

            [PerforationAnalysisSummaryResult.KvRatioKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "rate of change of permeability",
            },
            [PerforationAnalysisSummaryResult.LpRatioKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "rate of change of permeability",
            },
            [PerforationAnalysisSummaryResult.TunnelLengthKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "length",
            },

            [PerforationAnalysisSummaryResult.ScreenDiameterKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "length",
            },
            [PerforationAnalysisSummaryResult.GravelPackPermeabilityKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "permeability",
            },
            [PerforationAnalysisSummaryResult.FracPackFractureHalfLengthKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "height",
            },
            [PerforationAnalysisSummaryResult.FracPackFractureWidthKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "length",
            },
            [PerforationAnalysisSummaryResult.FracPackProppantPermeabilityKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "permeability",
            },
            [PerforationAnalysisSummaryResult.FracPackChokePermeabilityKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "permeability",
            },
            [PerforationAnalysisSummaryResult.FracPackChokeLengthKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "length",
            },
            [PerforationAnalysisSummaryResult.FracPackDamagedZonePermeabilityKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "permeability",
            },
            [PerforationAnalysisSummaryResult.FracPackDamagedZoneThicknessKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "structural thickness",
            },

            [PerforationAnalysisSummaryResult.CompletionDepthKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "height",
            },
            [PerforationAnalysisSummaryResult.ReservoirThicknessKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "height",
            },
            [PerforationAnalysisSummaryResult.ReservoirPressureKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "stress",
            },
            [PerforationAnalysisSummaryResult.ReservoirTemperatureKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "temp",
            },
            [PerforationAnalysisSummaryResult.ReservoirPermeabilityKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "permeability",
            },
            [PerforationAnalysisSummaryResult.ZoneTopDepthKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "height",
            },
            [PerforationAnalysisSummaryResult.ZoneBottomDepthKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "height",
            },
            [PerforationAnalysisSummaryResult.APIGravityKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "dimensionless.api",
            },
            [PerforationAnalysisSummaryResult.GORKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "solution_gas_oil_ratio",
            },
            [PerforationAnalysisSummaryResult.GLRKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "solution_gas_oil_ratio",
            },
            [PerforationAnalysisSummaryResult.LGRKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "liquid_Gas_Ratio",
            },
            [PerforationAnalysisSummaryResult.OGRKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "liquid_Gas_Ratio",
            },
            [PerforationAnalysisSummaryResult.WatercutKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "watercut",
            },
            [PerforationAnalysisSummaryResult.WGRKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "liquid_Gas_Ratio",
            },
            [PerforationAnalysisSummaryResult.GWRKey] = new UnitInfomrationMap()
            {
                Unit = String.Empty,
                UnitMeasurement = "solution_gas_oil_ratio",
            },
        }.ToImmutableDictionary();
    }
}
