/*
 * Builds the per-gun results of a perforation analysis: scalar values and one hole-level table.
 * The scalars come from three sources: averages in the SPAN result, properties of the gun, and the
 * analysis operation. Skin values are computed by a SkinCalculator from overrides that this class
 * assembles from the completion model and the SPAN averages. The overridden members give
 * ResultGenerator its result key, the gun as the only involved entity, the hole table generator
 * and the units manager. GenerateScalars builds the ordered scalar list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// Holds everything it needs from construction onward; it fetches nothing from the model while
    /// generating except through the operation, gun and SPAN result it was given.
    /// </summary>
    public class PerforationAnalysisGunResultGenerator : ResultGenerator
    {
        #region Private fields

        /// <summary>
        /// The gun whose properties feed the unconverted scalars and the shot density override; it
        /// is also the single entity reported by InvolvedEntities.
        /// </summary>
        private readonly PerforationGun gun;
        /// <summary>
        /// Source of every averaged penetration and diameter value and of the per-hole table.
        /// </summary>
        private readonly ISPANResult spanResult;
        private readonly IPipesimUnitsM pipesimUnitsManaged;
        /// <summary>
        /// Decides which skin items appear, and supplies the associated perforation, pore pressure
        /// and damaged zone thickness used by the skin overrides.
        /// </summary>
        private PerforationAnalysisOperation operation;
        /// <summary>
        /// Passed straight to SkinCalculator and not read elsewhere in this class.
        /// </summary>
        private ISkinValuesProvider skinProvider = null;
        /// <summary>
        /// Reported as-is without unit conversion; it is not part of the skin overrides.
        /// </summary>
        private double standOff = 0d;

        #endregion

        #region Result key

        /// <summary>
        /// Public so that readers of the stored results can look up this generator's output under
        /// the same key.
        /// </summary>
        public const string PerforationAnalysisGunResultKey = @"PerforationAnalysisGunResult";

        #endregion
        //----------------------------------------------------------------------
        #region Constructor(s)

        public PerforationAnalysisGunResultGenerator(
                PerforationGun gun,
                ISPANResult spanResult,
                PerforationAnalysisOperation operation,
                ISkinValuesProvider skinProvider,
                double standOff) :
            this(gun, spanResult, ServiceDirectory.GetService<IPipesimUnitsM>(),
                operation, skinProvider, standOff)
        {
        }

        /// <summary>
        /// Takes the units manager explicitly; the other constructor resolves it from
        /// ServiceDirectory and forwards here.
        /// </summary>
        public PerforationAnalysisGunResultGenerator(
            PerforationGun gun,
            ISPANResult spanResult,
            IPipesimUnitsM pipesimUnitsM,
            PerforationAnalysisOperation operation,
            ISkinValuesProvider skinProvider,
            double standOff)
        {
            // Arguments are stored without null checks, so a null gun, spanResult or operation
            // only fails later, during generation.
            this.gun = gun;
            this.spanResult = spanResult;
            this.pipesimUnitsManaged = pipesimUnitsM;
            this.operation = operation;
            this.skinProvider = skinProvider;
            this.standOff = standOff;
        }

        #endregion
        //----------------------------------------------------------------------

        protected override IEnumerable<INuIdentifiable> InvolvedEntities
        {
            // Yields only the gun, so the result is tied to that one entity.
            get { yield return gun; }
        }

        //----------------------------------------------------------------------
        #region Result service operations

        protected override string ResultKey
        {
            get { return PerforationAnalysisGunResultKey; }
        }

        protected override IEnumerable<IImplResultItemGenerator> TableGenerators
        {
            get
            {
                // Returns a new hole generator each time the property is enumerated, all sharing
                // the same SPAN result.
                yield return new PerforationAnalysisHoleResultGenerator(spanResult);
            }
        }

        protected override IPipesimUnitsM PipesimUnitsManaged
        {
            get { return pipesimUnitsManaged; }
        }

        /// <summary>
        /// Builds the scalars in a fixed order: completion name, SPAN averages with unit
        /// conversion, gun properties and standoff without conversion, text descriptions, then the
        /// skin block. Returns the list with all items added.
        /// </summary>
        protected override IEnumerable<DataItem> GenerateScalars(IResultService resultService)
        {
            List<DataItem> dataItems = new List<DataItem>();

            // Falls back to an empty name when the operation has no associated perforation, so the
            // completion scalar is always present.
            var completionName = this.operation.AssociatedPerforation != null ? this.operation.AssociatedPerforation.Name : string.Empty;


            dataItems.Add(resultService.CreateScalarDataItem(null, null, null,
                  PerforationAnalysisSummaryResult.CompletionNameKey, null, completionName));

            // These averages are passed through CreateScalarDataItemWithMeasurement, unlike the
            // gun values further down, which are stored without conversion.
            dataItems.Add(CreateScalarDataItemWithMeasurement(resultService,
                PerforationAnalysisGunResult.AverageChargeClearanceKey, spanResult.AverageChargeClearance));
            dataItems.Add(CreateScalarDataItemWithMeasurement(resultService,
                PerforationAnalysisGunResult.AverageFormationDiameterKey, spanResult.AverageFormationDiameter));
            dataItems.Add(CreateScalarDataItemWithMeasurement(resultService,
                PerforationAnalysisGunResult.AverageFormationPenetrationKey, spanResult.AverageFormationPenetration));
            dataItems.Add(CreateScalarDataItemWithMeasurement(resultService,
                PerforationAnalysisGunResult.AverageFormationTunnelAreaKey, spanResult.AverageFormationTunnelArea));
            dataItems.Add(CreateScalarDataItemWithMeasurement(resultService,
                PerforationAnalysisGunResult.AverageFormationTunnelVolumeKey, spanResult.AverageFormationTunnelVolume));
            dataItems.Add(CreateScalarDataItemWithMeasurement(resultService,
                PerforationAnalysisGunResult.AverageTotalPenetrationKey, spanResult.AverageTotalPenetration));
            // The entrance hole diameter and area open to flow are lists in the SPAN result; only
            // their last element is reported, and 0 if the list is null or empty.
            dataItems.Add(CreateScalarDataItemWithMeasurement(resultService,
                PerforationAnalysisGunResult.AverageCasingEntranceHoleDiameterKey, Last(spanResult.AverageCasingEntranceHoleDiameter)));

            // Values that were written in assumption of US units or were not converted:
            dataItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisGunResult.PhasingAngleKey, null,
                formatedEnumDescriptionString(gun.PhaseAngleType)));
            dataItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisGunResult.ShotDensityKey, gun.ShotDensity));
            dataItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisGunResult.GunPositionKey, null, gun.PositionType.ToString()));
            dataItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisGunResult.StandOffKey, this.standOff));
            dataItems.Add(CreateScalarDataItemWithMeasurement(resultService,
                PerforationAnalysisGunResult.AreaOpenToFlowKey, Last(spanResult.AreaOpenToFlow)));

            dataItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisGunResult.GunSystemKey, null, gun.LongName));

            dataItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisGunResult.ChargeWeightKey, gun.ChargeExplosiveMass));
            dataItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisGunResult.GunODKey, gun.Diameter));
            dataItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisGunResult.APIPenKey, gun.ModifiedAPIPenetration));
            dataItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisGunResult.APIEHKey, gun.ModifiedAPIEntranceHoleDiameter));
            dataItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisGunResult.APITestEditionKey, null, formatedAPITestEditionString(gun.APITestEdition)));


            // Other values:
            dataItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisGunResult.PenetrationModelKey, null, formatedPenetrationModelString(gun.PenetrationModelType)));

            // Skin items come last; how many of them appear depends on the operation's
            // CanHaveSkin.
            AddSkinProperties(resultService, dataItems);
            return dataItems;
        }

        /// <summary>
        /// Always adds the skin-supported and gas-completion flags. If the operation cannot have
        /// skin it stops there; otherwise it adds eight support flags, the perforation skin method
        /// and eight skin values.
        /// </summary>
        private void AddSkinProperties(IResultService pipesimResultService, List<DataItem> dataItems)
        {
            dataItems.Add(pipesimResultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.SkinSupportedKey, null,
                this.operation.CanHaveSkin()));

            dataItems.Add(pipesimResultService.CreateScalarDataItem(@"", @"", @"",
                PerforationAnalysisSummaryResult.IsGasCompletionKeyKey, @"",
                this.operation.IsGasCompletion()));

            // An early return here leaves only the two flags above in the list; SkinCalculator is
            // then never built.
            if (!this.operation.CanHaveSkin()) return;

            dataItems.Add(pipesimResultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.DamagedSkinSupportedKey, null, this.operation.DamagedSkinSupported()));

            dataItems.Add(pipesimResultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.CompactedSkinSupportedKey, null, this.operation.CompactedSkinSupported()));

            dataItems.Add(pipesimResultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.DeviationSkinSupportedKey, null, this.operation.DeviationSkinSupported()));

            dataItems.Add(pipesimResultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.PerforationSkinSupportedKey, null, this.operation.PerforationSkinSupported()));

            dataItems.Add(pipesimResultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.GravelPackSkinSupportedKey, null, this.operation.GravelPackSkinSupported()));

            dataItems.Add(pipesimResultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.FracPackSkinSupportedKey, null, this.operation.FracPackSkinSupported()));

            dataItems.Add(pipesimResultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.DynamicSkinSupportedKey, null, this.operation.CanHaveDynamicSkin()));

            dataItems.Add(pipesimResultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.MechanicalSkinSupportedKey, null, this.operation.CanHaveMechanicalSkin()));

            // The overrides are built before the calculator because the method name reported below
            // is read from them, so method and values stay consistent.
            var overrides = GetPerforationSkinOverrides();
            var skinCalculator = new SkinCalculator(this.operation, this.skinProvider, overrides);

            dataItems.Add(pipesimResultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisGunResult.SkinMethodKey, null, overrides.PerforationSkinMethod.ToString()));

            dataItems.Add(CreateScalarDataItemWithoutUnitConversion(pipesimResultService,
                PerforationAnalysisGunResult.DamagedZoneSkinKey, skinCalculator.DamagedSkin()));
            dataItems.Add(CreateScalarDataItemWithoutUnitConversion(pipesimResultService,
                PerforationAnalysisGunResult.CompactedZoneSkinKey, skinCalculator.CompactedSkin()));
            dataItems.Add(CreateScalarDataItemWithoutUnitConversion(pipesimResultService,
                PerforationAnalysisGunResult.DeviationSkinKey, skinCalculator.DeviationSkin()));
            dataItems.Add(CreateScalarDataItemWithoutUnitConversion(pipesimResultService,
                PerforationAnalysisGunResult.PerforationSkinKey, skinCalculator.PerforationSkin()));
            dataItems.Add(CreateScalarDataItemWithoutUnitConversion(pipesimResultService,
                PerforationAnalysisGunResult.GravelPackSkinKey, skinCalculator.GravelPackSkin()));
            dataItems.Add(CreateScalarDataItemWithoutUnitConversion(pipesimResultService,
                PerforationAnalysisGunResult.FracPackSkinKey, skinCalculator.FracPackSkin()));
            dataItems.Add(CreateScalarDataItemWithoutUnitConversion(pipesimResultService,
                PerforationAnalysisGunResult.MechanicalSkinKey, skinCalculator.MechanicalSkin()));

            // The dynamic skin value is filed under a gas or a fluid key depending on the
            // completion type; only one of the two keys is ever written.
            var dynamicKey = this.operation.IsGasCompletion()
                ? PerforationAnalysisGunResult.DynamicSkinGasKey
                : PerforationAnalysisGunResult.DynamicSkinFluidKey;
            dataItems.Add(CreateScalarDataItemWithoutUnitConversion(pipesimResultService,
                dynamicKey, skinCalculator.DynamicSkin()));

        }

        #region Helper classes

        /// <summary>
        /// Plain holder that implements IPerforationSkinOverrides; it is filled only by
        /// GetPerforationSkinOverrides.
        /// </summary>
        private class PerforationSkinOverrides : IPerforationSkinOverrides
        {
            public double ShotDensity { get; set; }
            public double PhaseAngle { get; set; }
            public double PerfDiameter { get; set; }
            public double PerfLength { get; set; }
            public double ReservoirPressure { get; set; }
            public double DamagedZoneDiameter { get; set; }
            public PerforationSkinMethod PerforationSkinMethod { get; set; }
        }

        #endregion

        /// <summary>
        /// Assembles the overrides for SkinCalculator. The damaged zone diameter and the McLeod
        /// default method are replaced when a completion model exists. The phase angle stays NaN
        /// unless the phasing description is found in symmetricPhaseAngleMap.
        /// </summary>
        private PerforationSkinOverrides GetPerforationSkinOverrides()
        {
            double damagedZoneDiameter = double.NaN;
            var perfSkinMethod = PerforationSkinMethod.McLeod;

            if (this.operation.AssociatedPerforation != null && this.operation.AssociatedPerforation.CompModel != null)
            {
                var wellboreDiameter = this.operation.AssociatedPerforation.CompModel.WellboreDiameter;
                if (DataHelper.IsNotNaN(wellboreDiameter))
                {
                    // The damaged zone is a ring around the wellbore, so its thickness counts
                    // twice: a 0.2 wellbore with a 0.05 thickness gives 0.2 + 2 × 0.05 = 0.3. A
                    // NaN wellbore diameter leaves the zone diameter NaN.
                    damagedZoneDiameter = wellboreDiameter + this.operation.DamagedZoneThickness * 2;
                }
                // Only a Darcy completion model carries its own perforation skin method; other
                // model types keep McLeod.
                var darcyCompletionModel = this.operation.AssociatedPerforation.CompModel as DarcyCompletionModel;
                if (darcyCompletionModel != null)
                {
                    perfSkinMethod = darcyCompletionModel.PerfSkinMethod;
                }
            }

            // PerfDiameter and PerfLength apply the inch-to-metre factor 0.0254 to the SPAN
            // averages. For example, a formation diameter of 0.5 becomes 0.0127.
            var overrides = new PerforationSkinOverrides
            {
                DamagedZoneDiameter = damagedZoneDiameter,
                ReservoirPressure = this.operation.PorePressure,
                ShotDensity = this.gun.ShotDensity,
                PhaseAngle = double.NaN,
                PerfDiameter = this.spanResult.AverageFormationDiameter * 0.0254,
                PerfLength = this.spanResult.AverageFormationPenetration * 0.0254,
                PerforationSkinMethod = perfSkinMethod
            };

            var enumDescription = formatedEnumDescriptionString(gun.PhaseAngleType);

            // The lookup key is the same formatted description used for the phasing scalar. On a
            // hit the angle is stored in radians.
            if (symmetricPhaseAngleMap.TryGetValue(enumDescription, out double phaseAngle))
            {
                overrides.PhaseAngle = phaseAngle;

                // KarakasTariq is picked only when the phase angle was found and there is no
                // completion model to supply a method. With a model present, the Darcy or McLeod
                // choice above stands.
                if (this.operation.AssociatedPerforation == null || this.operation.AssociatedPerforation.CompModel == null)
                {
                    overrides.PerforationSkinMethod = PerforationSkinMethod.KarakasTariq;
                }
            }

            return overrides;
        }

        /// <summary>
        /// Returns the final element, or 0 for a null or empty list. For example, [1.2, 3.4] gives
        /// 3.4.
        /// </summary>
        private double Last(IList<double> elements)
        {
            return (elements == null || elements.Count == 0) ? 0 : elements.Last();
        }

        /// <summary>
        /// Prefers the enum member's Description attribute and falls back to its name. Every "°" is
        /// then replaced by "degree" in the returned text.
        /// </summary>
        private string formatedEnumDescriptionString(GunPhaseAngleType perforationAnalysisGunType)
        {
            var phaseAngleDescription = EnumHelper.GetAttribute<System.ComponentModel.DescriptionAttribute>(perforationAnalysisGunType);
            var phaseAngle = phaseAngleDescription != null ? phaseAngleDescription.Description : perforationAnalysisGunType.ToString();
            var formatedPhaseAngle = phaseAngle.Replace("°", "degree");
            return formatedPhaseAngle;
        }

        /// <summary>
        /// Maps phasing descriptions to angles in radians (degrees × π/180). For example, "90°"
        /// gives π/2 ≈ 1.5708. Some multi-angle phasings map to a single angle, such as "60/120°"
        /// to 60 degrees.
        /// </summary>
        public static readonly ImmutableDictionary<string, double> symmetricPhaseAngleMap = ImmutableDictionary.ToImmutableDictionary(new Dictionary<string, double>()
        {
            { "45°", Math.PI / 180d * 45 },
            { "60°", Math.PI / 180d * 60 },
            { "72°", Math.PI / 180d * 72 },
            { "90°", Math.PI / 180d * 90 },
            { "99°", Math.PI / 180d * 99 },
            { "120°", Math.PI / 180d * 120 },
            { "60/120°", Math.PI / 180d * 60 },
            { "0/120°", Math.PI / 180d * 45 },
            { "20°", Math.PI / 180d * 20 },
            { "180°", Math.PI / 180d * 180 },
            { "0/180°", Math.PI / 180d * 40 },
        });

        /// <summary>
        /// Same Description-or-name fallback as the other formatters, with no further text changes.
        /// </summary>
        private string formatedAPITestEditionString(APITestEdition apiTestEdition)
        {
            var apiTestEdtionDescription =
                EnumHelper.GetAttribute<System.ComponentModel.DescriptionAttribute>(apiTestEdition);

            var apiTestVlaue = apiTestEdtionDescription != null
                ? apiTestEdtionDescription.Description
                : apiTestEdition.ToString();

            return apiTestVlaue;
        }

        /// <summary>
        /// Resolves the model's Description or name, then hands it to FormatPenetrationModelString
        /// to strip the "(TTU)" suffix.
        /// </summary>
        private string formatedPenetrationModelString(PenetrationModelType penetrationModelType)
        {
            var penetrationModelDescription =
                EnumHelper.GetAttribute<System.ComponentModel.DescriptionAttribute>(penetrationModelType);

            var apiTestVlaue = penetrationModelDescription != null
                ? penetrationModelDescription.Description
                : penetrationModelType.ToString();

            return FormatPenetrationModelString(apiTestVlaue);
        }

        private string FormatPenetrationModelString(string penetrationModel)
        {
            // Cuts the text at "(TTU)" and keeps everything before it, including any space: "Model
            // (TTU)" becomes "Model ". The text is returned unchanged when the marker is absent or
            // when it starts the string, since that cut would leave it empty.
            int idx = penetrationModel.IndexOf("(TTU)");
            if (idx != -1 && idx != 0)
            {
                var trimVaue = penetrationModel.Remove(idx);
                return trimVaue;
            }
            return penetrationModel;
        }

        #endregion
    }
}
