/*
 * Supplies the inlet pressure, inlet temperature, outlet pressure and outlet temperature test
 * parameters in that order, each with its own InletOutletPressureDefaultValueProvider. That
 * provider offers no default value. Once bound to a well head, it accepts only the inlet pair for
 * injection wells and only the outlet pair for other wells, so a given well uses two of the four.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	public static class InletOutletTestParameters
	{
		public static IEnumerable<ParameterWrapper> AllParameters()
		{
			// The keys are resource names taken with nameof and are the same strings
			// InletOutletPressureDefaultValueProvider.isValid compares against. Changing one here
			// needs the same change there.
			var inletPressureParameterWrapper = ParameterWrapper.NewTestParameterWrapper(nameof(CoreStrings.WellCalibrationParameter_Inlet_Pressure), CoreStrings.WellCalibrationParameter_Inlet_Pressure,
							nameof(Properties.UnitStrings.Pressure), WellCalibrationValidationRules.Pressure(true), new InletOutletPressureDefaultValueProvider());

			var inletTemperatureParameterWrapper = ParameterWrapper.NewTestParameterWrapper(nameof(CoreStrings.WellCalibrationParameter_Inlet_Temperature), CoreStrings.WellCalibrationParameter_Inlet_Temperature,
							nameof(Properties.UnitStrings.Temperature), WellCalibrationValidationRules.Temperature(true), new InletOutletPressureDefaultValueProvider());

			var outletPressureParameterWrapper = ParameterWrapper.NewTestParameterWrapper(nameof(CoreStrings.WellCalibrationParameter_Outlet_Pressure), CoreStrings.WellCalibrationParameter_Outlet_Pressure,
				nameof(Properties.UnitStrings.Pressure), WellCalibrationValidationRules.Pressure(true), new InletOutletPressureDefaultValueProvider());

			// Outlet temperature passes false to its temperature rule, while the other three
			// parameters pass true.
			var outletTemperatureParameterWrapper = ParameterWrapper.NewTestParameterWrapper(nameof(CoreStrings.WellCalibrationParameter_Outlet_Temperature), CoreStrings.WellCalibrationParameter_Outlet_Temperature,
				nameof(Properties.UnitStrings.Temperature), WellCalibrationValidationRules.Temperature(false), new InletOutletPressureDefaultValueProvider());

			yield return inletPressureParameterWrapper;
			yield return inletTemperatureParameterWrapper;
			yield return outletPressureParameterWrapper;
			yield return outletTemperatureParameterWrapper;
		}
	}
}
