/*
 * Declares a nodal analysis: its limits, a measurement point, outflow fluid and system
 * sensitivities, and an outlet pressure.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface INodalAnalysisOperation
    {
        #region Fields
        /// <summary>
        /// Marked ModelProperty, not ModelChild, so the whole NodalAnalysisLimits object is set
        /// through this setter.
        /// </summary>
        [ModelProperty()]
        NodalAnalysisLimits Limits { get; set; }
        
        [ModelProperty()]
        MeasurementPoint MeasurementPoint { get; set; }
        
        [ModelProperty()]
        SpecialSensObject OutflowFluidSensitivity { get; set; }
        
        [ModelProperty()]
        SpecialSensObject OutflowSystemSensitivity { get; set; }
        
        [ModelProperty()]
        double OutletPressure { get; set; }
        #endregion
    }
}
