/*
 * Declares the settable inputs of a gas lift diagnostics run: the diagnostic kind, gas properties,
 * pressures, target injection rate and a throttling choice.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public interface IGLDiagnosticsOperation
	{
		GLDiagnosticType DiagnosticsType { get; set; }

		double GasSpecificGravity { get; set; }

		double MinValveInjectionDP { get; set; }

		double OutletPressure { get; set; }

		PressureGradientType PressureGradientType { get; set; }

		double SurfaceGasPressure { get; set; }

		double SurfaceGasTemperature { get; set; }

		double TargetInjectionRate { get; set; }

		Throttling ThrottlingOption { get; set; }
	}
}
