/*
 * Declares the read-write inputs of a gas lift design operation: report header text, pressures,
 * rates, temperatures, gradients, valve catalog filters, and enum-typed choices of method. The
 * interface has no logic, and every member is a get/set property. Implementers therefore decide
 * storage, units and any validation, and callers can set values in any order. IGLDipOperation and
 * IGLResponseOperation declare only names and types that also appear here. A single implementation
 * can therefore satisfy those contracts with the same properties.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGLDesignOperation
	{
		double BracketingSpacing { get; set; }

		string Company { get; set; }

		string Department { get; set; }

		string DesignEngineer { get; set; }

		DesignMethodType DesignMethodType { get; set; }

		DesignSpacingType DesignSpacingType { get; set; }

		double DischargeCoefficient { get; set; }

		string Field { get; set; }

		double GasSpecificGravity { get; set; }

		double KickoffPressure { get; set; }

		double LiquidLevelTop { get; set; }

		double LiquidProdRate { get; set; }

		double LoadingDP { get; set; }

		double LocatingDpValve { get; set; }

		string Manufacturer { get; set; }

		double MaxInjectonTVD { get; set; }

		double MinPortDiamaeter { get; set; }

		double MinSurfaceClosePD { get; set; }

		double MinUnloadingLiqRate { get; set; }

		double MinValveInjectionDP { get; set; }

		double MinValveSpacing { get; set; }

		NitrogenTemperatureCorrectionType NitrogenCorrectionType { get; set; }

		double OperatingInjPressure { get; set; }

		double OperatingProdPressure { get; set; }

		double OperatingValveDP { get; set; }

		string OperatingValveSeries { get; set; }

		OperatingValvesType OperatingValvesType { get; set; }

		bool OrificeAtOpValveLoc { get; set; }

		/// <summary>
		/// Uses the same UnloadingTempType enum as TopUnloadingTempType, so the two settings pick
		/// from one set of options but are stored separately.
		/// </summary>
		UnloadingTempType OtherUnloadingTempType { get; set; }

		double OutletPressure { get; set; }

		bool OverrideOrificeCd { get; set; }

		double PortSize { get; set; }

		double PressureDrop { get; set; }

		PressureGradientType PressureGradientType { get; set; }

		ProdPressureCurveType ProdPressCurveType { get; set; }

		/// <summary>
		/// Fully qualified because this file has no using System directive.
		/// </summary>
		System.DateTime ReportDate { get; set; }

		string Series { get; set; }

		SolutionPointType SolutionPointType { get; set; }

		double SubtractPFromPtro { get; set; }

		double SurfaceClosePD { get; set; }

		double SurfaceGasTemperature { get; set; }

		double SurfaceOffset { get; set; }

		double SurfaceOffsetDP { get; set; }

		double TargetInjectionRate { get; set; }

		double TestRackTemperature { get; set; }

		UnloadingTempType TopUnloadingTempType { get; set; }

		TopValveLocationType TopValveLocationType { get; set; }

		double TransferFactorpProd { get; set; }

		double TransferFactorpProdpInj { get; set; }

		TransferFactorType TransferFactorType { get; set; }

		TransferGradientDPType TransferGradientDPType { get; set; }

		TransferGradientType TransferGradientType { get; set; }

		TreatTransferGradientType TreatTransferGradientType { get; set; }

		double UnloadingGradient { get; set; }

		double UnloadingProdPressure { get; set; }

		bool UseBracketingOption { get; set; }

		double ValveSize { get; set; }

		string ValveType { get; set; }

		bool WellAbsorbsFluid { get; set; }

		string WellName { get; set; }
	}
}
