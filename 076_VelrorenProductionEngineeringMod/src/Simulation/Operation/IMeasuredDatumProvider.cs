
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// One measured point along a flowline; values are in fixed units, so convert before comparing
    /// them with user data.
    /// </summary>
    public interface IMeasuredDatumProvider
    {
        /// <summary>
        /// Gets the distance measure.
        /// </summary>
        double Distance { get; } // always in meters

        /// <summary>
        /// Gets the pressure value.
        /// </summary>
        double? Pressure { get; }  // always in bara

        /// <summary>
        /// Gets the temperature value.
        /// </summary>
        double? Temperature { get; }  // always in degC

        /// <summary>
        /// Gets the liquid holdup value.
        /// </summary>
        double? LiquidHoldup { get; }  // always none
    }
}
