/*
 * Holds one matching-quality row for a calibration test: a display name, its measurement label,
 * and nullable measured, model, calibrated and normalized values with their differences, where
 * null means the value is absent.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
    public class WellCalibrationMatchingQualityData
    {
        public string Name { get; set; }
        public string Measurement { get; set; }
        public double? Measured { get; set; }
        public double? OriginalModel { get; set; }
        public double? OriginalModelDiff { get; set; }
        public double? Calibrated { get; set; }
        public double? CalibratedDiff { get; set; }
        public double? Normalized { get; set; }
        public double? NormalizedDiff { get; set; }

        public bool HasData
        {
            // Normalized values and diffs alone do not make a row count as populated.
            get { return Measured != null || OriginalModel != null || Calibrated != null;}
        }
    }
}
