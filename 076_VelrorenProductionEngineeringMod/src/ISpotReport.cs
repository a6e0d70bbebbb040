/*
 * Spot report options: boolean switches for content such as composition details, flow map, heat
 * transfer, pigging or slugging values, plus a Custom flag with keyword and report name strings.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISpotReport
	{
		bool CompositionDetails { get; set;}
		
		bool CumulativeValues { get; set;}
		
		bool Custom { get; set;}
		
		string CustomKeywords { get; set;}
		
		string CustomReportName { get; set;}
		
		bool FlowingFluid { get; set;}
		
		bool FlowMap { get; set;}
		
		bool HeatTransferValues { get; set;}
		
		bool MultiPhaseFlowValues { get; set;}
		
		bool PhaseEnvelope { get; set;}
		
		bool PiggingValues { get; set;}
		
		bool SluggingValues { get; set;}
		
		bool StockTankFluid { get; set;}
	}
}
