/*
 * A named rate constraint tied to a boundary node and an operation. It carries separate gas,
 * liquid, mass, oil and water flow-rate values.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IRateConstraintItem
	{
		NamedItem BoundaryNode { get; set;}
		
		string ConstraintName { get; set;}
		
		double GasFlowRate { get; set;}
		
		double LiquidFlowRate { get; set;}
		
		double MassFlowRate { get; set;}
		
		double OilFlowRate { get; set;}

		Operation Operation { get; set;}
		
		double WaterFlowRate { get; set;}
	}
}
