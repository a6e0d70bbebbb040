using PipesimCSLink;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class SinglePointCalibration
    {
        /// <summary>
        /// The property plots the calibration charts offer: the ones the engine's tuning plot data
        /// holds for this calibration. A dead-oil calibration gets the gas plots only, any other
        /// the oil plots as well.
        /// </summary>
        public TuningPlotType[] PossibleTuningPlotTypes =>
            CalibrationFluidType == CalibrationFluidType.Dead
                ? new[] { TuningPlotType.GasZFactor, TuningPlotType.GasDensity, TuningPlotType.GasViscosity }
                : new[]
                {
                    TuningPlotType.BubblePoint, TuningPlotType.SolutionGOR, TuningPlotType.OilFVF, TuningPlotType.OilDensity,
                    TuningPlotType.OilViscosity, TuningPlotType.DeadOilViscosity, TuningPlotType.GasZFactor,
                    TuningPlotType.GasDensity, TuningPlotType.GasViscosity
                };
    }
}
