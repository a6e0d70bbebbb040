/*
 * Supplies the downhole gauge test parameters for measured depth, pressure and temperature,
 * yielded in that order. None of them has a default value provider, so no default is offered from
 * the model.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	public static class GaugeTestParameters
	{
		public static IEnumerable<ParameterWrapper> AllParameters()
		{
			// The depth parameter uses the literal key "GaugeMD" and unit name "Position" instead
			// of resource names, and it has no validation rule.
			var gaugeMdParameterWrapper =
				ParameterWrapper.NewTestParameterWrapper("GaugeMD", CoreStrings.WellCalibrationParameter_Downhole_Gauge_MD,
					"Position", null, null);

			// Pressure and temperature pass false to their validation rule factories, as the
			// outlet temperature parameter does.
			var gaugePressureParameterWrapper =
				ParameterWrapper.NewTestParameterWrapper(nameof(CoreStrings.WellCalibrationParameter_Downhole_Gauge_Pressure), CoreStrings.WellCalibrationParameter_Downhole_Gauge_Pressure,
					nameof(UnitStrings.Pressure),
					WellCalibrationValidationRules.Pressure(false), null);

			var gaugeTemperatureParameterWrapper =
				ParameterWrapper.NewTestParameterWrapper(nameof(CoreStrings.WellCalibrationParameter_Downhole_Gauge_Temperature),
					CoreStrings.WellCalibrationParameter_Downhole_Gauge_Temperature,
					nameof(UnitStrings.Temperature),
					WellCalibrationValidationRules.Temperature(false), null);

			yield return gaugeMdParameterWrapper;
			yield return gaugePressureParameterWrapper;
			yield return gaugeTemperatureParameterWrapper;
		}
	}
}
