/*
 * Inputs of a system analysis operation: inlet and outlet pressures, gas, liquid and mass flow
 * rates with a FlowRateType selector, and the sensitivity method.
 */
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISystemAnalysisOperation
	{
		FlowRateType FlowRateType { get; set; }

		double GasFlowRate { get; set; }

		double InletPressure { get; set; }

		double LiquidFlowRate { get; set; }

		double MassFlowRate { get; set; }

		double OutletPressure { get; set; }

		SystemSensitivityMethod SensitivityMethod { get; set; }
	}
}
