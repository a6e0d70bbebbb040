/*
 * Declares the settable inputs for a wet gas compressor setup: cooler models and duties upstream
 * and downstream, a maximum temperature, a parallel booster count, a pump model, and
 * recirculation, speed set point and tuning values, all marked ModelProperty.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    /// <summary>
    /// Interface for wet gas compressor parameters.
    /// </summary>
    public interface IMelteToWetGasCompressorParameterBag
    {
        #region Fields
        [ModelProperty()]
        double DownstreamCoolerDuty { get; set; }
        
        [ModelProperty()]
        string DownstreamCoolerModel { get; set; }
        
        [ModelProperty()]
        double MaxTemperature { get; set; }
        
        /// <summary>
        /// Has the same name and int type as the member in IMelteToBoosterParameterBag, but the two
        /// interfaces are not related by inheritance, so a class needs both to be used as either.
        /// </summary>
        [ModelProperty()]
        int NumberOfBoostersInParallel { get; set; }
        
        [ModelProperty()]
        string PumpModel { get; set; }
        
        [ModelProperty()]
        double RecirculationRate { get; set; }
        
        [ModelProperty()]
        double SpeedSetPoint { get; set; }
        
        [ModelProperty()]
        double TuningFactor { get; set; }
        
        [ModelProperty()]
        double UpstreamCoolerDuty { get; set; }
        
        [ModelProperty()]
        string UpstreamCoolerModel { get; set; }
        #endregion
    }
}
