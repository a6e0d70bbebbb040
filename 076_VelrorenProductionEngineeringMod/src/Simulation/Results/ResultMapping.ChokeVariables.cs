/*
 * Lazily builds the static lookup of choke result variables, where each entry ties a choke
 * property name to a report name, a localized label, a unit string, a unit category, a true/false
 * flag, the value's CLR type and typeof(Choke). InitializeChokeVarMap takes the s_syncRoot07 lock
 * and returns at once if chokeVarMap is already set. Otherwise it fills a fresh local dictionary
 * through repeated Add calls and only then stores it in chokeVarMap. Callers may invoke it as
 * often as they like; only a call that finds the field null does any work.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{

	/// <summary>
	/// Class for result variables mapping equipment property names with result report names.
	/// </summary>
	public partial class ResultMapping : ResultConstants
	{
		/// <summary>Perform the <see cref="InitializeChokeVarMap"/></summary>
		private static void InitializeChokeVarMap()
		{
			// The lock makes the null check, the build and the assignment one step for every
			// thread that enters here. If two first calls race, one builds the map while the other
			// waits, then sees the field set and returns.
			lock (s_syncRoot07)
			{
				// After a successful build, every later call leaves here, so the dictionary
				// instance stored in chokeVarMap is kept and never rebuilt by this method.
				if (chokeVarMap != null)
				{
					return;
				}

				// Entries go into a local dictionary rather than straight into chokeVarMap, so the
				// shared field never points at a half-filled map. If any Add throws, the lock is
				// released with chokeVarMap still null, and the next call starts again from an
				// empty dictionary.
				var result = new Dictionary<string, ResultVariableInfo>();

				// Standard result report variables
				{
					// Arguments in order: property name, report name, localized label, unit
					// string, unit category, flag, target dictionary, value type, equipment type.
					// Pressure and Temperature are the only entries that pass a non-empty unit
					// string (Unit.S_BAR and Unit.S_Temperature). Every entry after them passes an
					// empty string.
					Add(PropertyName.Choke.Pressure,                        "Pressure",                                   CoreResourceStrings.Pressure,               Unit.S_BAR,                        Unit.Pressure       , true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.Temperature,                     "Temperature",                                CoreResourceStrings.Temperature,            Unit.S_Temperature,                Unit.Temperature    , true, result, typeof(double), typeof(Choke));

					// From here on the unit string is empty, so only the unit category carries the
					// unit. For example, BeanSize uses Unit.BeanSize and UpstreamPipeID uses
					// Unit.Diameter.
					Add(PropertyName.Choke.BeanSize,                      "BeanSize",                                   CoreResourceStrings.BeanSize,                 string.Empty,                   Unit.BeanSize       , true, result, typeof(double), typeof(Choke));
					// ConstraintType is typed as string even though its unit category is
					// Unit.S_Number. The unit category alone therefore does not show a value's
					// type; the typeof argument does.
					Add(PropertyName.Choke.ConstraintType,                "ConstraintType",                             CoreResourceStrings.ConstraintType,           String.Empty,                    Unit.S_Number     , true, result, typeof(string), typeof(Choke));
					Add(PropertyName.Choke.UpstreamPipeID,                "UpstreamPipeID",                             CoreResourceStrings.UpstreamPipeID,           string.Empty,                   Unit.Diameter       , true, result, typeof(double), typeof(Choke));
					// Ratios and coefficients such as DiameterRatio, the flow coefficients and the
					// heat capacity ratio all use Unit.S_Number as their unit category.
					Add(PropertyName.Choke.DiameterRatio,                 "DiameterRatio",                              CoreResourceStrings.DiameterRatio,            String.Empty,                   Unit.S_Number       , true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.DischargeCoefficient,          "DischargeCoefficient",                       CoreResourceStrings.DischargeCoefficient,     String.Empty,                   Unit.S_Number       , true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.BothPhasesFlowCoefficient,     "BothPhasesFlowCoefficient",                  CoreResourceStrings.BothPhasesFlowCoefficient,String.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.GasPhaseFlowCoefficient,       "GasPhaseFlowCoefficient",                    CoreResourceStrings.GasPhaseFlowCoefficient,  String.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.LiquidPhaseFlowCoefficient,    "LiquidPhaseFlowCoefficient",                 CoreResourceStrings.LiquidPhaseFlowCoefficient, String.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.UpstreamHeatCapacityRatio,     "UpstreamHeatCapacityRatio",                  CoreResourceStrings.UpstreamHeatCapacityRatio,String.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.CriticalPressureRatio,         "CriticalPressureRatio",                      CoreResourceStrings.CriticalPressureRatio,     String.Empty           , Unit.S_Number, true, result                  , typeof(double), typeof(Choke));
					Add(PropertyName.Choke.GasExpansionFactor,            "GasExpansionFactor",                         CoreResourceStrings.GasExpansionFactor,       string.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.GasExpansionFactorCritical,    "GasExpansionFactorCritical",                 CoreResourceStrings.GasExpansionFactorCritical, String.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					// Densities use Unit.DensityMass, both here upstream and later for
					// DownstreamDensity.
					Add(PropertyName.Choke.UpstreamDensity,               "UpstreamDensity",                            CoreResourceStrings.UpstreamDensity,          String.Empty, Unit.DensityMass,     true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.WaterOilRatio,                 "WaterOilRatio",                              CoreResourceStrings.WaterOilRatio,            String.Empty, Unit.S_Number,     true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.GLR,                           "GLR",                                        CoreResourceStrings.GLR,            String.Empty, Unit.S_Number,     true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.OilSG,                         "OilSG",                                      CoreResourceStrings.OilSG,            String.Empty, Unit.S_Number,     true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.WaterSG,                       "WaterSG",                                    CoreResourceStrings.WaterSG,            String.Empty, Unit.S_Number,     true, result, typeof(double), typeof(Choke));
					// The critical rates use the same unit categories as their plain counterparts
					// further down. MassRateCritical and MassRate both use Unit.Mass_Rate, and
					// LiquidRateCritical and LiquidRate both use Unit.Volume_Rate.
					Add(PropertyName.Choke.MassRateCritical,	           "MassRateCritical",                           CoreResourceStrings.MassRateCritical,     String.Empty, Unit.Mass_Rate             , true, result                  , typeof(double), typeof(Choke));
					Add(PropertyName.Choke.LiquidRateCritical,            "LiquidRateCritical"                         , CoreResourceStrings.LiquidRateCritical,      String.Empty, Unit.Volume_Rate          , true, result                  , typeof(double), typeof(Choke));
					Add(PropertyName.Choke.FlowFactor,                       "FlowFactor",                              CoreResourceStrings.FlowFactor,        String.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					// Absolute upstream and downstream pressures use Unit.Pressure. The two
					// difference entries that follow use Unit.PressureDifference, and
					// PressureRatio is a plain number.
					Add(PropertyName.Choke.UpstreamPressure,              "UpstreamPressure",                           CoreResourceStrings.UpstreamPressure,          string.Empty           , Unit.Pressure     , true, result                  , typeof(double), typeof(Choke));
					Add(PropertyName.Choke.DownstreamPressure,            "DownstreamPressure",                         CoreResourceStrings.DownstreamPressure,        string.Empty           , Unit.Pressure     , true, result                  , typeof(double), typeof(Choke));
					Add(PropertyName.Choke.PressureDifference,            "PressureDifference",                         CoreResourceStrings.PressureDifference,        string.Empty           , Unit.PressureDifference, true, result                  , typeof(double), typeof(Choke));
					Add(PropertyName.Choke.PressureRatio,                 "PressureRatio",                              CoreResourceStrings.PressureRatio,              string.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.PressureDifferenceCritical,    "PressureDifferenceCritical",                 CoreResourceStrings.PressureDifferenceCritical,   string.Empty           , Unit.PressureDifference, true, result                  , typeof(double), typeof(Choke));
					// Velocities and sonic velocities, upstream and downstream, use Unit.Velocity,
					// while Mach numbers and velocity ratios use Unit.S_Number.
					Add(PropertyName.Choke.UpstreamVelocity,              "UpstreamVelocity",                           CoreResourceStrings.UpstreamVelocity,          string.Empty, Unit.Velocity, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.UpstreamSonicVelocity,         "UpstreamSonicVelocity",                      CoreResourceStrings.UpstreamSonicVelocity,     string.Empty, Unit.Velocity, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.UpstreamMachNumber,            "UpstreamMachNumber",                         CoreResourceStrings.UpstreamMachNumber,          string.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.DownstreamHeatCapacityRatio,   "DownstreamHeatCapacityRatio",                CoreResourceStrings.DownstreamHeatCapacityRatio, String.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.DownstreamDensity,             "DownstreamDensity",                          CoreResourceStrings.DownstreamDensity,          String.Empty, Unit.DensityMass,     true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.DownstreamVelocity,            "DownstreamVelocity",                         CoreResourceStrings.DownstreamVelocity,          String.Empty, Unit.Velocity, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.DownstreamSonicVelocity,       "DownstreamSonicVelocity",                    CoreResourceStrings.DownstreamSonicVelocity,      String.Empty, Unit.Velocity, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.DownstreamMachNumber,          "DownstreamMachNumber",                       CoreResourceStrings.DownstreamMachNumber,          String.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					// The label resources here are named in a different word order from the
					// property and report names (UpstreamVelocityRatioCritical versus
					// VelocityRatioUpstreamCritical). Anyone renaming one of these must keep all
					// three matched by hand.
					Add(PropertyName.Choke.VelocityRatioUpstreamCritical, "VelocityRatioUpstreamCritical",              CoreResourceStrings.UpstreamVelocityRatioCritical,  String.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.VelocityRatioDownstreamCritical, "VelocityRatioDownstreamCritical",            CoreResourceStrings.DownstreamVelocityRatioCritical, String.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.PressureRatioCritical,         "PressureRatioCritical",                      CoreResourceStrings.PressureRatioCritical,          String.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.FlowRateRatioCritical,         "FlowRateRatioCritical",                      CoreResourceStrings.FlowRateRatioCritical,            String.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.MaxRatioCritical,              "MaxRatioCritical",                           CoreResourceStrings.MaxRatioCritical,           String.Empty, Unit.S_Number, true, result, typeof(double), typeof(Choke));					
					// This derivative entry and the three other derivative entries below pass
					// false for the flag. Together with the two bool-typed entries, they are the
					// only six that do; every other entry passes true.
					Add(PropertyName.Choke.PressureInletDerivativeOutletPressure               , "PressureInletDerivativeOutletPressure"        , CoreResourceStrings.InletPressureDerivativeOfOutletPressure, String.Empty, Unit.S_Number, false, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.FlowrateDerivativeOutletPressure,    "FlowrateDerivativeOutletPressure"        , CoreResourceStrings.FlowrateDerivativeOfOutletPressure, String.Empty, Unit.S_Number, false, result, typeof(double), typeof(Choke));
					// MassRate and LiquidRate sit between the derivative entries but pass true for
					// the flag, like the other plain measured values.
					Add(PropertyName.Choke.MassRate,                            "MassRate"                                , CoreResourceStrings.MassRate, String.Empty, Unit.Mass_Rate, true,          result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.LiquidRate,                          "LiquidRate"                              , CoreResourceStrings.LiquidRate, String.Empty, Unit.Volume_Rate, true,      result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.PressureInletDerivativeFlowrate,     "PressureInletDerivativeFlowrate"         , CoreResourceStrings.InletPressureDerivativeOfFlowrate, String.Empty, Unit.S_Number, false, result, typeof(double), typeof(Choke));
					Add(PropertyName.Choke.PressureOutletDerivativeFlowrate,    "PressureOutletDerivativeFlowrate"        , CoreResourceStrings.OutletPressureDerivativeOfFlowrate, String.Empty, Unit.S_Number, false, result, typeof(double), typeof(Choke));
					// Critical and CriticalAverageQuality are the only entries typed as bool. Both
					// pass false for the flag and use Unit.S_Number as a placeholder category.
					Add(PropertyName.Choke.Critical,                            "Critical"                                , CoreResourceStrings.Critical, String.Empty, Unit.S_Number, false,          result, typeof(bool), typeof(Choke));
					Add(PropertyName.Choke.CriticalAverageQuality,              "CriticalAverageQuality"                  , CoreResourceStrings.Critical, String.Empty, Unit.S_Number, false,          result, typeof(bool), typeof(Choke));
					// This is the only entry whose report name, "CorrelationSolution", differs
					// from its property name. The value is a string, and the flag is true.
					Add(PropertyName.Choke.Correlation,                         "CorrelationSolution"                     , CoreResourceStrings.Correlation, String.Empty, Unit.S_Number, true,        result, typeof(string), typeof(Choke));
				}
				// Assigning the field is the last step inside the lock, so a non-null chokeVarMap
				// always refers to a dictionary that has been through every Add call above.
				chokeVarMap = result;
			}
		}

	}
}
