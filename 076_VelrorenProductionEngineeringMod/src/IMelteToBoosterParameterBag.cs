/*
 * Declares the settable inputs for a booster setup: how many boosters run in parallel, which pump
 * model and data file describe them, and recirculation, speed limit and tuning values, each marked
 * ModelProperty.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IMelteToBoosterParameterBag
    {
        #region Fields
        /// <summary>
        /// Typed as int, so the count is whole, but nothing here sets a lower bound.
        /// </summary>
        [ModelProperty()]
        int NumberOfBoostersInParallel { get; set; }
        
        [ModelProperty()]
        string PumpDataFile { get; set; }
        
        [ModelProperty()]
        string PumpModel { get; set; }
        
        [ModelProperty()]
        double RecirculationFlowRate { get; set; }
        
        [ModelProperty()]
        double SpeedLimit { get; set; }
        
        [ModelProperty()]
        double TuningFactor { get; set; }
        #endregion
    }
}
