/*
 * Settings for a single-phase flow correlation: the correlation's name as a string, plus an AGA
 * drag factor, a C factor, and efficiencies for Panhandle A, Panhandle B and Weymouth.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISinglePhaseFlowCorrelation
	{
		double AGADragFactor { get; set; }
		
		double CFactor { get; set; }
		
		string Correlation { get; set; }
		
		double PanHandleAEfficiency { get; set; }
		
		double PanHandleBEfficiency { get; set; }
		
		double WeymouthEfficiency { get; set; }
	}
}
