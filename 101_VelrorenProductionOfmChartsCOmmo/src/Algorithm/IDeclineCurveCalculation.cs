using System.Collections.Generic;

namespace Velroren.Production.Ofm.Charts.Common.Algorithm
{
    /// <summary>
    /// Decline evaluation with named parameters instead of positional arrays.
    /// </summary>
    public interface IDeclineCurveCalculation
    {
        double DeclineCalculationValue(double t, ParameterBase parameters);
        ParameterBase GetOptimizeParameters();
        void LoadDataPoints(IEnumerable<DataPoint> points);
    }
}
