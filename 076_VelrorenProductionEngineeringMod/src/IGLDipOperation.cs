/*
 * Declares the read-write inputs of a gas lift dip operation. Each name and type here also appears
 * in IGLDesignOperation, so one class can implement both with shared properties.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGLDipOperation
	{
		DesignSpacingType DesignSpacingType { get; set; }

		double GasSpecificGravity { get; set; }

		double LiquidProdRate { get; set; }

		double MaxInjectonTVD { get; set; }

		double MinValveInjectionDP { get; set; }

		NitrogenTemperatureCorrectionType NitrogenCorrectionType { get; set; }

		double OperatingInjPressure { get; set; }

		double OutletPressure { get; set; }

		PressureGradientType PressureGradientType { get; set; }

		SolutionPointType SolutionPointType { get; set; }

		double SurfaceGasTemperature { get; set; }

		double TargetInjectionRate { get; set; }

		bool UseBracketingOption { get; set; }
	}
}
