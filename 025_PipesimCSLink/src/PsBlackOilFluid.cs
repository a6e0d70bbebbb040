/*
 * Exposes a black-oil fluid model as typed properties, each backed by a short string key that is
 * read and written through the boc_get_* and boc_set_* calls of the _blackOil interface, against
 * the fluid identified by HandleValue. Reads first reload the fluid with boc_load unless an
 * exclusive session is active, and they throw while a cached update session exists. A write is
 * queued as a closure on the cached session if there is one. Otherwise it runs at once, inside a
 * temporary exclusive session that is opened before the write and disposed after it, unless the
 * fluid is already in an exclusive session. Table properties are split into parallel arrays with
 * one key per column. They are read back by asking for the length of the first column's key and
 * then filling arrays of that length. The Blob and Gfa setters replace the handle with the one the
 * library returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace PipesimCSLink
{
    /// <summary>
    /// Every property below funnels into a small set of private get/set helpers, so session
    /// handling lives in those helpers rather than in each property. HandleValue identifies this
    /// fluid to boc_load and to the blob calls.
    /// </summary>
    internal class PsBlackOilFluid : FluidWithHandle, IPsBlackOilFluid
    {
        /// <summary>
        /// Library interface used for every read and write. The copy constructor passes the same
        /// reference to the copy, so both instances talk to one interface object.
        /// </summary>
        private readonly IPsBlackOil _blackOil;

        /// <summary>
        /// Starts true. CloseTemporarySessionOnFailure sets it to false only while it disposes the
        /// temporary session after a failed write, and then sets it back to true. Anything that
        /// checks it during that dispose therefore sees false, and at any other time sees true.
        /// </summary>
        internal bool IsSaveRequired { get; private set; } = true;

        /// <summary>
        /// Assigns no handle. The three-argument overload gets one by going through the Blob
        /// setter.
        /// </summary>
        internal PsBlackOilFluid(IPsBlackOil blackOil, IPsFluidMan fman)
            : base(fman)
        {
            _blackOil = blackOil;
        }

        /// <summary>
        /// Chains to the two-argument constructor first, so _blackOil is assigned before the Blob
        /// setter below calls boc_cblob_put on it.
        /// </summary>
        internal PsBlackOilFluid(IPsBlackOil blackOil, IPsFluidMan fman, string blob)
            : this(blackOil, fman)
        {
            // A new instance is not in an exclusive session, so this setter opens a temporary
            // session, stores the blob, adopts the returned handle and closes the session.
            Blob = blob;
        }

        /// <summary>
        /// Copies only the interface reference and the formation-volume-factor flag. The copy
        /// starts with no cached session, no temporary session, the exclusive flag false and
        /// IsSaveRequired true.
        /// </summary>
        internal PsBlackOilFluid(PsBlackOilFluid fluid)
            : base(fluid)
        {
            _blackOil = fluid._blackOil;
            IsUsingFormationVolumeFactor = fluid.IsUsingFormationVolumeFactor;
        }

        /// <summary>
        /// In-memory flag only; no library key stores it. Every single-point and table density
        /// setter uses it to decide whether the formation volume factor key or the density key is
        /// written. The getters always read both keys whatever its value.
        /// </summary>
        public bool IsUsingFormationVolumeFactor { get; set; }

        #region IPsBlackOilFluid implementation

        /// <summary>
        /// Constant answer; no library call is made.
        /// </summary>
        public override FluidModelTypes FluidType { get { return FluidModelTypes.BlackOil; } }

        /// <summary>
        /// The ratio setters have no getter. The stored gas and water inputs can only be read back
        /// through GasRatioInputValue/GasRatioInputType and
        /// WaterRatioInputValue/WaterRatioInputType, which use their own keys.
        /// </summary>
        public double GasLiquidRatio { set { SetRealValue(GasLiquidRatioKey, value); } }
        public double GasOilRatio { set { SetRealValue(GasOilRatioKey, value); } }
        public double OilGasRatio { set { SetRealValue(OilGasRatioKey, value); } }
        public double LiquidGasRatio { set { SetRealValue(LiquidGasRatioKey, value); } }
        public double WaterGasRatio { set { SetRealValue(WaterGasRatioKey, value); } }
        public double GasWaterRatio { set { SetRealValue(GasWaterRatioKey, value); } }
        /// <summary>
        /// Read-only. The value comes from boc_get_r8 after the fluid is reloaded, so it reflects
        /// whatever the library holds at call time.
        /// </summary>
        public double GasRatioInputValue { get { return GetRealValue(GasRatioInputValueKey); } }
        /// <summary>
        /// The library returns text, which is turned into the enum through its description. Both
        /// input-type properties are read-only.
        /// </summary>
        public GasRatioInputTypes GasRatioInputType { get { return GetEnumValueFromString<GasRatioInputTypes>(GasRatioInputTypeKey); } }
        public double WaterRatioInputValue { get { return GetRealValue(WaterRatioInputValueKey); } }
        public WaterRatioInputTypes WaterRatioInputType { get { return GetEnumValueFromString<WaterRatioInputTypes>(WaterRatioInputTypeKey); } }
        /// <summary>
        /// Write-only, like the ratio setters. It goes through SetRealValue, so it is queued during
        /// a cached session and written at once otherwise.
        /// </summary>
        public double Watercut { set { SetRealValue(WatercutKey, value); } }
        /// <summary>
        /// Each get/set pair from here on uses one key for both directions. A get reloads the fluid
        /// and calls boc_get_r8. A set is queued or written through SetRealValue.
        /// </summary>
        public double OilDensity { get { return GetRealValue(OilDensityKey); } set { SetRealValue(OilDensityKey, value); } }
        public double OilAPI { get { return GetRealValue(OilAPIKey); } set { SetRealValue(OilAPIKey, value); } }
        public double WaterSalinity { get { return GetRealValue(WaterSalinityKey); } set { SetRealValue(WaterSalinityKey, value); } }
        public double MolarFractionH2S { get { return GetRealValue(MolarFractionH2SKey); } set { SetRealValue(MolarFractionH2SKey, value); } }
        public double MolarFractionCO2 { get { return GetRealValue(MolarFractionCO2Key); } set { SetRealValue(MolarFractionCO2Key, value); } }
        public double MolarFractionN2 { get { return GetRealValue(MolarFractionN2Key); } set { SetRealValue(MolarFractionN2Key, value); } }
        public double MolarFractionH2 { get { return GetRealValue(MolarFractionH2Key); } set { SetRealValue(MolarFractionH2Key, value); } }
        public double MolarFractionCO { get { return GetRealValue(MolarFractionCOKey); } set { SetRealValue(MolarFractionCOKey, value); } }
        public double WaterSpecificGravity { get { return GetRealValue(WaterSpecificGravityKey); } set { SetRealValue(WaterSpecificGravityKey, value); } }
        public double GasSpecificGravity { get { return GetRealValue(GasSpecificGravityKey); } set { SetRealValue(GasSpecificGravityKey, value); } }
        public double ConedGasSpecificGravity { get { return GetRealValue(ConedGasSpecificGravityKey); } set { SetRealValue(ConedGasSpecificGravityKey, value); } }
        public double AssociatedGasSpecificGravity { get { return GetRealValue(AssociatedGasSpecificGravityKey); } set { SetRealValue(AssociatedGasSpecificGravityKey, value); } }

        /// <summary>
        /// Condensate and non-equilibrium values are plain real keys with the same get/set flow as
        /// the properties above.
        /// </summary>
        public double CondensateFactor { get { return GetRealValue(CondensateFactorKey); } set { SetRealValue(CondensateFactorKey, value); } }
        public double StockTankCondensateFactor { get { return GetRealValue(StockTankCondensateFactorKey); } set { SetRealValue(StockTankCondensateFactorKey, value); } }
        public double NonEquilibriumConditionsLimit { get { return GetRealValue(NonEquilibriumConditionsLimitKey); } set { SetRealValue(NonEquilibriumConditionsLimitKey, value); } }
        public double NonEquilibriumConditionsRatio { get { return GetRealValue(NonEquilibriumConditionsRatioKey); } set { SetRealValue(NonEquilibriumConditionsRatioKey, value); } }
        /// <summary>
        /// Overrides a base-class member but keeps the same key-based flow as the non-override
        /// properties around it.
        /// </summary>
        public override double EmulsionWatercutBoundary { get { return GetRealValue(EmulsionWatercutBoundaryKey); } set { SetRealValue(EmulsionWatercutBoundaryKey, value); } }
        public double KouzelCoefficientA { get { return GetRealValue(KouzelCoefficientAKey); } set { SetRealValue(KouzelCoefficientAKey, value); } }
        public double KouzelCoefficientB { get { return GetRealValue(KouzelCoefficientBKey); } set { SetRealValue(KouzelCoefficientBKey, value); } }
        public override double RichardsonCoefficientForOilInWater { get { return GetRealValue(RichardsonCoefficientForOilInWaterKey); } set { SetRealValue(RichardsonCoefficientForOilInWaterKey, value); } }
        public override double RichardsonCoefficientForWaterInOil { get { return GetRealValue(RichardsonCoefficientForWaterInOilKey); } set { SetRealValue(RichardsonCoefficientForWaterInOilKey, value); } }
        public override double VandCoefficientA { get { return GetRealValue(VandCoefficientAKey); } set { SetRealValue(VandCoefficientAKey, value); } }
        public override double VandCoefficientB { get { return GetRealValue(VandCoefficientBKey); } set { SetRealValue(VandCoefficientBKey, value); } }

        public double ReferenceSeparatorPressure { get { return GetRealValue(ReferenceSeparatorPressureKey); } set { SetRealValue(ReferenceSeparatorPressureKey, value); } }
        public double ReferenceSeparatorTemperature { get { return GetRealValue(ReferenceSeparatorTemperatureKey); } set { SetRealValue(ReferenceSeparatorTemperatureKey, value); } }
        public double HeatOfVaporization { get { return GetRealValue(HeatOfVaporizationKey); } set { SetRealValue(HeatOfVaporizationKey, value); } }

        public double JouleThompsonCoefficientGas { get { return GetRealValue(JouleThompsonCoefficientGasKey); } set { SetRealValue(JouleThompsonCoefficientGasKey, value); } }
        public double JouleThompsonCoefficientOil { get { return GetRealValue(JouleThompsonCoefficientOilKey); } set { SetRealValue(JouleThompsonCoefficientOilKey, value); } }
        public double JouleThompsonCoefficientWater { get { return GetRealValue(JouleThompsonCoefficientWaterKey); } set { SetRealValue(JouleThompsonCoefficientWaterKey, value); } }
        public double GasHeatCapacity { get { return GetRealValue(GasHeatCapacityKey); } set { SetRealValue(GasHeatCapacityKey, value); } }
        public double OilHeatCapacity { get { return GetRealValue(OilHeatCapacityKey); } set { SetRealValue(OilHeatCapacityKey, value); } }
        public double WaterHeatCapacity { get { return GetRealValue(WaterHeatCapacityKey); } set { SetRealValue(WaterHeatCapacityKey, value); } }
        public double GasThermalConductivity { get { return GetRealValue(GasThermalConductivityKey); } set { SetRealValue(GasThermalConductivityKey, value); } }
        public double OilThermalConductivity { get { return GetRealValue(OilThermalConductivityKey); } set { SetRealValue(OilThermalConductivityKey, value); } }
        public double WaterThermalConductivity { get { return GetRealValue(WaterThermalConductivityKey); } set { SetRealValue(WaterThermalConductivityKey, value); } }
        /// <summary>
        /// Last of the plain real-valued properties. Everything below is built from several keys or
        /// has a non-real type.
        /// </summary>
        public double DeadOilViscosityFactor { get { return GetRealValue(DeadOilViscosityFactorKey); } set { SetRealValue(DeadOilViscosityFactorKey, value); } }

        /// <summary>
        /// The lambda calls this property's own setter. It is stored on the returned point as
        /// PropertyChangedSetter, so invoking it with a new point writes that point back to the
        /// fluid through the normal setter path, including cached-session queuing.
        /// </summary>
        public ViscosityCalibrationPoint ViscosityCalibrationPoint1 {
            get { return GetViscosityCalibrationPoint(ViscosityCalibrationPointT1Key, ViscosityCalibrationPointV1Key, x => ViscosityCalibrationPoint1 = x); }
            set { SetViscosityCalibrationPoint(ViscosityCalibrationPointT1Key, ViscosityCalibrationPointV1Key, value, x => ViscosityCalibrationPoint1 = x); }
        }
        /// <summary>
        /// Same pattern as point 1, but on the second temperature/viscosity key pair. Its lambda
        /// writes back to ViscosityCalibrationPoint2.
        /// </summary>
        public ViscosityCalibrationPoint ViscosityCalibrationPoint2 {
            get { return GetViscosityCalibrationPoint(ViscosityCalibrationPointT2Key, ViscosityCalibrationPointV2Key, x => ViscosityCalibrationPoint2 = x); }
            set { SetViscosityCalibrationPoint(ViscosityCalibrationPointT2Key, ViscosityCalibrationPointV2Key, value, x => ViscosityCalibrationPoint2 = x); }
        }
        /// <summary>
        /// Read-only, stored as text and parsed by description. Its key is separate from the
        /// IsUsingFormationVolumeFactor flag, which the density setters use instead.
        /// </summary>
        public DensityTypes DensityType { get { return GetEnumValueFromString<DensityTypes>(DensityTypeKey); } }
        /// <summary>
        /// Five keys: pressure, temperature, density, formation volume factor and solution gas. The
        /// setter writes density or factor according to IsUsingFormationVolumeFactor and skips any
        /// of those two values that are not positive.
        /// </summary>
        public CalibrationDensityWithSolutionGas BubblePointWithSolutionGas {
            get { return GetCalibrationDensityWithSolutionGas(BubblePointWithSolutionGasPKey, BubblePointWithSolutionGasTKey, BubblePointWithSolutionGasDKey, BubblePointWithSolutionGasFKey, BubblePointWithSolutionGasGKey); }
            set { SetCalibrationDensityWithSolutionGas(BubblePointWithSolutionGasPKey, BubblePointWithSolutionGasTKey, BubblePointWithSolutionGasDKey, BubblePointWithSolutionGasFKey, BubblePointWithSolutionGasGKey, value); }
        }
        /// <summary>
        /// Single reservoir point on four keys. The getter returns density and factor together. The
        /// setter writes only the one chosen by IsUsingFormationVolumeFactor.
        /// </summary>
        public CalibrationDensity ReservoirDensity {
            get { return GetCalibrationDensity(ReservoirDensityPKey, ReservoirDensityTKey, ReservoirDensityDKey, ReservoirDensityFVFKey); }
            set { SetCalibrationDensity(ReservoirDensityPKey, ReservoirDensityTKey, ReservoirDensityDKey, ReservoirDensityFVFKey, value); }
        }
        /// <summary>
        /// Table form of ReservoirDensity. Each column is a separate array key, and the number of
        /// rows is taken from the pressure key's length.
        /// </summary>
        public IEnumerable<CalibrationDensity> ReservoirDensityTable {
            get { return GetCalibrationDensities(ReservoirDensityTablePKey, ReservoirDensityTableTKey, ReservoirDensityTableDKey, ReservoirDensityTableFVFKey); }
            set { SetCalibrationDensities(ReservoirDensityTablePKey, ReservoirDensityTableTKey, ReservoirDensityTableDKey, ReservoirDensityTableFVFKey, value); }
        }
        /// <summary>
        /// The fourth key passed here fills the formation-volume-factor slot of CalibrationDensity.
        /// Its string is the same as BubblePointWithSolutionGasFKey, so both properties read and
        /// write one library field.
        /// </summary>
        public CalibrationDensity CalibrationPointDensity {
            get { return GetCalibrationDensity(CalibrationPointDensityPKey, CalibrationPointDensityTKey, CalibrationPointDensityDKey, CalibrationPointDensityCKey); }
            set { SetCalibrationDensity(CalibrationPointDensityPKey, CalibrationPointDensityTKey, CalibrationPointDensityDKey, CalibrationPointDensityCKey, value); }
        }
        public IEnumerable<CalibrationDensity> CalibrationPointDensityTable {
            get { return GetCalibrationDensities(CalibrationPointDensityTablePKey, CalibrationPointDensityTableTKey, CalibrationPointDensityTableDKey, CalibrationPointDensityTableCKey); }
            set { SetCalibrationDensities(CalibrationPointDensityTablePKey, CalibrationPointDensityTableTKey, CalibrationPointDensityTableDKey, CalibrationPointDensityTableCKey, value); }
        }
        /// <summary>
        /// Calibration point of pressure, temperature and a value, stored on three real keys. The
        /// same three-key shape is used for the viscosity and Z-factor points below.
        /// </summary>
        public CalibrationDataPoint LiveOilViscosity {
            get { return GetCalibrationDataPoint(LiveOilViscosityPKey, LiveOilViscosityTKey, LiveOilViscosityCKey); }
            set { SetCalibrationDataPoint(LiveOilViscosityPKey, LiveOilViscosityTKey, LiveOilViscosityCKey, value); }
        }
        /// <summary>
        /// Three parallel array keys. Setting replaces all three columns. Getting yields one
        /// CalibrationDataPoint per index of the pressure array.
        /// </summary>
        public IEnumerable<CalibrationDataPoint> LiveOilViscosityTable {
            get { return GetCalibrationDataPoints(LiveOilViscosityTablePKey, LiveOilViscosityTableTKey, LiveOilViscosityTableCKey); }
            set { SetCalibrationDataPoints(LiveOilViscosityTablePKey, LiveOilViscosityTableTKey, LiveOilViscosityTableCKey, value); }
        }
        public CalibrationDataPoint UnderSaturatedOilViscosity {
            get { return GetCalibrationDataPoint(UnderSaturatedOilViscosityPKey, UnderSaturatedOilViscosityTKey, UnderSaturatedOilViscosityCKey); }
            set { SetCalibrationDataPoint(UnderSaturatedOilViscosityPKey, UnderSaturatedOilViscosityTKey, UnderSaturatedOilViscosityCKey, value); }
        }
        public IEnumerable<CalibrationDataPoint> UnderSaturatedOilViscosityTable {
            get { return GetCalibrationDataPoints(UnderSaturatedOilViscosityTablePKey, UnderSaturatedOilViscosityTableTKey, UnderSaturatedOilViscosityTableCKey); }
            set { SetCalibrationDataPoints(UnderSaturatedOilViscosityTablePKey, UnderSaturatedOilViscosityTableTKey, UnderSaturatedOilViscosityTableCKey, value); }
        }
        /// <summary>
        /// Same three-key point shape as the viscosity points, on the gas Z-factor keys.
        /// </summary>
        public CalibrationDataPoint GasZFactor {
            get { return GetCalibrationDataPoint(GasZFactorPKey, GasZFactorTKey, GasZFactorCKey); }
            set { SetCalibrationDataPoint(GasZFactorPKey, GasZFactorTKey, GasZFactorCKey, value); }
        }
        public IEnumerable<CalibrationDataPoint> GasZFactorTable {
            get { return GetCalibrationDataPoints(GasZFactorTablePKey, GasZFactorTableTKey, GasZFactorTableCKey); }
            set { SetCalibrationDataPoints(GasZFactorTablePKey, GasZFactorTableTKey, GasZFactorTableCKey, value); }
        }
        public CalibrationDataPoint GasViscosity {
            get { return GetCalibrationDataPoint(GasViscosityPKey, GasViscosityTKey, GasViscosityCKey); }
            set { SetCalibrationDataPoint(GasViscosityPKey, GasViscosityTKey, GasViscosityCKey, value); }
        }

        public IEnumerable<CalibrationDataPoint> GasViscosityTable {
            get { return GetCalibrationDataPoints(GasViscosityTablePKey, GasViscosityTableTKey, GasViscosityTableCKey); }
            set { SetCalibrationDataPoints(GasViscosityTablePKey, GasViscosityTableTKey, GasViscosityTableCKey, value); }
        }

        /// <summary>
        /// Four columns. The fluid type column is an integer array sent with boc_set_ia and read
        /// with boc_get_ia. The other three are real arrays.
        /// </summary>
        public IEnumerable<ViscosityTableCalibrationPoint> ViscosityTable {
            get { return GetViscosityTableCalibrationPoints(ViscosityTablePKey, ViscosityTableTKey, ViscosityTableVKey, ViscosityTableFKey); }
            set { SetViscosityTableCalibrationPoints(ViscosityTablePKey, ViscosityTableTKey, ViscosityTableVKey, ViscosityTableFKey, value); }
        }

        /// <summary>
        /// The formation volume factor column key here has the same string as
        /// CalibrationPointDensityTableCKey. Writing either table's factor column therefore changes
        /// what the other table reads.
        /// </summary>
        public IEnumerable<CalibrationDensityWithSolutionGas> BubblePointsSolutionGasDensityTable {
            get { return GetCalibrationDensityWithSolutionGasTable(BubblePointsSolutionGasDensityTablePKey, BubblePointsSolutionGasDensityTableTKey, BubblePointsSolutionGasDensityTableDKey, BubblePointsSolutionGasDensityTableFKey, BubblePointsSolutionGasDensityTableGKey); }
            set { SetCalibrationDensityWithSolutionGasTable(BubblePointsSolutionGasDensityTablePKey, BubblePointsSolutionGasDensityTableTKey, BubblePointsSolutionGasDensityTableDKey, BubblePointsSolutionGasDensityTableFKey, BubblePointsSolutionGasDensityTableGKey, value); }
        }

        /// <summary>
        /// Two columns, watercut and viscosity. The row count comes from the watercut key's length.
        /// </summary>
        public override IEnumerable<EmulsionViscosity> EmulsionViscosityTable { get { return GetEmulsionViscosityTable(EmulsionViscosityTableWKey, EmulsionViscosityTableVKey); } set { SetEmulsionViscosityTable(EmulsionViscosityTableWKey, EmulsionViscosityTableVKey, value); } }

        /// <summary>
        /// Integer key, read with boc_get_i4 and written with boc_set_i4, with the same
        /// queue-or-write rule as the other setters.
        /// </summary>
        public int FitPolynomialOrderForViscosityTable { get { return GetIntValue(FitPolynomialOrderForViscosityTableKey); } set { SetIntValue(FitPolynomialOrderForViscosityTableKey, value); } }

        /// <summary>
        /// These three enums are stored as their integer values. The correlation enums below are
        /// stored as description strings instead, so the two groups must not be switched between
        /// helper pairs.
        /// </summary>
        public override EmulsionOptions EmulsionOption { get { return GetEnumValueFromInt<EmulsionOptions>(EmulsionOptionKey); } set { SetEnumValueFromInt(EmulsionOptionKey, value); } }
        public SurfaceTensionMethods SurfactTensionMethod { get { return GetEnumValueFromInt<SurfaceTensionMethods>(SurfactTensionMethodKey); } set { SetEnumValueFromInt(SurfactTensionMethodKey, value); } }
        public BlackOilModels BlackOilModel { get { return GetEnumValueFromInt<BlackOilModels>(BlackOilModelKey); } set { SetEnumValueFromInt(BlackOilModelKey, value); } }

        /// <summary>
        /// String-stored enums. The setter sends EnumHelper.GetDescription(value), and the getter
        /// maps the returned text back with EnumHelper.FromStringDescription.
        /// </summary>
        public OilSolutionGasCorrelations OilSolutionGasCorrelation { get { return GetEnumValueFromString<OilSolutionGasCorrelations>(OilSolutionGasCorrelationKey); } set { SetEnumValueFromString(OilSolutionGasCorrelationKey, value); } }
        public WaterSolutionGasCorrelations WaterSolutionGasCorrelation { get { return GetEnumValueFromString<WaterSolutionGasCorrelations>(WaterSolutionGasCorrelationKey); } set { SetEnumValueFromString(WaterSolutionGasCorrelationKey, value); } }
        public DeadOilViscosityCorrelations DeadOilViscosityCorrelation { get { return GetEnumValueFromString<DeadOilViscosityCorrelations>(DeadOilViscosityCorrelationKey); } set { SetEnumValueFromString(DeadOilViscosityCorrelationKey, value); } }
        public LiveOilViscosityCorrelations LiveOilViscosityCorrelation { get { return GetEnumValueFromString<LiveOilViscosityCorrelations>(LiveOilViscosityCorrelationKey); } set { SetEnumValueFromString(LiveOilViscosityCorrelationKey, value); } }
        public UnderSaturatedOilViscosityCorrelations UnderSaturatedOilViscosityCorrelation { get { return GetEnumValueFromString<UnderSaturatedOilViscosityCorrelations>(UnderSaturatedOilViscosityCorrelationKey); } set { SetEnumValueFromString(UnderSaturatedOilViscosityCorrelationKey, value); } }
        public GasCompressibilityCorrelations GasCompressibilityCorrelation { get { return GetEnumValueFromString<GasCompressibilityCorrelations>(GasCompressibilityCorrelationKey); } set { SetEnumValueFromString(GasCompressibilityCorrelationKey, value); } }
        public UnderSaturatedOilCompressibilityCorrelations UnderSaturatedOilCompressibilityCorrelation { get { return GetEnumValueFromString<UnderSaturatedOilCompressibilityCorrelations>(UnderSaturatedOilCompressibilityCorrelationKey); } set { SetEnumValueFromString(UnderSaturatedOilCompressibilityCorrelationKey, value); } }
        public OilFormationVolumeFactorCorrelations OilFormationVolumeFactorCorrelation { get { return GetEnumValueFromString<OilFormationVolumeFactorCorrelations>(OilFormationVolumeFactorCorrelationKey); } set { SetEnumValueFromString(OilFormationVolumeFactorCorrelationKey, value); } }
        /// <summary>
        /// Read-only like DensityType. It has no setter, so it can only be changed through other
        /// inputs or the blob.
        /// </summary>
        public BubblePointInputTypes BubblePointInputType { get { return GetEnumValueFromString<BubblePointInputTypes>(BubblePointInputTypeKey); } }
        /// <summary>
        /// Booleans go through boc_get_l4 and boc_set_l4, with the same load-before-read and
        /// queue-or-write rules as the numeric properties.
        /// </summary>
        public bool EnableConing { get { return GetBoolValue(EnableConingKey); } set { SetBoolValue(EnableConingKey, value); } }
        public bool EnableMultiPointTuning { get { return GetBoolValue(EnableMultiPointTuningKey); } set { SetBoolValue(EnableMultiPointTuningKey, value); } }
        public bool StockTankCondtionRequired { get { return GetBoolValue(StockTankCondtionRequiredKey); } set { SetBoolValue(StockTankCondtionRequiredKey, value); } }
        public bool CalibrationRequired { get { return GetBoolValue(CalibrationRequiredKey); } set { SetBoolValue(CalibrationRequiredKey, value); } }
        public bool LiquidViscosityInputRequireValidation { get { return GetBoolValue(LiquidViscosityInputRequireValidationKey); } set { SetBoolValue(LiquidViscosityInputRequireValidationKey, value); } }
        public bool EnableLogging { get { return GetBoolValue(EnableLoggingKey); } set { SetBoolValue(EnableLoggingKey, value); } }
        public bool EnableThreePointViscosityTuning { get { return GetBoolValue(EnableThreePointViscosityTuningKey); } set { SetBoolValue(EnableThreePointViscosityTuningKey, value); } }
        public bool EnableMultiPointCalibMode { get { return GetBoolValue(EnableMultiPointCalibModeKey); } set { SetBoolValue(EnableMultiPointCalibModeKey, value); } }

        /// <summary>
        /// Whole-fluid text form. Reading needs a loaded fluid. Writing creates a new library fluid
        /// and switches this object to its handle.
        /// </summary>
        public string Blob
        {
            get
            {
                // Reloads the fluid first unless an exclusive session is active. It throws if a
                // cached update session is open, so the blob cannot be read while writes are
                // queued.
                LoadFluidWithSessionCheck();
                // Preallocated buffer of one million characters for boc_cblob_get to write into.
                // The returned character count is not used; the builder's whole content is
                // returned.
                var sb = new StringBuilder(1000000);
                int nchars;
                int rcode = 0;
                _blackOil.boc_cblob_get(HandleValue, sb, out nchars, ref rcode);
                ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_cblob_get");
                return sb.ToString();
            }
            set
            {
                // Unlike the property setters, this setter never checks _cachedSession. It always
                // runs at once, even during a cached update session.
                GetOrCreateSession();
                int rcode = 0;
                int handle;
                _blackOil.boc_cblob_put(out handle, value, ref rcode);
                // On a non-zero code the temporary session is disposed before the exception is
                // thrown, and HandleValue keeps its previous value.
                ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_cblob_put");
                // The fluid now refers to the handle returned by boc_cblob_put. Later loads and
                // reads go to the new fluid.
                HandleValue = handle;
                ContinueOrCloseSession();
            }
        }

        /// <summary>
        /// Write-only. It follows the same steps as the Blob setter but sends the text to
        /// boc_gfa_put, and it also adopts the returned handle.
        /// </summary>
        public string Gfa
        {
            set
            {
                GetOrCreateSession();
                int rcode = 0;
                int handle;
                _blackOil.boc_gfa_put(out handle, value, ref rcode);
                ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_gfa_put");
                HandleValue = handle;
                ContinueOrCloseSession();
            }
        }

        /// <summary>
        /// Returns an exclusive session bound to this fluid and the shared interface. It is
        /// returned as IDisposable, so a using block marks where the session ends.
        /// </summary>
        public IDisposable NewUpdateSession()
        {
            return new PsBlackOilFluidExclusiveSession(_blackOil, this);
        }

        /// <summary>
        /// After this call every setter queues a closure through CacheUpdate instead of writing,
        /// and every getter throws, until ClearCachedSession resets the field. A second call
        /// replaces the stored reference with the new session.
        /// </summary>
        public IDisposable NewCachedUpdateSession()
        {
            _cachedSession = new PsBlackOilFluidCachedSession(this);
            return _cachedSession;
        }
        #endregion

        /// <summary>
        /// Resetting the field restores immediate writes and allows getters again. Queued closures
        /// are held by the session object, not by this class.
        /// </summary>
        internal void ClearCachedSession()
        {
            _cachedSession = null;
        }

        /// <summary>
        /// Atomically moves the static counter from 0 to 1 and returns true only if it was 0. For
        /// example, if another instance already holds the counter at 1, the result is false. The
        /// instance flag is set to true whatever the outcome.
        /// </summary>
        internal bool LockFluid()
        {
            var result = Interlocked.CompareExchange(ref _sessionCount, 1, 0);
            _isInExclusiveSession = true;
            return result == 0;
        }

        /// <summary>
        /// Atomically moves the counter from 1 back to 0 and returns true only if it was 1. The
        /// instance flag is cleared whatever the outcome.
        /// </summary>
        internal bool UnLockFluid()
        {
            var result = Interlocked.CompareExchange(ref _sessionCount, 0, 1);
            _isInExclusiveSession = false;
            return result == 1;
        }

        /// <summary>
        /// Plain, non-atomic reset of the static counter. Because the field is static, it affects
        /// every instance at once.
        /// </summary>
        internal static void ClearSessionCount()
        {
            _sessionCount = 0;
        }

        /// <summary>
        /// Static, so a single counter is shared by all instances of this class. Through LockFluid
        /// and UnLockFluid it only moves between 0 and 1, so at most one lock is held across
        /// instances at a time.
        /// </summary>
        private static int _sessionCount;
        /// <summary>
        /// Per-instance flag. While it is true, reads skip boc_load and the cached-session check,
        /// and writes open no temporary session.
        /// </summary>
        private bool _isInExclusiveSession;

        /// <summary>
        /// Library key strings, one per property or column. Changing a string changes which library
        /// field the property reads and writes, so each must stay as the library expects.
        /// </summary>
        private const string GasLiquidRatioKey = "GLR";
        private const string GasOilRatioKey = "GOR";
        private const string OilGasRatioKey = "OGR";
        private const string LiquidGasRatioKey = "LGR";
        private const string WaterGasRatioKey = "WGR";
        private const string GasWaterRatioKey = "GWR";
        private const string GasRatioInputValueKey = "GLRATI";
        private const string GasRatioInputTypeKey = "GTYPE";
        private const string WaterRatioInputValueKey = "WRATI";
        private const string WaterRatioInputTypeKey = "WTYPE";
        private const string WatercutKey = "WCUT";
        private const string OilDensityKey = "DOD";
        private const string OilAPIKey = "API";
        private const string WaterSalinityKey = "WSAL";
        private const string WaterSpecificGravityKey = "WSG";
        private const string GasSpecificGravityKey = "GSG";
        private const string ConedGasSpecificGravityKey = "CGSG";
        private const string AssociatedGasSpecificGravityKey = "AGSG";
        private const string ViscosityCalibrationPointT1Key = "T1";
        private const string ViscosityCalibrationPointV1Key = "V1";
        private const string ViscosityCalibrationPointT2Key = "T2";
        private const string ViscosityCalibrationPointV2Key = "V2";
        private const string MolarFractionH2SKey = "YH2S";
        private const string MolarFractionCO2Key = "YCO2";
        private const string MolarFractionN2Key = "YN2";
        private const string MolarFractionH2Key = "YH2";
        private const string MolarFractionCOKey = "YCO";
        private const string CondensateFactorKey = "CFACTR";
        private const string StockTankCondensateFactorKey = "CFACTR_S";
        private const string NonEquilibriumConditionsLimitKey = "NECLIMIT";
        private const string NonEquilibriumConditionsRatioKey = "NECRATIO";
        private const string EmulsionWatercutBoundaryKey = "BOUNDARY";
        private const string KouzelCoefficientAKey = "KOUZELA";
        private const string KouzelCoefficientBKey = "KOUZELB";
        private const string RichardsonCoefficientForOilInWaterKey = "RICH_KOIW";
        private const string RichardsonCoefficientForWaterInOilKey = "RICH_KWIO";
        private const string VandCoefficientAKey = "VAND1";
        private const string VandCoefficientBKey = "VAND2";
        private const string ReferenceSeparatorPressureKey = "SEPPRES";
        private const string ReferenceSeparatorTemperatureKey = "SEPTEMP";
        private const string HeatOfVaporizationKey = "HVAP";
        private const string JouleThompsonCoefficientGasKey = "JTGAS";
        private const string JouleThompsonCoefficientOilKey = "JTOIL";
        private const string JouleThompsonCoefficientWaterKey = "JTWATER";
        private const string GasHeatCapacityKey = "GCP";
        private const string OilHeatCapacityKey = "OCP";
        private const string WaterHeatCapacityKey = "WCP";
        private const string GasThermalConductivityKey = "KGAS";
        private const string OilThermalConductivityKey = "KOIL";
        private const string WaterThermalConductivityKey = "KWTR";

        /// <summary>
        /// Keys for multi-field points and tables. Single-point keys hold one real value each,
        /// while the table keys hold arrays that the table helpers read and write column by column.
        /// </summary>
        private const string BubblePointWithSolutionGasGKey = "RSBUB";
        private const string BubblePointWithSolutionGasTKey = "TBUB";
        private const string BubblePointWithSolutionGasPKey = "PBUB";
        private const string BubblePointWithSolutionGasDKey = "DBUB";
        /// <summary>
        /// Same string as CalibrationPointDensityCKey below, so the bubble-point factor and the
        /// calibration-point factor are one library field.
        /// </summary>
        private const string BubblePointWithSolutionGasFKey = "CFVFRN";
        private const string ReservoirDensityFVFKey = "FVFRESV";
        private const string ReservoirDensityDKey = "DRESV";
        private const string ReservoirDensityTKey = "TRESV";
        private const string ReservoirDensityPKey = "PRESV";
        private const string ReservoirDensityTableFVFKey = "AFVFRESV";
        private const string ReservoirDensityTableDKey = "ADRESV";
        private const string ReservoirDensityTableTKey = "ATRESV";
        private const string ReservoirDensityTablePKey = "APRESV";
        private const string CalibrationPointDensityDKey = "DFVFRN";
        private const string CalibrationPointDensityCKey = "CFVFRN";
        private const string CalibrationPointDensityTKey = "TFVFRN";
        private const string CalibrationPointDensityPKey = "PFVFRN";
        private const string CalibrationPointDensityTableDKey = "ADFVFRN";
        private const string CalibrationPointDensityTableCKey = "ACFVFRN";
        private const string CalibrationPointDensityTableTKey = "ATFVFRN";
        private const string CalibrationPointDensityTablePKey = "APFVFRN";
        private const string LiveOilViscosityCKey = "CLOVIS";
        private const string LiveOilViscosityTKey = "TLOVIS";
        private const string LiveOilViscosityPKey = "PLOVIS";
        private const string LiveOilViscosityTableCKey = "ACLOVIS";
        private const string LiveOilViscosityTableTKey = "ATLOVIS";
        private const string LiveOilViscosityTablePKey = "APLOVIS";
        private const string UnderSaturatedOilViscosityCKey = "CUOVIS";
        private const string UnderSaturatedOilViscosityTKey = "TUOVIS";
        private const string UnderSaturatedOilViscosityPKey = "PUOVIS";
        private const string UnderSaturatedOilViscosityTableCKey = "ACUOVIS";
        private const string UnderSaturatedOilViscosityTableTKey = "ATUOVIS";
        private const string UnderSaturatedOilViscosityTablePKey = "APUOVIS";
        private const string GasZFactorCKey = "CGASZ";
        private const string GasZFactorTKey = "TGASZ";
        private const string GasZFactorPKey = "PGASZ";
        private const string GasZFactorTableCKey = "ACGASZ";
        private const string GasZFactorTableTKey = "ATGASZ";
        private const string GasZFactorTablePKey = "APGASZ";
        private const string GasViscosityCKey = "CGVIS";
        private const string GasViscosityTKey = "TGVIS";
        private const string GasViscosityPKey = "PGVIS";
        private const string GasViscosityTableCKey = "ACGVIS";
        private const string GasViscosityTableTKey = "ATGVIS";
        private const string GasViscosityTablePKey = "APGVIS";
        /// <summary>
        /// Viscosity table columns. The F key holds integer fluid types and is accessed with the ia
        /// calls, not the v8 calls.
        /// </summary>
        private const string ViscosityTableTKey = "TA";
        private const string ViscosityTableVKey = "VA";
        private const string ViscosityTablePKey = "PA";
        private const string ViscosityTableFKey = "FA";
        private const string BubblePointsSolutionGasDensityTablePKey = "APSAT";
        private const string BubblePointsSolutionGasDensityTableTKey = "ATSAT";
        private const string BubblePointsSolutionGasDensityTableGKey = "AGSAT";
        private const string BubblePointsSolutionGasDensityTableDKey = "ADSAT";
        /// <summary>
        /// Same string as CalibrationPointDensityTableCKey, so this column is shared between two
        /// table properties.
        /// </summary>
        private const string BubblePointsSolutionGasDensityTableFKey = "ACFVFRN";

        /// <summary>
        /// Emulsion table columns. EmulsionOption below is an integer-stored enum on its own key.
        /// </summary>
        private const string EmulsionViscosityTableWKey = "EWA";
        private const string EmulsionViscosityTableVKey = "EVA";
        private const string EmulsionOptionKey = "EMULSION";

        private const string SurfactTensionMethodKey = "STMETHOD";
        private const string FitPolynomialOrderForViscosityTableKey = "ORDER";

        private const string BlackOilModelKey = "BOMODEL";
        private const string EnableConingKey = "CONING";
        /// <summary>
        /// Boolean flag keys, read and written through the l4 calls.
        /// </summary>
        private const string EnableMultiPointTuningKey = "TCALIB";
        private const string StockTankCondtionRequiredKey = "STFRQD";
        private const string CalibrationRequiredKey = "CLBRQD";
        private const string LiquidViscosityInputRequireValidationKey = "LVVRQD";
        private const string EnableLoggingKey = "LOGGING";
        private const string EnableThreePointViscosityTuningKey = "TPVT";

        private const string OilSolutionGasCorrelationKey = "RSCORR ";
        private const string WaterSolutionGasCorrelationKey = "WRSCORR";
        private const string DeadOilViscosityCorrelationKey = "DOVCORR";
        private const string LiveOilViscosityCorrelationKey = "LOVCORR";
        private const string UnderSaturatedOilViscosityCorrelationKey = "UOVCORR";
        private const string GasCompressibilityCorrelationKey = "GASZCORR";
        private const string UnderSaturatedOilCompressibilityCorrelationKey = "UOZCORR";
        private const string OilFormationVolumeFactorCorrelationKey = "OFVFCORR";
        private const string BubblePointInputTypeKey = "DBUBTYPE";
        private const string DensityTypeKey = "ODTYPE";
        private const string EnableMultiPointCalibModeKey = "MPCALIB";

        /// <summary>
        /// Key for the dead-oil viscosity factor, a plain real value like those above.
        /// </summary>
        private const string DeadOilViscosityFactorKey = "MPDOVISF";

        /// <summary>
        /// Holds the session opened by GetOrCreateSession for a single write. It is null whenever
        /// no write is in progress or the fluid is already in an exclusive session.
        /// </summary>
        private PsBlackOilFluidExclusiveSession _temporaryExclusiveSession;
        /// <summary>
        /// Non-null between NewCachedUpdateSession and ClearCachedSession. Setters check it to
        /// decide whether to queue, and LoadFluidWithSessionCheck rejects reads while it is set.
        /// </summary>
        private PsBlackOilFluidCachedSession _cachedSession;

        /// <summary>
        /// Disposes the temporary session before throwing, so a failed write does not leave a
        /// session open. A zero code does nothing, and the caller then closes the session normally.
        /// </summary>
        private void ThrowAndCloseSessionIfNonZero(int rcode, string msg)
        {
            if (rcode != 0)
                CloseTemporarySessionOnFailure();
            ExceptionHelper.ThrowIfNonZero(rcode, msg);
        }

        /// <summary>
        /// Inside an exclusive session no extra session is opened. Otherwise a new one is created
        /// and stored, replacing any earlier reference in the field.
        /// </summary>
        private void GetOrCreateSession()
        {
            if (IsInExclusiveSession) return;
            _temporaryExclusiveSession = new PsBlackOilFluidExclusiveSession(_blackOil, this);
        }

        /// <summary>
        /// Does nothing when no temporary session exists, which is always the case inside an
        /// exclusive session. IsSaveRequired is false only for the duration of this Dispose call.
        /// </summary>
        private void CloseTemporarySessionOnFailure()
        {
            if (_temporaryExclusiveSession == null) return;
            IsSaveRequired = false;
            _temporaryExclusiveSession.Dispose();
            _temporaryExclusiveSession = null;
            IsSaveRequired = true;
        }

        /// <summary>
        /// Normal end of a write. It disposes and forgets the temporary session, or does nothing if
        /// the write ran inside an exclusive session.
        /// </summary>
        private void ContinueOrCloseSession()
        {
            if (_temporaryExclusiveSession == null) return;
            _temporaryExclusiveSession.Dispose();
            _temporaryExclusiveSession = null;
        }

        /// <summary>
        /// Every getter calls this, and the composite getters call it again through each
        /// GetRealValue. Outside an exclusive session, reading one CalibrationDataPoint therefore
        /// runs boc_load four times: once directly and once per field.
        /// </summary>
        private void LoadFluidWithSessionCheck()
        {
            if (IsInExclusiveSession) return;
            // Reads are refused while writes are queued, because the library does not yet hold the
            // queued values.
            ExceptionHelper.ThrowIfFalse(_cachedSession == null, "No GET is allowed for black oil properties during a cached update session.");
            int rcode = 0;
            _blackOil.boc_load(HandleValue, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode in bloc_load");
        }

        private bool IsInExclusiveSession
        {
            get { return _isInExclusiveSession; }
        }

        /// <summary>
        /// During a cached session the closure captures the arguments now and runs
        /// DoSetCalibrationDataPoint when the cached session invokes it. Without a cached session
        /// the write happens immediately.
        /// </summary>
        private void SetCalibrationDataPoint(string pkey, string tkey, string ckey, CalibrationDataPoint value)
        {
            if (_cachedSession != null)
            {
                _cachedSession.CacheUpdate(() => DoSetCalibrationDataPoint(pkey, tkey, ckey, value));
                return;
            }
            DoSetCalibrationDataPoint(pkey, tkey, ckey, value);
        }

        private void DoSetCalibrationDataPoint(string pkey, string tkey, string ckey, CalibrationDataPoint value)
        {
            GetOrCreateSession();
            // Passing false skips the per-value session handling, because the session opened above
            // covers all three writes. A failure here throws directly instead of going through
            // ThrowAndCloseSessionIfNonZero, and the catch closes any temporary session.
            try
            {
                // Values written before a failing one are not reverted here. If the temperature
                // write fails, the pressure value stays in the library.
                DoSetRealValue(pkey, value.Pressure, false);
                DoSetRealValue(tkey, value.Temperature, false);
                DoSetRealValue(ckey, value.Value, false);
            }
            catch
            {
                CloseTemporarySessionOnFailure();
                throw;
            }
            // Reached only when all three writes succeed. The temporary session is then closed
            // once for the whole point.
            ContinueOrCloseSession();
        }

        /// <summary>
        /// Builds a new point from three separate boc_get_r8 reads. Nothing ties the three values
        /// together beyond being read in sequence.
        /// </summary>
        private CalibrationDataPoint GetCalibrationDataPoint(string pkey, string tkey, string ckey)
        {
            LoadFluidWithSessionCheck();
            return new CalibrationDataPoint
            {
                Pressure = GetRealValue(pkey),
                Temperature = GetRealValue(tkey),
                Value = GetRealValue(ckey)
            };
        }

        /// <summary>
        /// Same queue-or-write rule as SetCalibrationDataPoint, on four keys.
        /// </summary>
        private void SetCalibrationDensity(string pkey, string tkey, string dkey, string fvfkey, CalibrationDensity value)
        {
            if (_cachedSession != null)
            {
                _cachedSession.CacheUpdate(() => DoSetCalibrationDensity(pkey, tkey, dkey, fvfkey, value));
                return;
            }
            DoSetCalibrationDensity(pkey, tkey, dkey, fvfkey, value);
        }

        private void DoSetCalibrationDensity(string pkey, string tkey, string dkey, string fvfkey, CalibrationDensity value)
        {
            GetOrCreateSession();
            try
            {
                // SetRealValue with false skips the cached-session check and calls DoSetRealValue
                // without session handling, so inside the try it behaves like DoSetRealValue.
                SetRealValue(pkey, value.Pressure, false);
                SetRealValue(tkey, value.Temperature, false);

                // Only one of the two values is written. For example, with the flag true and a
                // value of density 800 and factor 1.2, only the factor key receives 1.2, and the
                // density key keeps whatever it held.
                if (IsUsingFormationVolumeFactor)
                    DoSetRealValue(fvfkey, value.FormationVolumeFactor, false);
                else
                    DoSetRealValue(dkey, value.Density, false);
            }
            catch
            {
                CloseTemporarySessionOnFailure();
                throw;
            }
            ContinueOrCloseSession();
        }

        /// <summary>
        /// Reads both density and factor regardless of IsUsingFormationVolumeFactor, so one of them
        /// may be a value set earlier or by other inputs.
        /// </summary>
        private CalibrationDensity GetCalibrationDensity(string pkey, string tkey, string dkey, string fvfkey)
        {
            LoadFluidWithSessionCheck();
            return new CalibrationDensity
            {
                Pressure = GetRealValue(pkey),
                Temperature = GetRealValue(tkey),
                Density = GetRealValue(dkey),
                FormationVolumeFactor = GetRealValue(fvfkey)
            };
        }

        /// <summary>
        /// The cached path calls ToList at queue time, so later changes to the caller's sequence do
        /// not affect the queued write. A null sequence makes ToList throw here, while the
        /// immediate path accepts null.
        /// </summary>
        private void SetCalibrationDataPoints(string pkey, string tkey, string ckey, IEnumerable<CalibrationDataPoint> values)
        {
            if (_cachedSession != null)
            {
                var localValues = values.ToList();
                _cachedSession.CacheUpdate(() => DoSetCalibrationDataPoints(pkey, tkey, ckey, localValues));
                return;
            }
            DoSetCalibrationDataPoints(pkey, tkey, ckey, values);
        }

        /// <summary>
        /// Splits the points into three lists in input order. For example, (100, 50, 1.1) and (200,
        /// 60, 1.3) become pressures [100, 200], temperatures [50, 60] and values [1.1, 1.3]. A
        /// null input sends three zero-length arrays.
        /// </summary>
        private void DoSetCalibrationDataPoints(string pkey, string tkey, string ckey, IEnumerable<CalibrationDataPoint> values)
        {
            GetOrCreateSession();
            var pressureList = new List<double>();
            var temperatureList = new List<double>();
            var valueList = new List<double>();
            if (values != null)
            {
                foreach (var value in values)
                {
                    pressureList.Add(value.Pressure);
                    temperatureList.Add(value.Temperature);
                    valueList.Add(value.Value);
                }
            }

            int rcode = 0;
            int tableSize;
            // The tableSize output is not used. Each column is checked before the next is sent, so
            // a failure on a later column leaves the earlier columns already written.
            _blackOil.boc_set_v8(pkey, pressureList.ToArray(), out tableSize, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8: " + pkey);
            _blackOil.boc_set_v8(tkey, temperatureList.ToArray(), out tableSize, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8: " + tkey);
            _blackOil.boc_set_v8(ckey, valueList.ToArray(), out tableSize, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8: " + ckey);
            ContinueOrCloseSession();
        }

        /// <summary>
        /// An iterator method, so nothing runs when the property is read. The load, the length
        /// query and the reads happen when enumeration starts and are repeated on every new
        /// enumeration. Any exceptions, such as the cached-session check, therefore surface at
        /// enumeration.
        /// </summary>
        private IEnumerable<CalibrationDataPoint> GetCalibrationDataPoints(string pkey, string tkey, string ckey)
        {
            LoadFluidWithSessionCheck();
            const double araypadInitiValue = -1e+31;

            int rcode = 0;
            int tableSize;
            // Only the pressure key's length is asked for. All three arrays are sized to it, and
            // the lengths returned by the later reads are ignored.
            _blackOil.boc_get_v8_length(pkey, out tableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_i4");

            // Prefills every slot with a fixed value, so any slot the library does not overwrite
            // keeps that value.
            var pressure = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            var temperature = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            var calibVal = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            int returnedTableSize;
            _blackOil.boc_get_v8(pkey, pressure, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + pkey);
            _blackOil.boc_get_v8(tkey, temperature, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + tkey);
            _blackOil.boc_get_v8(ckey, calibVal, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + ckey);
            // Yields one point per index up to the pressure length. For example, a length of 2
            // gives two points built from index 0 and index 1 of each array.
            for (var i = 0; i < tableSize; ++i)
            {
                yield return new CalibrationDataPoint
                {
                    Pressure = pressure[i],
                    Temperature = temperature[i],
                    Value = calibVal[i]
                };
            }
        }

        /// <summary>
        /// Same queue-or-write split as the other table setters. ToList snapshots the rows at queue
        /// time.
        /// </summary>
        private void SetViscosityTableCalibrationPoints(string pkey, string tkey, string vkey, string fkey, IEnumerable<ViscosityTableCalibrationPoint> values)
        {
            if (_cachedSession != null)
            {
                var localValues = values.ToList();
                _cachedSession.CacheUpdate(() => DoSetViscosityTableCalibrationPoints(pkey, tkey, vkey, fkey, localValues));
                return;
            }
            DoSetViscosityTableCalibrationPoints(pkey, tkey, vkey, fkey, values);
        }

        /// <summary>
        /// Converts each fluid type enum to int for the integer column. A null input sends four
        /// zero-length arrays.
        /// </summary>
        private void DoSetViscosityTableCalibrationPoints(string pkey, string tkey, string vkey, string fkey, IEnumerable<ViscosityTableCalibrationPoint> values)
        {
            GetOrCreateSession();
            var pressureList = new List<double>();
            var temperatureList = new List<double>();
            var viscosityList = new List<double>();
            var fluidTypeList = new List<int>();
            if (values != null)
            {
                foreach (var value in values)
                {
                    pressureList.Add(value.Pressure);
                    temperatureList.Add(value.Temperature);
                    viscosityList.Add(value.Viscosity);
                    fluidTypeList.Add((int)value.FluidType);
                }
            }

            int rcode = 0;
            int tableSize;
            _blackOil.boc_set_v8(pkey, pressureList.ToArray(), out tableSize, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8 " + pkey);
            _blackOil.boc_set_v8(tkey, temperatureList.ToArray(), out tableSize, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8 " + tkey);
            _blackOil.boc_set_v8(vkey, viscosityList.ToArray(), out tableSize, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8 " + vkey);
            // The integer column uses boc_set_ia, and the three real columns use boc_set_v8.
            _blackOil.boc_set_ia(fkey, fluidTypeList.ToArray(), out tableSize, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_ia " + fkey);
            ContinueOrCloseSession();
        }

        /// <summary>
        /// Lazy like the other table getters. The integer column gets its own fixed fill value, and
        /// each entry is cast back to ViscosityTableFluidTypes without checking that it names a
        /// defined member.
        /// </summary>
        private IEnumerable<ViscosityTableCalibrationPoint> GetViscosityTableCalibrationPoints(string pkey, string tkey, string vkey, string fkey)
        {
            LoadFluidWithSessionCheck();
            const double araypadInitiValue = -1e+31;
            const int araypadInitiIntValue = -17777;

            int rcode = 0;
            int tableSize;
            _blackOil.boc_get_v8_length(pkey, out tableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_i4");

            var pressure = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            var temperature = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            var viscosity = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            var fluidType = Enumerable.Repeat(araypadInitiIntValue, tableSize).ToArray();
            int returnedTableSize;
            _blackOil.boc_get_v8(pkey, pressure, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + pkey);
            _blackOil.boc_get_v8(tkey, temperature, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + tkey);
            _blackOil.boc_get_v8(vkey, viscosity, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + vkey);
            _blackOil.boc_get_ia(fkey, fluidType, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_ia: " + fkey);
            for (var i = 0; i < tableSize; ++i)
            {
                yield return new ViscosityTableCalibrationPoint
                {
                    Pressure = pressure[i],
                    Temperature = temperature[i],
                    Viscosity = viscosity[i],
                    FluidType = (ViscosityTableFluidTypes)fluidType[i]
                };
            }
        }

        /// <summary>
        /// Lazy table read of four columns. Density and factor are both read and returned, whatever
        /// IsUsingFormationVolumeFactor says.
        /// </summary>
        private IEnumerable<CalibrationDensity> GetCalibrationDensities(string pkey, string tkey, string dkey, string fvfkey)
        {
            LoadFluidWithSessionCheck();
            const double araypadInitiValue = -1e+31;

            int rcode = 0;
            int tableSize;
            _blackOil.boc_get_v8_length(pkey, out tableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_i4");

            var pressure = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            var temperature = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            var density = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            var fvf = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            int returnedTableSize;
            _blackOil.boc_get_v8(pkey, pressure, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + pkey);
            _blackOil.boc_get_v8(tkey, temperature, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + tkey);
            _blackOil.boc_get_v8(dkey, density, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + dkey);
            _blackOil.boc_get_v8(fvfkey, fvf, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + fvfkey);
            for (var i = 0; i < tableSize; ++i)
            {
                yield return new CalibrationDensity
                {
                    Pressure = pressure[i],
                    Temperature = temperature[i],
                    Density = density[i],
                    FormationVolumeFactor = fvf[i]
                };
            }
        }

        /// <summary>
        /// Queues a snapshot of the rows when a cached session exists. Otherwise it writes
        /// immediately.
        /// </summary>
        private void SetCalibrationDensities(string pkey, string tkey, string dkey, string fvfkey, IEnumerable<CalibrationDensity> values)
        {
            if (_cachedSession != null)
            {
                var localValues = values.ToList();
                _cachedSession.CacheUpdate(() => DoSetCalibrationDensities(pkey, tkey, dkey, fvfkey, localValues));
                return;
            }
            DoSetCalibrationDensities(pkey, tkey, dkey, fvfkey, values);
        }

        /// <summary>
        /// Both density and factor lists are built, but only the one selected by
        /// IsUsingFormationVolumeFactor is sent. The other library column is left as it was.
        /// </summary>
        private void DoSetCalibrationDensities(string pkey, string tkey, string dkey, string fvfkey, IEnumerable<CalibrationDensity> values)
        {
            GetOrCreateSession();
            var pressureList = new List<double>();
            var temperatureList = new List<double>();
            var densityList = new List<double>();
            var fvfList = new List<double>();
            if (values != null)
            {
                foreach (var value in values)
                {
                    pressureList.Add(value.Pressure);
                    temperatureList.Add(value.Temperature);
                    densityList.Add(value.Density);
                    fvfList.Add(value.FormationVolumeFactor);
                }
            }

            int rcode = 0;
            int tableSize;
            _blackOil.boc_set_v8(pkey, pressureList.ToArray(), out tableSize, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8: " + pkey);
            _blackOil.boc_set_v8(tkey, temperatureList.ToArray(), out tableSize, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8: " + tkey);
            if (IsUsingFormationVolumeFactor)
            {
                _blackOil.boc_set_v8(fvfkey, fvfList.ToArray(), out tableSize, ref rcode);
                ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8: " + fvfkey);
            }
            else
            {
                _blackOil.boc_set_v8(dkey, densityList.ToArray(), out tableSize, ref rcode);
                ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8: " + dkey);
            }
            ContinueOrCloseSession();
        }

        /// <summary>
        /// Five independent reads, each of which reloads the fluid outside an exclusive session.
        /// </summary>
        private CalibrationDensityWithSolutionGas GetCalibrationDensityWithSolutionGas(string pkey, string tkey, string dkey, string fvfkey, string gkey)
        {
            LoadFluidWithSessionCheck();
            return new CalibrationDensityWithSolutionGas
            {
                Pressure = GetRealValue(pkey),
                Temperature = GetRealValue(tkey),
                Density = GetRealValue(dkey),
                FormationVolumeFactor = GetRealValue(fvfkey),
                SolutionGas = GetRealValue(gkey)
            };
        }

        /// <summary>
        /// Same queue-or-write rule, with the point object captured by the closure.
        /// </summary>
        private void SetCalibrationDensityWithSolutionGas(string pkey, string tkey, string dkey, string fvfkey, string gkey, CalibrationDensityWithSolutionGas value)
        {
            if (_cachedSession != null)
            {
                _cachedSession.CacheUpdate(() => DoSetCalibrationDensityWithSolutionGas(pkey, tkey, dkey, fvfkey, gkey, value));
                return;
            }
            DoSetCalibrationDensityWithSolutionGas(pkey, tkey, dkey, fvfkey, gkey, value);
        }

        private void DoSetCalibrationDensityWithSolutionGas(string pkey, string tkey, string dkey, string fvfkey, string gkey, CalibrationDensityWithSolutionGas value)
        {
            GetOrCreateSession();
            try
            {
                SetRealValue(pkey, value.Pressure, false);
                SetRealValue(tkey, value.Temperature, false);

                // A non-positive density or factor is treated as not supplied. For example, with
                // the flag off, density 0 and solution gas 150, only pressure, temperature and the
                // solution gas key are written.
                var dval = IsUsingFormationVolumeFactor ? value.FormationVolumeFactor : value.Density;
                if (dval > 0)
                    SetRealValue(IsUsingFormationVolumeFactor ? fvfkey : dkey, dval, false);
                // Solution gas follows the same rule: a value of zero or less leaves the stored
                // solution gas unchanged.
                if (value.SolutionGas > 0)
                    SetRealValue(gkey, value.SolutionGas, false);
            }
            catch
            {
                CloseTemporarySessionOnFailure();
                throw;
            }
            ContinueOrCloseSession();
        }

        /// <summary>
        /// Lazy read of five columns, all sized to the length of the pressure key.
        /// </summary>
        private IEnumerable<CalibrationDensityWithSolutionGas> GetCalibrationDensityWithSolutionGasTable(string pkey, string tkey, string dkey, string fvfkey, string gkey)
        {
            LoadFluidWithSessionCheck();
            const double araypadInitiValue = -1e+31;

            int rcode = 0;
            int tableSize;
            _blackOil.boc_get_v8_length(pkey, out tableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_i4");

            var pressure = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            var temperature = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            var density = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            var fvf = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            var solutionGas = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            int returnedTableSize;
            _blackOil.boc_get_v8(pkey, pressure, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + pkey);
            _blackOil.boc_get_v8(tkey, temperature, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + tkey);
            _blackOil.boc_get_v8(dkey, density, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + dkey);
            _blackOil.boc_get_v8(fvfkey, fvf, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + fvfkey);
            _blackOil.boc_get_v8(gkey, solutionGas, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + gkey);
            for (var i = 0; i < tableSize; ++i)
            {
                yield return new CalibrationDensityWithSolutionGas
                {
                    Pressure = pressure[i],
                    Temperature = temperature[i],
                    Density = density[i],
                    FormationVolumeFactor = fvf[i],
                    SolutionGas = solutionGas[i]
                };
            }
        }

        /// <summary>
        /// The cached path snapshots the rows with ToList before queuing.
        /// </summary>
        private void SetCalibrationDensityWithSolutionGasTable(string pkey, string tkey, string dkey, string fvfkey, string gkey, IEnumerable<CalibrationDensityWithSolutionGas> values)
        {
            if (_cachedSession != null)
            {
                var localValues = values.ToList();
                _cachedSession.CacheUpdate(() => DoSetCalibrationDensityWithSolutionGasTable(pkey, tkey, dkey, fvfkey, gkey, localValues));
                return;
            }
            DoSetCalibrationDensityWithSolutionGasTable(pkey, tkey, dkey, fvfkey, gkey, values);
        }

        /// <summary>
        /// Pressure and temperature columns are always sent, as zero-length arrays when the input
        /// is null.
        /// </summary>
        private void DoSetCalibrationDensityWithSolutionGasTable(string pkey, string tkey, string dkey, string fvfkey, string gkey, IEnumerable<CalibrationDensityWithSolutionGas> values)
        {
            GetOrCreateSession();
            var pressureList = new List<double>();
            var temperatureList = new List<double>();
            var densityList = new List<double>();
            var fvfList = new List<double>();
            var solutionGasList = new List<double>();
            if (values != null)
            {
                foreach (var value in values)
                {
                    pressureList.Add(value.Pressure);
                    temperatureList.Add(value.Temperature);
                    densityList.Add(value.Density);
                    fvfList.Add(value.FormationVolumeFactor);
                    solutionGasList.Add(value.SolutionGas);
                }
            }

            int rcode = 0;
            int tableSize;
            _blackOil.boc_set_v8(pkey, pressureList.ToArray(), out tableSize, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8: " + pkey);
            _blackOil.boc_set_v8(tkey, temperatureList.ToArray(), out tableSize, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8: " + tkey);

            // Picks the column matching IsUsingFormationVolumeFactor. It is sent whole only if at
            // least one entry is positive. For example, densities [0, 850] are sent including the
            // 0, while [0, 0] skips the column and leaves the stored one unchanged.
            var l = IsUsingFormationVolumeFactor ? fvfList : densityList;
            if (l.Any(x => x > 0))
            {
                var k = IsUsingFormationVolumeFactor ? fvfkey : dkey;
                _blackOil.boc_set_v8(k, l.ToArray(), out tableSize, ref rcode);
                ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8: " + k);
            }
            // The same any-positive rule decides whether the solution gas column is replaced.
            if (solutionGasList.Any(x => x > 0))
            {
                _blackOil.boc_set_v8(gkey, solutionGasList.ToArray(), out tableSize, ref rcode);
                ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8: " + gkey);
            }
            ContinueOrCloseSession();
        }

        /// <summary>
        /// Lazy read of two columns, sized by the watercut key's length.
        /// </summary>
        private IEnumerable<EmulsionViscosity> GetEmulsionViscosityTable(string wkey, string vkey)
        {
            LoadFluidWithSessionCheck();
            const double araypadInitiValue = -1e+31;

            int rcode = 0;
            int tableSize;
            _blackOil.boc_get_v8_length(wkey, out tableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_i4");

            var watercut = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            var viscosity = Enumerable.Repeat(araypadInitiValue, tableSize).ToArray();
            int returnedTableSize;
            _blackOil.boc_get_v8(wkey, watercut, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + wkey);
            _blackOil.boc_get_v8(vkey, viscosity, out returnedTableSize, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_v8: " + vkey);
            for (var i = 0; i < tableSize; ++i)
            {
                yield return new EmulsionViscosity
                {
                    Watercut = watercut[i],
                    Viscosity = viscosity[i]
                };
            }
        }

        /// <summary>
        /// The cached path snapshots the rows. The immediate path writes both columns at once.
        /// </summary>
        private void SetEmulsionViscosityTable(string wkey, string vkey, IEnumerable<EmulsionViscosity> values)
        {
            if (_cachedSession != null)
            {
                var localValues = values.ToList();
                _cachedSession.CacheUpdate(() => DoSetEmulsionViscosityTable(wkey, vkey, localValues));
                return;
            }
            DoSetEmulsionViscosityTable(wkey, vkey, values);
        }

        /// <summary>
        /// A null input sends two zero-length arrays.
        /// </summary>
        private void DoSetEmulsionViscosityTable(string wkey, string vkey, IEnumerable<EmulsionViscosity> values)
        {
            GetOrCreateSession();
            var watercutList = new List<double>();
            var viscosityList = new List<double>();
            if (values != null)
            {
                foreach (var value in values)
                {
                    watercutList.Add(value.Watercut);
                    viscosityList.Add(value.Viscosity);
                }
            }

            int rcode = 0;
            int tableSize;
            _blackOil.boc_set_v8(wkey, watercutList.ToArray(), out tableSize, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8: " + wkey);
            _blackOil.boc_set_v8(vkey, viscosityList.ToArray(), out tableSize, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_v8: " + vkey);
            ContinueOrCloseSession();
        }

        /// <summary>
        /// Reloads the fluid before each read outside an exclusive session, which is why the
        /// composite getters cause repeated loads.
        /// </summary>
        private double GetRealValue(string key)
        {
            LoadFluidWithSessionCheck();
            double val;
            int rcode = 0;
            _blackOil.boc_get_r8(key, out val, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_r8");
            return val;
        }

        /// <summary>
        /// With checkSession false, the cached-session check is skipped and the value is written
        /// immediately. The composite setters rely on this inside their own try blocks. The queued
        /// closure also passes false, so replaying it opens no temporary session of its own.
        /// </summary>
        private void SetRealValue(string key, double val, bool checkSession = true)
        {
            if (checkSession && _cachedSession != null)
            {
                _cachedSession.CacheUpdate(() => DoSetRealValue(key, val, false));
                return;
            }
            DoSetRealValue(key, val, checkSession);
        }

        /// <summary>
        /// With checkSession true, the write is wrapped in its own temporary session, which is
        /// closed on both success and failure. With false, it only throws on a non-zero code and
        /// leaves session cleanup to the caller's catch.
        /// </summary>
        private void DoSetRealValue(string key, double val, bool checkSession = true)
        {
            if (checkSession)
                GetOrCreateSession();

            int rcode = 0;
            _blackOil.boc_set_r8(key, val, ref rcode);

            if (checkSession)
            {
                ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_r8");
                ContinueOrCloseSession();
            }
            else
            {
                ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_set_r8");
            }
        }

        /// <summary>
        /// Same load-then-read sequence as GetRealValue, but through boc_get_i4.
        /// </summary>
        private int GetIntValue(string key)
        {
            LoadFluidWithSessionCheck();
            int val;
            int rcode = 0;
            _blackOil.boc_get_i4(key, out val, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_i4");
            return val;
        }

        /// <summary>
        /// Queues DoSetIntValue during a cached session. Otherwise it writes immediately.
        /// </summary>
        private void SetIntValue(string key, int ival)
        {
            if (_cachedSession != null)
            {
                _cachedSession.CacheUpdate(() => DoSetIntValue(key, ival));
                return;
            }
            DoSetIntValue(key, ival);
        }

        /// <summary>
        /// The single integer write gets its own temporary session outside exclusive mode.
        /// </summary>
        private void DoSetIntValue(string key, int ival)
        {
            GetOrCreateSession();
            int rcode = 0;
            _blackOil.boc_set_i4(key, ival, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_i4");
            ContinueOrCloseSession();
        }

        /// <summary>
        /// Queue-or-write rule for boolean keys.
        /// </summary>
        private void SetBoolValue(string key, bool bval)
        {
            if (_cachedSession != null)
            {
                _cachedSession.CacheUpdate(() => DoSetBoolValue(key, bval));
                return;
            }
            DoSetBoolValue(key, bval);
        }

        /// <summary>
        /// The single boolean write gets its own temporary session outside exclusive mode.
        /// </summary>
        private void DoSetBoolValue(string key, bool bval)
        {
            GetOrCreateSession();
            int rcode = 0;
            _blackOil.boc_set_l4(key, bval, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_l4");
            ContinueOrCloseSession();
        }

        /// <summary>
        /// Boolean read through boc_get_l4 after the usual load and cached-session check.
        /// </summary>
        private bool GetBoolValue(string key)
        {
            LoadFluidWithSessionCheck();
            int rcode = 0;
            bool bval;
            _blackOil.boc_get_l4(key, out bval, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_l4");
            return bval;
        }

        /// <summary>
        /// The write-back lambda is passed through unchanged, so a queued write attaches the same
        /// setter when it runs.
        /// </summary>
        private void SetViscosityCalibrationPoint(string tkey, string vkey, ViscosityCalibrationPoint value, Action<ViscosityCalibrationPoint> propertyChangedSetter)
        {
            if (_cachedSession != null)
            {
                _cachedSession.CacheUpdate(() => DoSetViscosityCalibrationPoint(tkey, vkey, value, propertyChangedSetter));
                return;
            }
            DoSetViscosityCalibrationPoint(tkey, vkey, value, propertyChangedSetter);
        }

        private void DoSetViscosityCalibrationPoint(string tkey, string vkey, ViscosityCalibrationPoint value, Action<ViscosityCalibrationPoint> propertyChangedSetter)
        {
            GetOrCreateSession();
            // Attaches the write-back lambda to the caller's object before the writes. It
            // therefore stays attached even if a write then throws.
            value.PropertyChangedSetter = propertyChangedSetter;
            try
            {
                DoSetRealValue(tkey, value.Temperature, false);
                DoSetRealValue(vkey, value.Viscosity, false);
            }
            catch
            {
                CloseTemporarySessionOnFailure();
                throw;
            }
            ContinueOrCloseSession();
        }

        /// <summary>
        /// Runs three loads outside an exclusive session: one here and one in each GetRealValue.
        /// The new object carries the write-back lambda for its property.
        /// </summary>
        private ViscosityCalibrationPoint GetViscosityCalibrationPoint(string tkey, string vkey, Action<ViscosityCalibrationPoint> propertyChangedSetter)
        {
            LoadFluidWithSessionCheck();
            return new ViscosityCalibrationPoint
            {
                Temperature = GetRealValue(tkey),
                Viscosity = GetRealValue(vkey),
                PropertyChangedSetter = propertyChangedSetter
            };
        }

        /// <summary>
        /// Enum.ToObject accepts any integer, so a value with no matching member still comes back
        /// as that enum type holding the raw number.
        /// </summary>
        private T GetEnumValueFromInt<T>(string key)
        {
            LoadFluidWithSessionCheck();
            int intValue;
            int rcode = 0;
            _blackOil.boc_get_i4(key, out intValue, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_i4 for " + typeof(T));
            return (T)Enum.ToObject(typeof(T), intValue);
        }

        /// <summary>
        /// Captures the enum value in the closure when a cached session exists.
        /// </summary>
        private void SetEnumValueFromInt<T>(string key, T value)
        {
            if (_cachedSession != null)
            {
                _cachedSession.CacheUpdate(() => DoSetEnumValueFromInt(key, value));
                return;
            }
            DoSetEnumValueFromInt(key, value);
        }

        private void DoSetEnumValueFromInt<T>(string key, T value)
        {
            GetOrCreateSession();
            int rcode = 0;
            // Convert.ToInt32 on the boxed enum gives its underlying numeric value, which is what
            // GetEnumValueFromInt converts back.
            _blackOil.boc_set_i4(key, Convert.ToInt32(value), ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode from boc_set_i4 for " + typeof(T));
            ContinueOrCloseSession();
        }

        /// <summary>
        /// The library writes the text into a default-capacity builder. The text is then mapped
        /// back to an enum member by EnumHelper.FromStringDescription.
        /// </summary>
        private T GetEnumValueFromString<T>(string key)
        {
            LoadFluidWithSessionCheck();
            var sb = new StringBuilder();
            int rcode = 0;
            int nchars;
            _blackOil.boc_get_c(key, sb, out nchars, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode from boc_get_c for " + typeof(T));
            return EnumHelper.FromStringDescription<T>(sb.ToString());
        }

        /// <summary>
        /// Same queue-or-write rule as the integer-stored enums, but for string-stored ones.
        /// </summary>
        private void SetEnumValueFromString<T>(string key, T value)
        {
            if (_cachedSession != null)
            {
                _cachedSession.CacheUpdate(() => DoSetEnumValueFromString(key, value));
                return;
            }
            DoSetEnumValueFromString(key, value);
        }

        private void DoSetEnumValueFromString<T>(string key, T value)
        {
            GetOrCreateSession();
            int rcode = 0;
            // The description string, not the member name, is what the library stores and what
            // GetEnumValueFromString expects to read back.
            var enumStringVal = EnumHelper.GetDescription(value);
            _blackOil.boc_set_c(key, enumStringVal, ref rcode);
            ThrowAndCloseSessionIfNonZero(rcode, "Non-zero rcode for boc_get_c for " + typeof(T));
            ContinueOrCloseSession();
        }
    }
}
