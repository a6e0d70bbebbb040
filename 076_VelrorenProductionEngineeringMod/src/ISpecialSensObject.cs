/*
 * Settings of a special sensitivity object, with its kind tagged by SensitivityType.
 * ISingleBranchOperation holds such objects for gas lift and inflow sensitivities. It carries a
 * fluid and inlet, outlet and surface gas conditions. It also has flow rates, injection-rate
 * bounds and a target rate, and a system variable type.
 */
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISpecialSensObject
	{
		Fluid Fluid { get; set; }

		double GasFlowRate { get; set; }

		double GasSpecificGravity { get; set; }

		double InletPressure { get; set; }

		double LiquidFlowRate { get; set; }

		double MassFlowRate { get; set; }

		double MaximumInjectionRate { get; set; }

		double MinimumInjectionRate { get; set; }

		double MinValveInjectionDP { get; set; }

		double OutletPressure { get; set; }

		SpecialSensObjectType SensitivityType { get; set; }

		double SurfaceGasPressure { get; set; }

		double SurfaceGasTemperature { get; set; }

		VariableType SystemVarType { get; set;}

		double TargetInjectionRate { get; set; }

	}
}
