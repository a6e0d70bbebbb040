/*
 * Holds the inputs of a pressure-temperature profile operation: inlet and outlet pressures,
 * separate gas, liquid and mass flow-rate values with a FlowRateType selector, and the default
 * profile plot option.
 */
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IPressureTempProfileOperation
	{
		DefaultProfilePlot DefaultProfilePlotOption { get; set;}
	
		FlowRateType FlowRateType { get; set;}
		
		double GasFlowRate { get; set;}
	
		double InletPressure { get; set;}
		
		double LiquidFlowRate { get; set;}
		
		double MassFlowRate { get; set;}
	
		double OutletPressure { get; set;}
	}
}
