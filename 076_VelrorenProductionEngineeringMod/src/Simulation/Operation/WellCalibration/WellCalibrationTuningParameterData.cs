/*
 * Holds one tuning-parameter row for a calibration test: a display name, its measurement label,
 * and nullable initial, optimized and normalized values with their diffs, where null means absent.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
    public class WellCalibrationTuningParameterData
    {
        public string Name { get; set; }
        public string Measurement { get; set; }
        public double? Initial { get; set; }
        public double? Optimized { get; set; }
        public double? OptimizedDiff { get; set; }
        public double? Normalized { get; set; }
        public double? NormalizedDiff { get; set; }

        public bool HasData
        {
            // Normalized values and diffs alone do not make a row count as populated.
            get { return Initial != null || Optimized != null; }
        }
    }
}
