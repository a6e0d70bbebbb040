namespace Velroren.Production.Ofm.Charts.Common.CurveFit
{
    /// <summary>
    /// Curve-fit regression kinds.
    /// </summary>
    public enum RegressionMethod
    {
        Exponential,
        Linear,
        Logarithmic,
        MovingAverage,
        Polynomial,
        PowerLaw
    }
}
