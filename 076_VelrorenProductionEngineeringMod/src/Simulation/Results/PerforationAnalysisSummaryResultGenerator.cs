/*
 * Builds the scalar data items for a perforation-analysis summary result from one
 * PerforationAnalysisOperation. The base ResultGenerator reads the overridden properties: the
 * operation as the only involved entity, a fixed result key, one tubing table generator and the
 * units service. GenerateScalars reads identification, wellbore, rock, reservoir-zone and fluid
 * values from the operation in a fixed sequence. It then passes the same list to
 * AddOperationDetailDataItems, which appends completion and skin details. Gas and water ratio
 * types are turned into result keys through two lookup tables, and each chosen key serves both as
 * a text value and as the key of the matching numeric item.
 */
using System.Collections.Generic;
using System.Globalization;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class PerforationAnalysisSummaryResultGenerator : ResultGenerator
    {
        /// <summary>
        /// Public constant that ResultKey returns.
        /// </summary>
        public const string PerforationAnalysisSummaryResultKey = "PerforationAnalysisSummaryResult";
        /// <summary>
        /// Held by reference and read only when GenerateScalars runs, so the items reflect the
        /// operation's state at generation time, not at construction.
        /// </summary>
        private readonly PerforationAnalysisOperation _operation;
        private readonly IPipesimUnitsM _pipesimUnitsM;

        /// <summary>
        /// Water ratio type to result key, with three entries. The indexer in GenerateScalars
        /// throws KeyNotFoundException for any WaterRatioType() value not listed here, so a new
        /// enum member needs an entry. For example, WGR selects WGRKey, and the Watercut() value is
        /// then stored under WGRKey.
        /// </summary>
        private readonly Dictionary<GasWaterRatioType, string> _waterRatioKeysMapping = new Dictionary
            <GasWaterRatioType, string>
            {
                {GasWaterRatioType.WaterCut, PerforationAnalysisSummaryResult.WatercutKey},
                {GasWaterRatioType.GWR, PerforationAnalysisSummaryResult.GWRKey},
                {GasWaterRatioType.WGR, PerforationAnalysisSummaryResult.WGRKey}
            };

        /// <summary>
        /// Gas ratio type to result key, with four entries. As with the water table, an unlisted
        /// GasRatioType() value makes GenerateScalars throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<GasOilRatioType, string> _gasRatioKeysMapping = new Dictionary
            <GasOilRatioType, string>
            {
                {GasOilRatioType.GLR, PerforationAnalysisSummaryResult.GLRKey},
                {GasOilRatioType.GOR, PerforationAnalysisSummaryResult.GORKey},
                {GasOilRatioType.LGR, PerforationAnalysisSummaryResult.LGRKey},
                {GasOilRatioType.OGR, PerforationAnalysisSummaryResult.OGRKey}
            };

        /// <summary>
        /// Resolves the units service from ServiceDirectory and delegates to the two-argument
        /// constructor.
        /// </summary>
        public PerforationAnalysisSummaryResultGenerator(PerforationAnalysisOperation operation) : this(operation, ServiceDirectory.GetService<IPipesimUnitsM>()) { }

        /// <summary>
        /// Stores both arguments without checks. A null operation only fails later, when a property
        /// or GenerateScalars dereferences it.
        /// </summary>
        public PerforationAnalysisSummaryResultGenerator(PerforationAnalysisOperation operation, IPipesimUnitsM pipesimUnitsM)
        {
            _operation = operation;
            _pipesimUnitsM = pipesimUnitsM;
        }

        /// <summary>
        /// Iterator that yields the single operation on each enumeration.
        /// </summary>
        protected override IEnumerable<INuIdentifiable> InvolvedEntities
        {
            get
            {
                yield return _operation;
            }
        }

        protected override string ResultKey
        {
            get { return PerforationAnalysisSummaryResultKey; }
        }

        /// <summary>
        /// Creates a new PerforationAnalysisTubingResultGenerator over the same operation each time
        /// the sequence is enumerated.
        /// </summary>
        protected override IEnumerable<IImplResultItemGenerator> TableGenerators
        {
            get
            {
                yield return new PerforationAnalysisTubingResultGenerator(_operation);
            }
        }

        /// <summary>
        /// Hands the injected or resolved units service to the base class.
        /// </summary>
        protected override IPipesimUnitsM PipesimUnitsManaged
        {
            get { return _pipesimUnitsM; }
        }

        /// <summary>
        /// Fills a list eagerly rather than yielding, so every operation accessor runs during this
        /// call. Items are appended in the order written, and the detail items come last because
        /// AddOperationDetailDataItems appends to the same list. Text and flag items go through
        /// resultService.CreateScalarDataItem with null in the other slots. Numeric items go
        /// through the base helper CreateScalarDataItemWithoutUnitConversion.
        /// </summary>
        protected override IEnumerable<DataItem> GenerateScalars(IResultService resultService)
        {
            var scalarItems = new List<DataItem>();

            // The well name is stored as-is, so a null name is passed through unchanged.
            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.WellNameKey, null,
                _operation.WellName
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.FieldNameKey, null,
                _operation.FieldName
                ));

            // GetCountryName returns an empty string rather than null when the code is missing or
            // unknown.
            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.CountryNameKey, null,
                GetCountryName()
                ));

            // Formatted with CultureInfo.CurrentCulture, so the same date yields different text,
            // such as day/month order, depending on the culture of the thread that generates the
            // result.
            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.ReportDateKey, null,
                _operation.AnalysisDate.ToString(CultureInfo.CurrentCulture)
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.GeneratedByKey, null,
                _operation.GeneratedBy
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.GeneratedForKey, null,
                _operation.GeneratedFor
                ));

            // An empty string when no perforation is associated, so the completion-name item is
            // always present.
            var completionName = _operation.AssociatedPerforation != null
                ? _operation.AssociatedPerforation.Name
                : string.Empty;

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.CompletionNameKey, null,
                completionName
                ));

            // Numeric inputs are stored through the helper; the value object is passed unchanged.
            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.PerforationDepthKey,
                _operation.PerforationDepth));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.BoreholeDiameterKey,
                _operation.BoreholeDiameter));

            // Enum values are stored as their member names via ToString().
            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.WellboreFluidKey, null,
                _operation.BoreholeFluidType.ToString()
                ));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.WellboreFluidDesnityKey,
                _operation.BoreholeFluidDensity));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.RockTypeKey, null,
                _operation.RockType.ToString()
                ));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.PorosityKey,
                _operation.Porosity));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.BulkDensityKey,
                _operation.BulkDensity));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.FormationFluidTypeKey, null,
                _operation.FormationFluidType.ToString()
                ));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.RockStrengthKey,
                _operation.RockStrength));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.VerticalStressKey,
                _operation.OperationVerticalStress));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.PorePressureKey,
                _operation.PorePressure));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.DamagedZoneThicknessKey,
                _operation.DamagedZoneThickness));

            // From here, values come from method calls on the operation and are evaluated in this
            // order.
            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.CompactedZoneThicknessKey,
                _operation.CompactedZoneThickness()));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.CompletionDepthKey,
                _operation.CompletionDepth()));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.ReservoirThicknessKey,
                _operation.ReservoirThickness()));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.ReservoirPressureKey,
                _operation.ReservoirPressure()));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.ReservoirTemperatureKey,
                _operation.ReservoirTemperature()));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.ReservoirPermeabilityKey,
                _operation.ReservoirPermeability()));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.ZoneTopDepthKey,
                _operation.ZoneTopDepth()));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.ZoneBottomDepthKey,
                _operation.ZoneBottomDepth()));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.ZoneNamehKey, null,
                _operation.ZoneName()
                ));

            // HasZone() is passed directly as the value, not converted to text.
            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.HasZoneKey, null,
                _operation.HasZone()
                ));

            // The key text itself is stored under GasRatioKey and reused below as the key of the
            // numeric ratio. For example, if GasRatioType() is LGR, GasRatioKey holds LGRKey and
            // the GOR() value is stored under LGRKey.
            var gasRatioKey = _gasRatioKeysMapping[_operation.GasRatioType()];

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.GasRatioKey, null,
                gasRatioKey
                ));

            // Same pattern as the gas ratio: the selected key is stored under WaterRatioKey and
            // then keys the Watercut() value.
            var watercutRatioKey = _waterRatioKeysMapping[_operation.WaterRatioType()];

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.WaterRatioKey, null,
                watercutRatioKey
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.FluidNameKey, null,
                _operation.FluidName()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.FluidSupportedKey, null,
                _operation.FluidSupported()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.GORLabelKey, null,
                _operation.GORLabel()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.WatercutLabelKey, null,
                _operation.WatercutLabel()
                ));

            // API gravity has a fixed key, unlike the two ratio values that follow.
            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.APIGravityKey, _operation.API()
                ));

            // The accessor is always GOR(), but the item's key follows the ratio type chosen
            // above, so consumers find the value under the selected ratio's key.
            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                gasRatioKey, _operation.GOR()
                ));

            // Likewise, Watercut() is stored under whichever water ratio key was selected.
            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                watercutRatioKey, _operation.Watercut()
                ));

            // Appends to scalarItems in place; the method returns nothing.
            AddOperationDetailDataItems(resultService, scalarItems);

            return scalarItems;
        }

        /// <summary>
        /// Always adds the skin-supported flag and the localized completion type. When
        /// CanHaveSkin() is false it stops there, so every skin, permeability-ratio, gravel-pack
        /// and frac-pack item is left out. CanHaveSkin() is called twice and must return the same
        /// answer both times for the flag and the gating to agree.
        /// </summary>
        private void AddOperationDetailDataItems(IResultService resultService, List<DataItem> scalarItems)
        {
            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.SkinSupportedKey, null,
                _operation.CanHaveSkin()
                ));

            // Can be null when no resource matches the completion type, and that null is stored as
            // the value.
            var completionTypeLocalizedName = GetCompletionTypeLocalizedName(_operation.WellCompletionType());
            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.CompletionTypeKey, null,
                completionTypeLocalizedName
                ));

            // If the operation type doesn't support skin calculation, none of the following
            // results are relevant

            if (!_operation.CanHaveSkin())
                return;

            // Reached only when CanHaveSkin() is true. Each component flag is stored as returned,
            // without further gating.
            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.DamagedSkinSupportedKey, null,
                _operation.DamagedSkinSupported()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.CompactedSkinSupportedKey, null,
                _operation.CompactedSkinSupported()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.DeviationSkinSupportedKey, null,
                _operation.DeviationSkinSupported()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.PerforationSkinSupportedKey, null,
                _operation.PerforationSkinSupported()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.GravelPackSkinSupportedKey, null,
                _operation.GravelPackSkinSupported()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.FracPackSkinSupportedKey, null,
                _operation.FracPackSkinSupported()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.FracPackDamagedZoneSupportedKey, null,
                _operation.FracPackDamagedZoneSupported()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.FracPackFractureSupportedKey, null,
                _operation.FracPackFractureSupported()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.FracPackChokeSupportedKey, null,
                _operation.FracPackChokeSupported()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem("", "", "",
                PerforationAnalysisSummaryResult.IsGasCompletionKeyKey, "",
                _operation.IsGasCompletion()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.DynamicSkinSupportedKey, null,
                _operation.CanHaveDynamicSkin()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.MechanicalSkinSupportedKey, null,
                _operation.CanHaveMechanicalSkin()
                ));

            // UseRatio() decides the keys for the Kd, Kc, Kv and Lp values below, while the value
            // accessors stay the same. Evaluating it again for each pair means all four keys
            // follow its current answer.
            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.UseRatioKey, null,
                _operation.UseRatio()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.KdSupportedKey, null,
                _operation.KdSupported()
                ));

            // If UseRatio() is true, the Kd() value is stored under KdRatioKey; if false, under
            // KdKey.
            var kdKey = _operation.UseRatio()
                            ? PerforationAnalysisSummaryResult.KdRatioKey
                            : PerforationAnalysisSummaryResult.KdKey;

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                kdKey, _operation.Kd()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.KcSupportedKey, null,
                _operation.KcSupported()
                ));

            // The same local now holds the Kc key, selected the same way from KcRatioKey and
            // KcKey.
            kdKey = _operation.UseRatio()
                        ? PerforationAnalysisSummaryResult.KcRatioKey
                        : PerforationAnalysisSummaryResult.KcKey;

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                kdKey, _operation.Kc()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.KvSupportedKey, null,
                _operation.KvSupported()
                ));

            // Selects the Kv key between KvRatioKey and KvKey.
            kdKey = _operation.UseRatio()
                        ? PerforationAnalysisSummaryResult.KvRatioKey
                        : PerforationAnalysisSummaryResult.KvKey;

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                kdKey, _operation.Kv()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.LpSupportedKey, null,
                _operation.LpSupported()
                ));

            // Selects the Lp key between LpRatioKey and LpKey.
            kdKey = _operation.UseRatio()
                        ? PerforationAnalysisSummaryResult.LpRatioKey
                        : PerforationAnalysisSummaryResult.LpKey;

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                kdKey, _operation.Lp()
                ));

            // The raw enum member name, alongside the resource-based name added earlier.
            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.CompletionTypeEnumKey, null,
                _operation.WellCompletionType().ToString()
                ));

            // Well Operation details

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.WellDeviationKey, _operation.WellDeviation()
                ));

            // The gravel-pack and frac-pack values below are added whenever skin is possible.
            // Their support flags are stored separately and do not gate them.
            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.TunnelLengthKey, _operation.GravelTunnelLength()
                ));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.ScreenDiameterKey, _operation.GravelScreenDiameter()
                ));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.GravelPackPermeabilityKey, _operation.GravelPermeability()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.GravelPackSupportedKey, null,
                _operation.GravelPackSupported()
                ));

            scalarItems.Add(resultService.CreateScalarDataItem(null, null, null,
                PerforationAnalysisSummaryResult.FracPackSupportedKey, null,
                _operation.FracPackSkinSupported()
                ));

            // The fracture geometry and permeability values are passed through the numeric helper
            // exactly as the operation returns them.
            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.FracPackFractureHalfLengthKey, _operation.FractureHalfLength()
                ));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.FracPackFractureWidthKey, _operation.FractureWidth()
                ));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.FracPackProppantPermeabilityKey, _operation.ProppantPermeability()
                ));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.FracPackChokePermeabilityKey, _operation.ChokePermeability()
                ));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.FracPackChokeLengthKey, _operation.ChokeLength()
                ));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.FracPackDamagedZonePermeabilityKey, _operation.FracDamagedZonePermeability()
                ));

            scalarItems.Add(CreateScalarDataItemWithoutUnitConversion(resultService,
                PerforationAnalysisSummaryResult.FracPackDamagedZoneThicknessKey, _operation.FracDamagedZoneThickness()
                ));
        }

        /// <summary>
        /// Builds the resource key as "PointCompletionType_Name_" followed by the enum member name
        /// and looks it up in CoreResourceStrings. ResourceManager.GetString(string) uses the
        /// current UI culture and returns null when the key is absent. Being static and internal,
        /// it can be called without a generator instance.
        /// </summary>
        internal static string GetCompletionTypeLocalizedName(PointCompletionType completionType)
        {
            var resourceKey = @"PointCompletionType_" + @"Name_" + completionType.ToString();
            var str = CoreResourceStrings.ResourceManager.GetString(resourceKey);
            return str;
        }

        /// <summary>
        /// Returns the mapped name only when the operation's country code is non-null and present
        /// in Constants.CountriesByCode. Checking first means a null or unlisted code yields an
        /// empty string instead of a failed lookup.
        /// </summary>
        private string GetCountryName()
        {
            var name = string.Empty;

            if (_operation.Country != null && Constants.CountriesByCode.ContainsKey(_operation.Country))
                name = Constants.CountriesByCode[_operation.Country];

            return name;
        }
    }
}
