/*
 * Supplies the surface injection rate and surface injection pressure test parameters for a gas
 * lift valve system, in mass-rate and pressure units, each with its own validation rule. Each
 * wrapper gets its own GasLiftInjectionValveSystemTestParameterDefaultValueProvider. Its key is
 * the resource name that provider switches on, so the rate defaults to the well head's target
 * injection rate and the pressure to its surface gas pressure.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	public static class GasLiftInjectionValveSystemTestParameters
	{
		public static IEnumerable<ParameterWrapper> AllParameters()
		{
			var gasInjectionFlowRateParameterWrapper = ParameterWrapper.NewTestParameterWrapper(nameof(CoreStrings.WellCalibrationParameter_GasLift_SurfaceInjectionRate), CoreStrings.WellCalibrationParameter_GasLift_SurfaceInjectionRate, nameof(UnitStrings.MassRate), WellCalibrationValidationRules.GasLiftInjectionFlowRate(), new GasLiftInjectionValveSystemTestParameterDefaultValueProvider());
			var gasInjectionPressureParameterWrapper = ParameterWrapper.NewTestParameterWrapper(nameof(CoreStrings.WellCalibrationParameter_GasLift_SurfaceInjectionPressure), CoreStrings.WellCalibrationParameter_GasLift_SurfaceInjectionPressure, nameof(UnitStrings.Pressure), WellCalibrationValidationRules.SurfaceInjectionPressure(), new GasLiftInjectionValveSystemTestParameterDefaultValueProvider());

			yield return gasInjectionFlowRateParameterWrapper;
			yield return gasInjectionPressureParameterWrapper;
		}
	}
}
