using System;
using System.ComponentModel.DataAnnotations;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Interface for RodPump
	/// </summary>
	public interface IRodPump
	{
		/// <summary>
		/// Selects which basis supplies the pump performance data.
		/// </summary>
		RodPumpPerformanceDataBasisType BasisType { get; set; }
		
		/// <summary>
		/// Efficiency if the separator is gas type. If the separator is liquid type, the value is fixed to 1.
		/// </summary>
		double GasSeparatorEfficiency { get; set; }
		
		/// <summary>
		/// If true, all gas exiting the pump journey will recombine with the liquid phase at the well head equipment, where the well head
		/// exit pressure equals the surface pressure.  This results in all the gas being returned and the remaining journey being calculated as a single 
		/// phase.  If false, the remainder of the journey following the pump will be calculated as a multiphase problem, and gas will be carried to the outlet 
		/// node.  Note this only impacts the output variables of the pump and has no discernible impact on the calculations.
		/// </summary>
		bool HasGasRecombinedAtWellHead { get; set; }
		
		/// <summary>
		/// Switch that turns on the gas separator.
		/// </summary>
		bool HasGasSeparator { get; set; }
		
		/// <summary>
		/// Maximum pressure difference that the pump is capable of providing.
		/// </summary>
		double MaxDP { get; set; }
		
		/// <summary>
		/// Maximum amount of power that the pump is capable of providing.
		/// </summary>
		double MaxPower { get; set; }
		
		/// <summary>
		/// Flow rate at nominal speed.
		/// </summary>
		double NominalFlowRate { get; set; }
		
		/// <summary>
		/// Diameter of the pump's plunger.
		/// </summary>
		double PlungerDiameter { get; set; }
		
		/// <summary>
		/// Efficiency of the pump expressed in percentage.
		/// </summary>
		double PumpEfficiency { get; set; }
		
		/// <summary>
		/// If the pump is fixed to rod, this field is used to specify the diameter of the rod.
		/// </summary>
		double RodDiameter { get; set; }
		
		/// <summary>
		/// The coefficient of slip indicates the proportion of liquid present that is flowing back down the pump and does not contribute flow. Typical range: 0.05-0.25
		/// </summary>
		double SlipCoefficient { get; set; }
		
		/// <summary>
		/// Length of the stroke.
		/// </summary>
		double StrokeLength { get; set; }
		
		/// <summary>
		/// Describes the rotation speed of the pump.
		/// </summary>
		double StrokesPerMinute { get; set; }
		
		/// <summary>
		/// Boolean indicating if the viscosity correction model will be use.
		/// </summary>
		bool UseViscosityCorrection { get; set; }
	}
}
