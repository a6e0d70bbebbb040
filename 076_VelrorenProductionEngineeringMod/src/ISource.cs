/*
 * Describes a source attached to a WellHead parent: its associated black oil, compositional or MFL
 * fluid, a get-only fluid collection, and pressure and temperature. It also carries gas, liquid
 * and mass rates with a selected rate type, and ratio values with water cut. Flags switch fluid
 * overrides and PQ curve use.
 */
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface ISource
	{
		BlackOilFluid AssociatedBlackOilFluid { get; set; }

		CompositionalFluid AssociatedCompositionalFluid { get; set; }

		MFLFluid AssociatedMFLFluid{ get; set; }

		IDomainObjectCollection<Fluid> Fluids { get; }

		double GasFlowRate { get; set; }

		double GLR { get; set; }

		double GOR { get; set; }

		double GWR { get; set; }

		double LGR { get; set; }

		double LiquidFlowRate { get; set; }

		double MassFlowRate { get; set; }

		double OGR { get; set; }
	
		bool OverridesInitialized { get; set; }

		WellHead Parent { get; set; }
		
		PQCurve PQCurve { get; set; }
		
		/// <summary>
		/// Source pressure
		/// </summary>
		double Pressure { get; set; }

		FlowRateType SelectedRateType { get; set; }

		/// <summary>
		/// Source temperature
		/// </summary>
		double Temperature { get; set; }

		bool UseFluidOverrides { get; set; }

		/// <summary>
		/// Despite the Use prefix, UseGasRatio and UseWaterRatio are enum-typed selectors
		/// (GasOilRatioType, GasWaterRatioType), not booleans.
		/// </summary>
		GasOilRatioType UseGasRatio { get; set; }

		bool UsePQCurve { get; set; }

		GasWaterRatioType UseWaterRatio { get; set; }

		double WaterCut { get; set; }

		double WGR { get; set; }
	}
}
