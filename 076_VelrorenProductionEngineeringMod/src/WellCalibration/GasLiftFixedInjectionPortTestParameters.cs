/*
 * Supplies the single test parameter for gas lift through fixed injection ports: an injection flow
 * rate in mass-rate units, checked by the gas lift injection rule. Its key is the
 * FixedPorts_InjectionRate resource name, which its default provider checks before offering the
 * injection's gas rate.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
	public static class GasLiftFixedInjectionPortTestParameters
	{
		public static IEnumerable<ParameterWrapper> AllParameters()
		{
			ParameterWrapper gasInjectionFlowRateParameterWrapper = ParameterWrapper.NewTestParameterWrapper(nameof(CoreStrings.WellCalibrationParameter_FixedPorts_InjectionRate), CoreStrings.WellCalibrationParameter_GasLift_InjectionFlowrate, nameof(UnitStrings.MassRate), WellCalibrationValidationRules.GasLiftInjectionFlowRate(), new GasLiftFixedInjectionPortsTestParameterDefaultValueProvider());

			yield return gasInjectionFlowRateParameterWrapper;
		}
	}
}
