/*
 * Declares the read-write inputs of a gas lift response operation. It matches IGLDipOperation
 * except that it has no nitrogen temperature correction choice.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGLResponseOperation
	{
		DesignSpacingType DesignSpacingType { get; set; }

		double GasSpecificGravity { get; set; }

		double LiquidProdRate { get; set; }

		double MaxInjectonTVD { get; set; }

		double MinValveInjectionDP { get; set; }

		double OperatingInjPressure { get; set; }

		double OutletPressure { get; set; }

		PressureGradientType PressureGradientType { get; set; }

		SolutionPointType SolutionPointType { get; set; }

		double SurfaceGasTemperature { get; set; }

		double TargetInjectionRate { get; set; }

		bool UseBracketingOption { get; set; }
	}
}
