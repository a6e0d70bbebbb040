// Written for this build: the first commit's forecast curve builder records the working forecast's
// points in this range and sets the chart limits from it, but no part holds it.
namespace Velroren.Production.Ofm.Charts.DeclineCurves.Generators
{
    /// <summary>
    /// The extent of the working forecast: its largest X and the Y of its last point.
    /// </summary>
    public class ForecastRange
    {
        private int count;

        public double MaxXValue { get; private set; } = double.NaN;

        public double LastYValue { get; private set; } = double.NaN;

        /// <summary>Takes in one point of the forecast, in order.</summary>
        public void SetRange(double xValue, double yValue)
        {
            count++;
            if (double.IsNaN(MaxXValue) || xValue > MaxXValue)
            {
                MaxXValue = xValue;
            }

            LastYValue = yValue;
        }

        /// <summary>True once a point was taken in.</summary>
        public bool IsValid()
        {
            return count > 0;
        }
    }
}
