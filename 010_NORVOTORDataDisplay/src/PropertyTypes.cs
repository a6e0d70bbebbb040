/*
 * Holds a static registry of PropertyType values: two string-keyed dictionaries visible only
 * inside this assembly, and a long set of public static properties, one per named kind of value.
 * Every member is an auto-property with a private setter, so any caller can read it but only code
 * inside PropertyTypes can assign it. No member has an initializer, so each holds its type's
 * default value until class code stores something, and reading it earlier returns that default.
 * The dictionaries and the named properties are separate storage, and the code here does not link
 * an entry in one to a property in the other. Keeping them consistent is up to whatever fills
 * them.
 */
using System;
using System.Collections.Generic;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Display
{
    public static partial class PropertyTypes
    {
        /// <summary>
        /// String-keyed lookup of PropertyType values, readable anywhere in this assembly. The
        /// private setter only stops other classes from replacing the dictionary object. Because
        /// the getter hands out the Dictionary itself, any code in the assembly can still Add,
        /// Remove or overwrite entries. The indexer throws KeyNotFoundException for an absent key
        /// and ArgumentNullException for a null key, so callers that may pass unknown strings
        /// should use TryGetValue. Key matching follows whatever comparer the dictionary is built
        /// with.
        /// </summary>
        internal static Dictionary<string, PropertyType> AllTypes { get; private set; }
        /// <summary>
        /// A second string-keyed map to PropertyType, independent of AllTypes: a key here need not
        /// exist there, and the two may map one string to different values. Several keys may share
        /// one PropertyType, but each key maps to only one. Add with an existing key throws
        /// ArgumentException, while assigning through the indexer silently replaces the earlier
        /// value. Dictionary is a reference type, so this property is null until assigned, and
        /// using it before then throws NullReferenceException.
        /// </summary>
        internal static Dictionary<string, PropertyType> UnitsToTypeMap { get; private set; }

        /// <summary>
        /// Each property from here down is a public static auto-property with a private setter: any
        /// assembly can read it, and only PropertyTypes can change it. Class code may reassign any
        /// of them at any time. A caller that copied an earlier value into its own variable keeps
        /// that old value and does not see the new one. Each property has its own backing storage,
        /// so properties with similar names never share a value by themselves.
        /// </summary>
        public static PropertyType VapourFraction { get; private set; }
        public static PropertyType Temperature { get; private set; }
        public static PropertyType Pressure { get; private set; }
        public static PropertyType MolarFlow { get; private set; }
        public static PropertyType MassFlow { get; private set; }
        public static PropertyType LiqVolFlow { get; private set; }
        public static PropertyType HeatFlow { get; private set; }
        public static PropertyType Enthalpy { get; private set; }
        public static PropertyType Entropy { get; private set; }
        public static PropertyType MoleFraction { get; private set; }
        public static PropertyType MassFraction { get; private set; }
        public static PropertyType VolFraction { get; private set; }
        /// <summary>
        /// CompMoleFlow, CompMassFlow and CompVolFlow are three independent properties. Comparing a
        /// PropertyType against one of them matches only what that property currently holds, under
        /// whatever equality PropertyType defines.
        /// </summary>
        public static PropertyType CompMoleFlow { get; private set; }
        public static PropertyType CompMassFlow { get; private set; }
        public static PropertyType CompVolFlow { get; private set; }
        public static PropertyType HeatCapacity { get; private set; }
        public static PropertyType MolarDensity { get; private set; }
        public static PropertyType MoleWeight { get; private set; }
        public static PropertyType AvgLiqDensity { get; private set; }
        public static PropertyType PhaseMoleFrac { get; private set; }
        public static PropertyType PhaseMassFrac { get; private set; }
        public static PropertyType PhaseVolFrac { get; private set; }
        public static PropertyType ThermCond { get; private set; }
        public static PropertyType Viscosity { get; private set; }
        public static PropertyType KinViscosity { get; private set; }
        public static PropertyType SurfaceTen { get; private set; }
        public static PropertyType MassHeatCap { get; private set; }
        public static PropertyType MassDensity { get; private set; }
        public static PropertyType MolarVolume { get; private set; }
        public static PropertyType ZFactor { get; private set; }
        public static PropertyType StdLiqMoleDen { get; private set; }
        public static PropertyType StdLiqMassDen { get; private set; }
        public static PropertyType WatsonK { get; private set; }
        public static PropertyType MassEnthalpy { get; private set; }
        public static PropertyType MassEntropy { get; private set; }
        public static PropertyType KValue { get; private set; }
        public static PropertyType Cp_CV { get; private set; }
        public static PropertyType SgAir { get; private set; }
        public static PropertyType StdLiqVolFlow { get; private set; }
        public static PropertyType StdGasFlow { get; private set; }
        public static PropertyType ActGasFlow { get; private set; }
        public static PropertyType ActVolFlow { get; private set; }
        public static PropertyType Velocity { get; private set; }
        public static PropertyType MassVelocity { get; private set; }
        public static PropertyType Mass { get; private set; }
        public static PropertyType Work { get; private set; }
        public static PropertyType LiquidFraction { get; private set; }
        public static PropertyType LowerHeatValue { get; private set; }
        public static PropertyType MassLowerHeatValue { get; private set; }
        public static PropertyType HeatOfVap { get; private set; }
        public static PropertyType MassHeatOfVap { get; private set; }
        public static PropertyType MolarHoldUp { get; private set; }
        public static PropertyType MassHoldUp { get; private set; }
        public static PropertyType VolumeHoldUp { get; private set; }
        public static PropertyType PressureDrop { get; private set; }
        public static PropertyType Multiplier { get; private set; }
        public static PropertyType Increment { get; private set; }
        public static PropertyType Height { get; private set; }
        public static PropertyType Width { get; private set; }
        public static PropertyType Length { get; private set; }
        public static PropertyType Area { get; private set; }
        public static PropertyType Volume { get; private set; }
        public static PropertyType ExtraData { get; private set; }
        public static PropertyType UA { get; private set; }
        public static PropertyType DeltaTemp { get; private set; }
        public static PropertyType Lmtd { get; private set; }
        public static PropertyType Time { get; private set; }
        public static PropertyType HeatTranCoeff { get; private set; }
        public static PropertyType Speed { get; private set; }
        public static PropertyType Frequency { get; private set; }
        public static PropertyType NoLimitFrequency { get; private set; }
        public static PropertyType ValveCvMole { get; private set; }
        public static PropertyType ValveCvMass { get; private set; }
        public static PropertyType ValveCvVol { get; private set; }
        public static PropertyType ReactionRate { get; private set; }
        /// <summary>
        /// Index, Count, Minimum and Maximum are PropertyType values, not numbers. Inside this
        /// class, a bare Index, Count, Minimum or Maximum in an expression names these properties,
        /// so a local or parameter with the same name would hide them.
        /// </summary>
        public static PropertyType Index { get; private set; }
        public static PropertyType Count { get; private set; }
        public static PropertyType Minimum { get; private set; }
        public static PropertyType Maximum { get; private set; }
        /// <summary>
        /// Boolean, like Enum, Attribute, DateTime and Object further down, shares its name with a
        /// type that the using System directive brings in. When the bare name is used as an
        /// expression inside PropertyTypes, for example Boolean.Parse, C# finds this member first
        /// and binds to the property, not to System.Boolean. In type positions, such as a variable
        /// declaration, the name still resolves to the System type. The bool keyword is never
        /// affected.
        /// </summary>
        public static PropertyType Boolean { get; private set; }
        /// <summary>
        /// Inside this class, Enum.GetValues or a similar expression binds to this property, so the
        /// full name System.Enum is needed there. The enum keyword used to declare enumerations is
        /// unaffected.
        /// </summary>
        public static PropertyType Enum { get; private set; }
        /// <summary>
        /// Attribute in an expression inside this class names this property. In square-bracket
        /// attribute syntax and in type positions the name is looked up as a type, so those uses
        /// still reach System.Attribute.
        /// </summary>
        public static PropertyType Attribute { get; private set; }
        public static PropertyType Selection { get; private set; }
        public static PropertyType User { get; private set; }
        public static PropertyType PageNumber { get; private set; }
        public static PropertyType Percent { get; private set; }
        public static PropertyType Ignored { get; private set; }
        public static PropertyType Signal { get; private set; }
        public static PropertyType Fraction { get; private set; }
        public static PropertyType Ratio { get; private set; }
        public static PropertyType CakeLoad { get; private set; }
        public static PropertyType Perm { get; private set; }
        public static PropertyType CalcLevel { get; private set; }
        public static PropertyType Error { get; private set; }
        public static PropertyType Integral { get; private set; }
        public static PropertyType Derivative { get; private set; }
        public static PropertyType TabularIdx { get; private set; }
        public static PropertyType TabularData { get; private set; }
        public static PropertyType Acentricity { get; private set; }
        public static PropertyType DipoleMoment { get; private set; }
        public static PropertyType ViscTheta { get; private set; }
        public static PropertyType Cavett { get; private set; }
        public static PropertyType RadiusGyration { get; private set; }
        public static PropertyType SolubParam { get; private set; }
        public static PropertyType StabTestMethod { get; private set; }
        public static PropertyType CellValue { get; private set; }
        public static PropertyType SubViewMgr { get; private set; }
        public static PropertyType CachedViewable { get; private set; }
        public static PropertyType HeatFlux { get; private set; }
        public static PropertyType Fouling { get; private set; }
        public static PropertyType EnthCoeffCA { get; private set; }
        public static PropertyType EnthCoeffCB { get; private set; }
        public static PropertyType EnthCoeffCC { get; private set; }
        public static PropertyType EnthCoeffCD { get; private set; }
        public static PropertyType EnthCoeffCE { get; private set; }
        public static PropertyType EnthCoeffCF { get; private set; }
        public static PropertyType GibbsCoeffCA { get; private set; }
        public static PropertyType GibbsCoeffCB { get; private set; }
        public static PropertyType GibbsCoeffCC { get; private set; }
        public static PropertyType RhoVSquare { get; private set; }
        public static PropertyType AreaPerUnitVol { get; private set; }
        public static PropertyType PressPerLength { get; private set; }
        public static PropertyType VFlowPerLength { get; private set; }
        public static PropertyType VFlowPerArea { get; private set; }
        public static PropertyType SmallLength { get; private set; }
        public static PropertyType LargeEnth { get; private set; }
        public static PropertyType SmallVolFlow { get; private set; }
        public static PropertyType SG { get; private set; }
        public static PropertyType HFPerLength { get; private set; }
        /// <summary>
        /// BWRa and BWRb end in lower case, while BWRA0 and BWRB0 use upper case. Identifiers are
        /// case-sensitive, so each is a distinct property and every reference must match its exact
        /// casing.
        /// </summary>
        public static PropertyType BWRa { get; private set; }
        public static PropertyType BWRA0 { get; private set; }
        public static PropertyType BWRb { get; private set; }
        public static PropertyType BWRB0 { get; private set; }
        public static PropertyType BWRC { get; private set; }
        public static PropertyType BWRC0 { get; private set; }
        public static PropertyType BWRAlpha { get; private set; }
        public static PropertyType PowerPerFlow { get; private set; }
        public static PropertyType Power { get; private set; }
        public static PropertyType MolesPerMass { get; private set; }
        public static PropertyType PerVolume { get; private set; }
        public static PropertyType PerMassVol { get; private set; }
        public static PropertyType VolEnthFlow { get; private set; }
        public static PropertyType Compressibility { get; private set; }
        public static PropertyType GasOilRatio { get; private set; }
        public static PropertyType Oilvolume { get; private set; }
        public static PropertyType SpecificVolume { get; private set; }
        public static PropertyType Cost { get; private set; }
        public static PropertyType CostPerTime { get; private set; }
        public static PropertyType CostPerEnergy { get; private set; }
        public static PropertyType CostPerTimeSqd { get; private set; }
        public static PropertyType CostPerEnergyPerTime { get; private set; }
        public static PropertyType CvDyn { get; private set; }
        public static PropertyType KTurbDyn { get; private set; }
        public static PropertyType KLamDyn { get; private set; }
        public static PropertyType SurgeADyn { get; private set; }
        public static PropertyType SurgeBDyn { get; private set; }
        public static PropertyType QOpenRate { get; private set; }
        public static PropertyType RotatInertia { get; private set; }
        public static PropertyType FLossFactor { get; private set; }
        public static PropertyType SmallArea { get; private set; }
        public static PropertyType Absolute { get; private set; }
        public static PropertyType SteamRatio { get; private set; }
        public static PropertyType VolConc { get; private set; }
        /// <summary>
        /// ppmVol, ppmMass and ppmMoles begin with a lower-case segment, and the Delta forms
        /// further down keep it, as in DeltappmVol. References must match this spelling exactly,
        /// because C# does not fold case.
        /// </summary>
        public static PropertyType ppmVol { get; private set; }
        public static PropertyType MassConc { get; private set; }
        public static PropertyType ppmMass { get; private set; }
        public static PropertyType MolConc { get; private set; }
        public static PropertyType ppmMoles { get; private set; }
        public static PropertyType Concentration { get; private set; }
        public static PropertyType Dimensionless { get; private set; }
        /// <summary>
        /// Null is an ordinary property holding whatever PropertyType value the class assigns to
        /// it, and it has no tie to the null literal. A test such as x == PropertyTypes.Null
        /// compares against that stored value, so it is not a null check. Before assignment the
        /// property holds its type's default, and in that state the comparison behaves differently.
        /// </summary>
        public static PropertyType Null { get; private set; }
        public static PropertyType Energy { get; private set; }
        public static PropertyType ActLiqDensity { get; private set; }
        public static PropertyType ElecFlow { get; private set; }
        public static PropertyType Emissions { get; private set; }
        public static PropertyType ElectricFOE { get; private set; }
        public static PropertyType FOEFactor { get; private set; }
        public static PropertyType FOEFlow { get; private set; }
        public static PropertyType LeadLevel { get; private set; }
        public static PropertyType PerFOE { get; private set; }
        public static PropertyType PerMass { get; private set; }
        public static PropertyType PerMole { get; private set; }
        public static PropertyType PerTime { get; private set; }
        public static PropertyType PerVapVol { get; private set; }
        public static PropertyType VapVol { get; private set; }
        public static PropertyType VolRatio { get; private set; }
        public static PropertyType VolSpecEner { get; private set; }
        public static PropertyType MolarVolumeTranslation { get; private set; }
        public static PropertyType Force { get; private set; }
        public static PropertyType Momentum { get; private set; }
        public static PropertyType DeltaKinViscosity { get; private set; }
        public static PropertyType DeltaSG { get; private set; }
        public static PropertyType DeltaVolConc { get; private set; }
        public static PropertyType DeltappmVol { get; private set; }
        public static PropertyType DeltaMassConc { get; private set; }
        public static PropertyType DeltappmMass { get; private set; }
        public static PropertyType DeltaMolConc { get; private set; }
        public static PropertyType DeltappmMoles { get; private set; }
        public static PropertyType Deactrate { get; private set; }
        public static PropertyType Acidity { get; private set; }
        public static PropertyType ElecPotential { get; private set; }
        public static PropertyType ElecConductivity { get; private set; }
        public static PropertyType MolarElecConductivity { get; private set; }
        public static PropertyType MassTransferCoeff { get; private set; }
        public static PropertyType Diffusivity { get; private set; }
        public static PropertyType MassReactionRate { get; private set; }
        public static PropertyType MolarYield { get; private set; }
        public static PropertyType MassYield { get; private set; }
        public static PropertyType MassEnthalpyFlow { get; private set; }
        public static PropertyType VolVol { get; private set; }
        public static PropertyType MassMass { get; private set; }
        public static PropertyType MolMol { get; private set; }
        public static PropertyType CostPerFOE { get; private set; }
        public static PropertyType CostPerMass { get; private set; }
        public static PropertyType CostPerMole { get; private set; }
        public static PropertyType CostPerVolume { get; private set; }
        public static PropertyType LargeTime { get; private set; }
        public static PropertyType PerLargeTime { get; private set; }
        public static PropertyType FCCCatalystMakeupRate { get; private set; }
        public static PropertyType PerLength { get; private set; }
        public static PropertyType Text { get; private set; }
        public static PropertyType CatalystSurfaceArea { get; private set; }
        public static PropertyType StdLiqSG { get; private set; }
        public static PropertyType CostPerVapVol { get; private set; }
        public static PropertyType AbsPressure { get; private set; }
        public static PropertyType CostPerWork { get; private set; }
        /// <summary>
        /// A bare DateTime.Now written inside this class binds to this property, not to
        /// System.DateTime, and does not reach the system clock. Write System.DateTime.Now there.
        /// Declaring a variable of type DateTime is unaffected, because type positions look up
        /// types only.
        /// </summary>
        public static PropertyType DateTime { get; private set; }
        public static PropertyType DeltaStdLiqMassDen { get; private set; }
        public static PropertyType DeltaMassDensity { get; private set; }
        public static PropertyType SmallTime { get; private set; }
        public static PropertyType HeatRate { get; private set; }
        public static PropertyType SpecificPower { get; private set; }
        public static PropertyType LiquidGasRatio { get; private set; }
        public static PropertyType GasLiquidRatio { get; private set; }
        public static PropertyType FCCCatalystFlow { get; private set; }
        public static PropertyType MassPerVolume { get; private set; }
        public static PropertyType VolumeFlowPerPressure { get; private set; }
        public static PropertyType Angle { get; private set; }
        public static PropertyType NormVolSpecEner { get; private set; }
        public static PropertyType StdVolSpecEner { get; private set; }
        public static PropertyType AngularVelocity { get; private set; }
        public static PropertyType FDarcyCoeffC0 { get; private set; }
        public static PropertyType FDarcyCoeffC1 { get; private set; }
        public static PropertyType PseudoFDarcyCoeffC0 { get; private set; }
        public static PropertyType PseudoFDarcyCoeffC1 { get; private set; }
        public static PropertyType VolumeShiftCoeffC0 { get; private set; }
        public static PropertyType VolumeShiftCoeffC1 { get; private set; }
        public static PropertyType VolumeShiftCoeffC2 { get; private set; }
        /// <summary>
        /// MolarFlowrate is a separate property from MolarFlow, declared near the top. Assigning
        /// one leaves the other unchanged, so code that sets or compares must choose the intended
        /// one explicitly.
        /// </summary>
        public static PropertyType MolarFlowrate { get; private set; }
        public static PropertyType DPressPerSQMassflow { get; private set; }
        /// <summary>
        /// MolecularWeight and the earlier MoleWeight are likewise independent properties with
        /// separate storage. Whether they hold the same PropertyType depends only on what the class
        /// assigns to each.
        /// </summary>
        public static PropertyType MolecularWeight { get; private set; }
        public static PropertyType WeightSpecificPower { get; private set; }
        public static PropertyType AreaPerLength { get; private set; }
        public static PropertyType GasTransmissibility { get; private set; }
        public static PropertyType LiquidTransmissibility { get; private set; }
        public static PropertyType DPressPerMassflow { get; private set; }
        public static PropertyType GasSpecificProductivityIndex { get; private set; }
        public static PropertyType LiquidProductivityIndex { get; private set; }
        public static PropertyType LiquidSpecificProductivityIndex { get; private set; }
        public static PropertyType BackPressureCValue { get; private set; }
        public static PropertyType PermeabilityValue { get; private set; }
        public static PropertyType OneOverGasVolumeFlowrateValue { get; private set; }
        public static PropertyType ErosionConstantC { get; private set; }
        public static PropertyType ErosionConstantSp { get; private set; }
        public static PropertyType ErosionParameter { get; private set; }
        public static PropertyType SmallVelocity { get; private set; }
		public static PropertyType MaleicAnhydrideValue { get; private set; }
		public static PropertyType CatalystAge { get; private set; }
		public static PropertyType SQMassflowPerDPress { get; private set; }
        /// <summary>
        /// The lower-case object keyword always means System.Object and is unaffected here. Only
        /// the capitalised Object, used as an expression inside this class, binds to this property.
        /// </summary>
        public static PropertyType Object { get; private set; }
        /// <summary>
        /// Unknown is last only by position, and declaration order has no effect on lookups. The
        /// code here does not return it for keys missing from AllTypes or UnitsToTypeMap: their
        /// indexers throw instead, and TryGetValue leaves its out value at default.
        /// </summary>
        public static PropertyType Unknown { get; private set; }
    }
}
