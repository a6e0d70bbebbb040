/*
 * Declares settable correlation choices for calibration: gas Z, gas viscosity, live oil viscosity,
 * oil FVF and solution gas, each typed by its own correlation enum.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IBlackOilCalibration
    {
        GasZCorrelation GasCompressCorrelation { get; set; }
        GasViscosityCorrelation GasViscCorrelation { get; set; }
        LiveOilViscosityCorrelation LiveOilViscCorrelation { get; set; }
        OilDensityCorrelation OilFVFCorrelation { get; set; }
        SolutionGasCorrelation SolutionGas { get; set; }
    }
}
