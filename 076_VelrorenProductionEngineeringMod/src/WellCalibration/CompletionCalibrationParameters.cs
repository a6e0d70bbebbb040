/*
 * Builds the full, ordered list of tunable calibration parameters for a well calibration
 * operation, as a lazily produced sequence of ParameterWrapper entries. The sequence starts with
 * whatever the gas and water ratio parameters yield. It continues with reservoir pressure and
 * temperature, and then with one group of entries per completion model. Each entry ties together a
 * property name, a display string, a reporting unit, a validation rule, a value provider bound to
 * the same operation, and a provider for min/max bounds. The operation is the only state shared
 * across entries. It is captured by the iterator and handed to every value provider.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    /// <summary>
    /// Static and stateless, so callers need no instance and no setup order. The only input is the
    /// operation given to AllParameters.
    /// </summary>
    public static class CompletionCalibrationParameters
    {
        /// <summary>
        /// Because the body uses yield return, nothing here runs until the caller enumerates. A
        /// caller that stops early, such as with First or Take, never constructs the later
        /// providers. Each full enumeration creates new value-provider and min/max-provider
        /// objects, so enumerating twice gives two separate sets of providers. Operation is not
        /// checked for null here. It is passed unchanged to the nested call and to every provider.
        /// </summary>
        public static IEnumerable<ParameterWrapper> AllParameters(WellCalibrationOperation operation)
        {
            // The ratio parameters are forwarded one by one ahead of every entry below, so they
            // always lead the sequence. An empty result from that call just means the reservoir
            // pressure entry comes first.
            foreach (var p in GasAndWaterRatioCalibrationParameters.AllParameters(operation))
                yield return p;

            // Reservoir pressure and temperature read their value through
            // CalibrationParameterFromTestParameter. The completion-model entries below use
            // per-model providers instead. Both pass true to their validation factory and use the
            // plain MinMaxValueFromXProvider, with arguments 0.02 here and 0.05 for temperature.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: PropertyNames.P_RESERVE,
                reportingDisplay: CoreStrings.WellCalibrationParameter_Reservoir_Pressure,
                reportingUnit: PressureUnits.psi,
                validationMethod: WellCalibrationValidationRules.Pressure(true),
                valueProvider: new CalibrationParameterFromTestParameter(operation, PropertyNames.P_RESERVE),
                minmaxProvider: new MinMaxValueFromXProvider(0.02)
            );
            // Temperature is reported in degF while pressure is reported in psi. Units are chosen
            // per entry, so changing one entry's unit does not affect the other.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: PropertyNames.T_RESERVE,
                reportingDisplay: CoreStrings.WellCalibrationParameter_Reservoir_Temperature,
                reportingUnit: TemperatureUnits.degF,
                validationMethod: WellCalibrationValidationRules.Temperature(true),
                valueProvider: new CalibrationParameterFromTestParameter(operation, PropertyNames.T_RESERVE),
                minmaxProvider: new MinMaxValueFromXProvider(0.05)
            );
            // In every entry, the constant given as propertyName is the same constant given to the
            // value provider. Keep the two in step when adding or editing an entry, or the wrapper
            // would report one property while reading another. The liquid PI uses its own
            // MinMaxForWellPiLiquidPIValueProvider rather than the X-based provider used by its
            // gas counterpart.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: PropertyNames.WELL_PI_INDEX,
                reportingDisplay: CoreStrings.WellCalibrationParameter_WellPi_Pi,
                reportingUnit: PIUnits.STB_d_psi,
                validationMethod: WellCalibrationValidationRules.LiquidPI(),
                valueProvider: new WellPiCompletionCalibrationParameter(operation, PropertyNames.WELL_PI_INDEX),
                minmaxProvider: new MinMaxForWellPiLiquidPIValueProvider() 
            );
            // Gas PI shares the display string of the liquid PI entry above. The two are told
            // apart by property name, unit (Mscf_d_psi against STB_d_psi) and validation rule
            // (GasPI against LiquidPI). Its min/max argument is 0.5, against no argument for the
            // liquid entry.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: PropertyNames.WELL_PI_GAS_INDEX,
                reportingDisplay: CoreStrings.WellCalibrationParameter_WellPi_Pi,
                reportingUnit: PIUnits.Mscf_d_psi,
                validationMethod: WellCalibrationValidationRules.GasPI(),
                valueProvider: new WellPiCompletionCalibrationParameter(operation, PropertyNames.WELL_PI_GAS_INDEX),
                minmaxProvider: new MinMaxValueFromXProvider(0.5)
            );
            // PropertyNames.AOFP is yielded twice: here with a Vogel value provider and again
            // below with a Fetkovitch one. Both entries have identical display, unit, validation
            // and min/max settings. A consumer that looks up entries by property name alone will
            // find two matches, and only the value provider type separates them.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: PropertyNames.AOFP,
                reportingDisplay: CoreStrings.WellCalibrationParameter_AOFP,
                reportingUnit: VolumeFlowRateUnits.Stb_day,
                validationMethod: WellCalibrationValidationRules.AOFP(),
                valueProvider: new VogelCompletionCalibrationParameter(operation, PropertyNames.AOFP),
                minmaxProvider: new MinMaxValueFromXProvider(0.05) 
            ); 
            // The Vogel coefficient has no unit. It uses the three-argument
            // MinMaxValueFromXProviderWithLimits with NaN in the middle position. The Fetkovitch
            // exponent below uses the same provider type but passes 0.5 there, so the two entries
            // are not interchangeable.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: VogelCompletionModel.PROP_V_Coefficient,
                reportingDisplay: CoreStrings.WellCalibrationParameter_Vogel_Coefficient,
                reportingUnit: DimensionLessUnit.NoUnit,
                validationMethod: WellCalibrationValidationRules.VogelCoefficient(),
                valueProvider: new VogelCompletionCalibrationParameter(operation, VogelCompletionModel.PROP_V_Coefficient),
                minmaxProvider: new MinMaxValueFromXProviderWithLimits(0.1,double.NaN,1) 
            ); 
            // This is the second AOFP entry. It differs from the Vogel one only in its value
            // provider, which reads through FetkovitchCompletionCalibrationParameter.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
               propertyName: PropertyNames.AOFP,
               reportingDisplay: CoreStrings.WellCalibrationParameter_AOFP,
               reportingUnit: VolumeFlowRateUnits.Stb_day,
               validationMethod: WellCalibrationValidationRules.AOFP(),
               valueProvider: new FetkovitchCompletionCalibrationParameter(operation, PropertyNames.AOFP),
               minmaxProvider: new MinMaxValueFromXProvider(0.05) 
            );
            // The Fetkovitch n exponent uses the provider arguments (0.2, 0.5, 1), exactly as the
            // back-pressure slope N entry further down does. Each entry builds its own provider
            // instance, so editing the numbers on one leaves the other unchanged.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: FetkovitchCompletionModel.PROP_n_Exponent,
                reportingDisplay: CoreStrings.WellCalibrationParameter_Fetkovitch_n_exponent,
                reportingUnit: DimensionLessUnit.NoUnit,
                validationMethod: WellCalibrationValidationRules.FetkovitchNExponent(),
                valueProvider: new FetkovitchCompletionCalibrationParameter(operation, FetkovitchCompletionModel.PROP_n_Exponent),
                minmaxProvider: new MinMaxValueFromXProviderWithLimits(0.2,0.5,1) 
            );
            
            // The Jones liquid coefficients A and B report in day-per-stb based units and use the
            // liquid validation rules. Their gas counterparts below report in kPa-based units and
            // use the gas rules. All four Jones entries share the min/max argument 0.1.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: JonesCompletionModel.PROP_JonesCoefficientA,
                reportingDisplay: CoreStrings.WellCalibrationParameter_JonesCoefficientA,
                reportingUnit: InverseVolumeFlowRateLinearDrawdown.Day_stb,
                validationMethod: WellCalibrationValidationRules.JonesLiquidCoefficientA(),
                valueProvider: new JonesCompletionCalibrationParameter(operation, JonesCompletionModel.PROP_JonesCoefficientA),
                minmaxProvider: new MinMaxValueFromXProvider(0.1) 
            );
            // Coefficient B uses the unit member Day_stb of the
            // VolumeFlowInverseSquared_Day_stb_psi2 type. The back-pressure constant C entry
            // reuses that same unit member.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
               propertyName: JonesCompletionModel.PROP_JonesCoefficientB,
               reportingDisplay: CoreStrings.WellCalibrationParameter_JonesCoefficientB,
               reportingUnit: VolumeFlowInverseSquared_Day_stb_psi2.Day_stb,
               validationMethod: WellCalibrationValidationRules.JonesLiquidCoefficientB(),
               valueProvider: new JonesCompletionCalibrationParameter(operation, JonesCompletionModel.PROP_JonesCoefficientB),
               minmaxProvider: new MinMaxValueFromXProvider(0.1) 
           );
            // The gas coefficient A unit, InversePressureLinearDrawdownGasJones.kPa_d_Mscf, and
            // its JonesGasCoefficientA validation are reused by the Forchheimer F entry. Changing
            // them there does not change this entry.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: JonesCompletionModel.PROP_JonesCoefficientAForGas,
                reportingDisplay: CoreStrings.WellCalibrationParameter_JonesCoefficientA,
                reportingUnit: InversePressureLinearDrawdownGasJones.kPa_d_Mscf,
                validationMethod: WellCalibrationValidationRules.JonesGasCoefficientA(),
                valueProvider: new JonesCompletionCalibrationParameter(operation, JonesCompletionModel.PROP_JonesCoefficientAForGas),
                minmaxProvider: new MinMaxValueFromXProvider(0.1) 
            );
            // The gas coefficient B pairs with the quadratic kPa2_d2_Mscf2 unit and
            // JonesGasCoefficientB validation. The Forchheimer f entry reuses both.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
               propertyName: JonesCompletionModel.PROP_JonesCoefficientBForGas,
               reportingDisplay: CoreStrings.WellCalibrationParameter_JonesCoefficientB,
               reportingUnit: InversePressureQuadraticDrawdownGasJones.kPa2_d2_Mscf2,
               validationMethod: WellCalibrationValidationRules.JonesGasCoefficientB(),
               valueProvider: new JonesCompletionCalibrationParameter(operation, JonesCompletionModel.PROP_JonesCoefficientBForGas),
               minmaxProvider: new MinMaxValueFromXProvider(0.1) 
           );

            // The Darcy group opens with reservoir thickness. The same ReservoirThickness
            // validation and the argument 0.1 recur for the hydraulic fracture, Babu, Joshi and
            // trilinear models, each with its own model's property constant and value provider.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: DarcyCompletionModel.PROP_Reservoir_Thickness,
                reportingDisplay: CoreStrings.WellCalibrationParameter_ReservoirThickness,
                reportingUnit: LengthUnits.ft,
                validationMethod: WellCalibrationValidationRules.ReservoirThickness(),
                valueProvider: new DarcyCompletionCalibrationParameter(operation, DarcyCompletionModel.PROP_Reservoir_Thickness),
                minmaxProvider: new MinMaxValueFromXProvider(0.1)
            ); 
            // Reservoir and horizontal permeability entries in every model group use the
            // ReservoirPermeability validation with the argument 0.25.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: DarcyCompletionModel.PROP_Reservoir_Permeability,
                reportingDisplay: CoreStrings.WellCalibrationParameter_ReservoirPermeability,
                reportingUnit: PermeabilityUnits.mD,
                validationMethod: WellCalibrationValidationRules.ReservoirPermeability(),
                valueProvider: new DarcyCompletionCalibrationParameter(operation, DarcyCompletionModel.PROP_Reservoir_Permeability),
                minmaxProvider: new MinMaxValueFromXProvider(0.25)
            );
            // Mechanical skin uses the five-argument
            // MinMaxFromXProviderWithLimitsAndSpecialValuesForZero with (0.5, -20, 1000, -5, 5).
            // This is the only entry here whose second argument is negative. The Babu and Joshi
            // skin entries use MinMaxValueForSkinProvider and the Skin validation instead.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: DarcyCompletionModel.PROP_Mechanical_Skin,
                reportingDisplay: CoreStrings.WellCalibrationParameter_MechanicalSkin,
                reportingUnit: DimensionLessUnit.NoUnit,
                validationMethod: WellCalibrationValidationRules.MechanicalSkin(),
                valueProvider: new DarcyCompletionCalibrationParameter(operation, DarcyCompletionModel.PROP_Mechanical_Skin),
                minmaxProvider: new MinMaxFromXProviderWithLimitsAndSpecialValuesForZero(0.5, -20, 1000, -5, 5)
            );
            // Rate-dependent liquid skin is reported in Stb_day and uses the same five-argument
            // provider as mechanical skin, with (0.5, 0, 543439600, 0, 5). Only the third argument
            // differs from the gas variant below.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: DarcyCompletionModel.PROP_Rate_Dependent_Liquid_Skin,
                reportingDisplay: CoreStrings.WellCalibrationParameter_RateDependentLiquidSkin,
                reportingUnit: VolumeFlowRateUnits.Stb_day,
                validationMethod: WellCalibrationValidationRules.RateDependentLiquidSkin(),
                valueProvider: new DarcyCompletionCalibrationParameter(operation, DarcyCompletionModel.PROP_Rate_Dependent_Liquid_Skin),
                minmaxProvider: new MinMaxFromXProviderWithLimitsAndSpecialValuesForZero(0.5, 0, 543439600, 0, 5)
            );
            // The gas variant reports in Mscf_d and passes 3051.187 as its third argument. Its
            // other arguments match the liquid entry: first 0.5, second and fourth 0, last 5.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: DarcyCompletionModel.PROP_Rate_Dependent_Gas_Skin,
                reportingDisplay: CoreStrings.WellCalibrationParameter_RateDependentGasSkin,
                reportingUnit: VolumeFlowRateUnits.Mscf_d,
                validationMethod: WellCalibrationValidationRules.RateDependentGasSkin(),
                valueProvider: new DarcyCompletionCalibrationParameter(operation, DarcyCompletionModel.PROP_Rate_Dependent_Gas_Skin),
                minmaxProvider: new MinMaxFromXProviderWithLimitsAndSpecialValuesForZero(0.5, 0, 3051.187, 0, 5)
            );
            // The hydraulic fracture group repeats the thickness and permeability settings of the
            // Darcy group. It binds them to HydraulicFractureCompletionModel constants and reads
            // them through its own value provider.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
              propertyName: HydraulicFractureCompletionModel.PROP_Reservoir_Thickness,
              reportingDisplay: CoreStrings.WellCalibrationParameter_ReservoirThickness,
              reportingUnit: LengthUnits.ft,
              validationMethod: WellCalibrationValidationRules.ReservoirThickness(),
              valueProvider: new HydraulicFractureCompletionCalibrationParameter(operation, HydraulicFractureCompletionModel.PROP_Reservoir_Thickness),
              minmaxProvider: new MinMaxValueFromXProvider(0.1)
          );
            // Permeability uses the argument 0.25, the same as in the Darcy, Babu, Joshi and
            // trilinear groups.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: HydraulicFractureCompletionModel.PROP_Reservoir_Permeability,
                reportingDisplay: CoreStrings.WellCalibrationParameter_ReservoirPermeability,
                reportingUnit: PermeabilityUnits.mD,
                validationMethod: WellCalibrationValidationRules.ReservoirPermeability(),
                valueProvider: new HydraulicFractureCompletionCalibrationParameter(operation, HydraulicFractureCompletionModel.PROP_Reservoir_Permeability),
                minmaxProvider: new MinMaxValueFromXProvider(0.25)
            );
            // Fracture half length uses the argument 0.25 here and again in the trilinear group,
            // both under the FractureHalfLength validation.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: HydraulicFractureCompletionModel.PROP_Fracture_Half_Length,
                reportingDisplay: CoreStrings.WellCalibrationParameter_FractureHalfLength,
                reportingUnit: LengthUnits.ft,
                validationMethod: WellCalibrationValidationRules.FractureHalfLength(),
                valueProvider: new HydraulicFractureCompletionCalibrationParameter(operation, HydraulicFractureCompletionModel.PROP_Fracture_Half_Length),
                minmaxProvider: new MinMaxValueFromXProvider(0.25)
            );
            // Fracture width is reported in inches and uses MinMaxValueFromXProviderWithLimits
            // with NaN in the middle and 0.254 last. The trilinear fracture width entry at the end
            // keeps NaN and 0.254 but passes 0.5 first instead of 0.25.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: HydraulicFractureCompletionModel.PROP_Fracture_Width,
                reportingDisplay: CoreStrings.WellCalibrationParameter_FractureWidth,
                reportingUnit: LengthUnits.inch,
                validationMethod: WellCalibrationValidationRules.FractureWidth(),
                valueProvider: new HydraulicFractureCompletionCalibrationParameter(operation, HydraulicFractureCompletionModel.PROP_Fracture_Width),
                minmaxProvider: new MinMaxValueFromXProviderWithLimits(0.25,double.NaN, 0.254)
            );

            // The back-pressure constant is bound to PROP_B_Coefficient but displayed with the
            // ConstantC string and checked with the ConstantC rule. Search by property constant,
            // not by display text, when locating this entry.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: BackPressureCompletionModel.PROP_B_Coefficient,
                reportingDisplay: CoreStrings.WellCalibrationParameter_ConstantC,
                reportingUnit: VolumeFlowInverseSquared_Day_stb_psi2.Day_stb,
                validationMethod: WellCalibrationValidationRules.ConstantC(),
                valueProvider: new BackPressureCompletionCalibrationParameter(operation, BackPressureCompletionModel.PROP_B_Coefficient),
                minmaxProvider: new MinMaxValueFromXProvider(0.25)
            );
            // The slope N entry is displayed with the SlopeN string and bound to
            // PROP_n_Coefficient. It uses the provider arguments (0.2, 0.5, 1), the same as the
            // Fetkovitch exponent.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: BackPressureCompletionModel.PROP_n_Coefficient,
                reportingDisplay: CoreStrings.WellCalibrationParameter_SlopeN,
                reportingUnit: DimensionLessUnit.NoUnit,
                validationMethod: WellCalibrationValidationRules.SlopeN(),
                valueProvider: new BackPressureCompletionCalibrationParameter(operation, BackPressureCompletionModel.PROP_n_Coefficient),
                minmaxProvider: new MinMaxValueFromXProviderWithLimits(0.2,0.5, 1)
            );

            // Forchheimer F borrows the Jones gas coefficient A unit and validation. Its value
            // still comes from ForchheimerCompletionCalibrationParameter, so it is tuned on the
            // Forchheimer model's property.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: ForchheimerCompletionModel.PROP_Forchheimer_Coefficient_F,
                reportingDisplay: CoreStrings.WellCalibrationParameter_ForchheimerCoefficientF,
                reportingUnit: InversePressureLinearDrawdownGasJones.kPa_d_Mscf,
                validationMethod: WellCalibrationValidationRules.JonesGasCoefficientA(),
                valueProvider: new ForchheimerCompletionCalibrationParameter(operation, ForchheimerCompletionModel.PROP_Forchheimer_Coefficient_F),
                minmaxProvider: new MinMaxValueFromXProvider(0.1)
            );
            // The lower-case f constant is displayed with the ForchheimerCoefficientA string and
            // validated with the Jones gas B rule. Keep the F and f constants distinct: they
            // differ only in letter case.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: ForchheimerCompletionModel.PROP_Forchheimer_Coefficient_f,
                reportingDisplay: CoreStrings.WellCalibrationParameter_ForchheimerCoefficientA,
                reportingUnit: InversePressureQuadraticDrawdownGasJones.kPa2_d2_Mscf2,
                validationMethod: WellCalibrationValidationRules.JonesGasCoefficientB(),
                valueProvider: new ForchheimerCompletionCalibrationParameter(operation, ForchheimerCompletionModel.PROP_Forchheimer_Coefficient_f),
                minmaxProvider: new MinMaxValueFromXProvider(0.1)
            );

            // Distributed liquid PI and gas PI share one display string. They differ by property
            // constant, unit and validation, just like the well PI pair above, and both use 0.25.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: DistributedPiCompletionModel.PROP_DistributedPi_DistributedPi,
                reportingDisplay: CoreStrings.WellCalibrationParameter_DistributedPi_DistributedPi,
                reportingUnit: PIUnits.STB_d_psi,
                validationMethod: WellCalibrationValidationRules.LiquidPI(),
                valueProvider: new DistributedPiCompletionCalibrationParameter(operation, DistributedPiCompletionModel.PROP_DistributedPi_DistributedPi),
                minmaxProvider: new MinMaxValueFromXProvider(0.25)
            );
            // The gas entry uses GasPI validation and Mscf_d_psi units, while its liquid partner
            // uses LiquidPI validation and STB_d_psi.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
               propertyName: DistributedPiCompletionModel.PROP_DistributedPi_DistributedGasPi,
               reportingDisplay: CoreStrings.WellCalibrationParameter_DistributedPi_DistributedPi,
               reportingUnit: PIUnits.Mscf_d_psi,
               validationMethod: WellCalibrationValidationRules.GasPI(),
               valueProvider: new DistributedPiCompletionCalibrationParameter(operation, DistributedPiCompletionModel.PROP_DistributedPi_DistributedGasPi),
               minmaxProvider: new MinMaxValueFromXProvider(0.25)
           );
            // Effective well length uses its own MinMaxValueForEffectiveWellLength provider. The
            // argument is 0.1 here but 0.05 in the Babu and Joshi groups.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: DistributedPiCompletionModel.PROP_DistributedPi_L_eff,
                reportingDisplay: CoreStrings.WellCalibrationParameter_DistributedPi_EffectiveWellLength,
                reportingUnit: LengthUnits.ft,
                validationMethod: WellCalibrationValidationRules.EffectiveWellLength(),
                valueProvider: new DistributedPiCompletionCalibrationParameter(operation, DistributedPiCompletionModel.PROP_DistributedPi_L_eff),
                minmaxProvider: new MinMaxValueForEffectiveWellLength(0.1)
            );

            // The Babu and Joshi groups each yield four entries in the same order: thickness,
            // horizontal permeability, effective well length and skin. The provider arguments
            // match entry for entry between the two groups.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: BabuDistributedCompletionModel.PROP_BabuDistributed_ReservoirThickness,
                reportingDisplay: CoreStrings.WellCalibrationParameter_ReservoirThickness,
                reportingUnit: LengthUnits.ft,
                validationMethod: WellCalibrationValidationRules.ReservoirThickness(),
                valueProvider: new BabuDistributedCompletionCalibrationParameter(operation, BabuDistributedCompletionModel.PROP_BabuDistributed_ReservoirThickness),
                minmaxProvider: new MinMaxValueFromXProvider(0.1)
                );
            // Horizontal permeability is displayed with the PermeabilityX string but validated
            // with the general ReservoirPermeability rule.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: BabuDistributedCompletionModel.PROP_BabuDistributed_PermeabilityX,
                reportingDisplay: CoreStrings.WellCalibrationParameter_PermeabilityX,
                reportingUnit: PermeabilityUnits.mD,
                validationMethod: WellCalibrationValidationRules.ReservoirPermeability(),
                valueProvider: new BabuDistributedCompletionCalibrationParameter(operation, BabuDistributedCompletionModel.PROP_BabuDistributed_PermeabilityX),
                minmaxProvider: new MinMaxValueFromXProvider(0.25)
                );
            // The effective well length here uses 0.05, half the distributed PI group's 0.1.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: BabuDistributedCompletionModel.PROP_BabuDistributed_EffectiveWellLength,
                reportingDisplay: CoreStrings.WellCalibrationParameter_EffectiveWellLength,
                reportingUnit: LengthUnits.ft,
                validationMethod: WellCalibrationValidationRules.EffectiveWellLength(),
                valueProvider: new BabuDistributedCompletionCalibrationParameter(operation, BabuDistributedCompletionModel.PROP_BabuDistributed_EffectiveWellLength),
                minmaxProvider: new MinMaxValueForEffectiveWellLength(0.05)
                );
            // This skin entry uses MinMaxValueForSkinProvider with a single argument of 0.5 and
            // the general Skin validation. It does not use the five-argument provider given to
            // Darcy mechanical skin.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: BabuDistributedCompletionModel.PROP_BabuDistributed_skin,
                reportingDisplay: CoreStrings.WellCalibrationParameter_Skin,
                reportingUnit: DimensionLessUnit.NoUnit,
                validationMethod: WellCalibrationValidationRules.Skin(),
                valueProvider: new BabuDistributedCompletionCalibrationParameter(operation, BabuDistributedCompletionModel.PROP_BabuDistributed_skin),
                minmaxProvider: new MinMaxValueForSkinProvider(0.5)
           );
            // The Joshi group mirrors the Babu group. Only the model constants and the value
            // provider type change.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
               propertyName: JoshiDistributedCompletionModel.PROP_JoshiDistributed_ReservoirThickness,
               reportingDisplay: CoreStrings.WellCalibrationParameter_ReservoirThickness,
               reportingUnit: LengthUnits.ft,
               validationMethod: WellCalibrationValidationRules.ReservoirThickness(),
               valueProvider: new JoshiDistributedCompletionCalibrationParameter(operation, JoshiDistributedCompletionModel.PROP_JoshiDistributed_ReservoirThickness),
               minmaxProvider: new MinMaxValueFromXProvider(0.1)
           );
            // The horizontal permeability display, validation and 0.25 argument are identical to
            // the Babu entry.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: JoshiDistributedCompletionModel.PROP_JoshiDistributed_PermeabilityX,
                reportingDisplay: CoreStrings.WellCalibrationParameter_PermeabilityX,
                reportingUnit: PermeabilityUnits.mD,
                validationMethod: WellCalibrationValidationRules.ReservoirPermeability(),
                valueProvider: new JoshiDistributedCompletionCalibrationParameter(operation, JoshiDistributedCompletionModel.PROP_JoshiDistributed_PermeabilityX),
                minmaxProvider: new MinMaxValueFromXProvider(0.25)
            );
            // Effective well length again uses 0.05 with MinMaxValueForEffectiveWellLength.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                 propertyName: JoshiDistributedCompletionModel.PROP_JoshiDistributed_EffectiveWellLength,
                 reportingDisplay: CoreStrings.WellCalibrationParameter_EffectiveWellLength,
                 reportingUnit: LengthUnits.ft,
                 validationMethod: WellCalibrationValidationRules.EffectiveWellLength(),
                 valueProvider: new JoshiDistributedCompletionCalibrationParameter(operation, JoshiDistributedCompletionModel.PROP_JoshiDistributed_EffectiveWellLength),
                 minmaxProvider: new MinMaxValueForEffectiveWellLength(0.05)
            );
            // Joshi skin matches Babu skin in validation and provider. Together they are the two
            // entries that yield MinMaxValueForSkinProvider.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: JoshiDistributedCompletionModel.PROP_JoshiDistributed_skin,
                reportingDisplay: CoreStrings.WellCalibrationParameter_Skin,
                reportingUnit: DimensionLessUnit.NoUnit,
                validationMethod: WellCalibrationValidationRules.Skin(),
                valueProvider: new JoshiDistributedCompletionCalibrationParameter(operation, JoshiDistributedCompletionModel.PROP_JoshiDistributed_skin),
                minmaxProvider: new MinMaxValueForSkinProvider(0.5)
            );
            
            // The trilinear group closes the sequence. It splits permeability into inner and outer
            // entries, each with the 0.25 argument, and repeats the fracture half length and width
            // entries of the hydraulic fracture group.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: TrilinearIPRCompletionModel.PROP_Reservoir_Thickness,
                reportingDisplay: CoreStrings.WellCalibrationParameter_ReservoirThickness,
                reportingUnit: LengthUnits.ft,
                validationMethod: WellCalibrationValidationRules.ReservoirThickness(),
                valueProvider: new TrilinearIPRCompletionCalibrationParameter(operation, TrilinearIPRCompletionModel.PROP_Reservoir_Thickness),
                minmaxProvider: new MinMaxValueFromXProvider(0.1)
            );
            // Inner and outer permeability have distinct display strings but share the
            // ReservoirPermeability validation.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: TrilinearIPRCompletionModel.PROP_Inner_Reservoir_Permeability,
                reportingDisplay: CoreStrings.WellCalibrationParameter_InnerReservoirPermeability,
                reportingUnit: PermeabilityUnits.mD,
                validationMethod: WellCalibrationValidationRules.ReservoirPermeability(),
                valueProvider: new TrilinearIPRCompletionCalibrationParameter(operation, TrilinearIPRCompletionModel.PROP_Inner_Reservoir_Permeability),
                minmaxProvider: new MinMaxValueFromXProvider(0.25)
            );
            // Outer permeability is bound to its own model constant, so changing its provider does
            // not affect the inner entry.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: TrilinearIPRCompletionModel.PROP_Outer_Reservoir_Permeability,
                reportingDisplay: CoreStrings.WellCalibrationParameter_OuterReservoirPermeability,
                reportingUnit: PermeabilityUnits.mD,
                validationMethod: WellCalibrationValidationRules.ReservoirPermeability(),
                valueProvider: new TrilinearIPRCompletionCalibrationParameter(operation, TrilinearIPRCompletionModel.PROP_Outer_Reservoir_Permeability),
                minmaxProvider: new MinMaxValueFromXProvider(0.25)
            );
            // Half length settings match the hydraulic fracture group exactly: FractureHalfLength
            // validation, unit ft, argument 0.25.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: TrilinearIPRCompletionModel.PROP_Fracture_Half_Length,
                reportingDisplay: CoreStrings.WellCalibrationParameter_FractureHalfLength,
                reportingUnit: LengthUnits.ft,
                validationMethod: WellCalibrationValidationRules.FractureHalfLength(),
                valueProvider: new TrilinearIPRCompletionCalibrationParameter(operation, TrilinearIPRCompletionModel.PROP_Fracture_Half_Length),
                minmaxProvider: new MinMaxValueFromXProvider(0.25)
            );
            // This final entry passes (0.5, NaN, 0.254). The hydraulic fracture width entry passes
            // 0.25 first. Once it is yielded the iterator ends and enumeration finishes.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(
                propertyName: TrilinearIPRCompletionModel.PROP_Fracture_Width,
                reportingDisplay: CoreStrings.WellCalibrationParameter_FractureWidth,
                reportingUnit: LengthUnits.inch,
                validationMethod: WellCalibrationValidationRules.FractureWidth(),
                valueProvider: new TrilinearIPRCompletionCalibrationParameter(operation, TrilinearIPRCompletionModel.PROP_Fracture_Width),
                minmaxProvider: new MinMaxValueFromXProviderWithLimits(0.5,double.NaN, 0.254)
            );
        }
    }
}
