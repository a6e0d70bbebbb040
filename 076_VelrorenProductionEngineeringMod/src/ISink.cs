/*
 * Sink boundary values: a pressure plus gas, liquid and mass flow rates, with FlowrateType
 * recording the selected rate kind.
 */
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISink
	{
		FlowRateType FlowrateType { get; set;}

		double GasFlowRate { get; set;}

		double LiquidFlowRate { get; set;}

		double MassFlowRate { get; set;}

		double Pressure { get; set;}
	}
}
