/*
 * Declares one flow correlation with a name and source as strings and friction and holdup factors.
 * Its two associations point back to a calibration operation, one from its horizontal list and one
 * from its vertical list.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IMultiPhaseFlowCorrelation
    {
        #region Fields
        /// <summary>
        /// The only member with no model attribute; it exposes raw data as a get-only Stream.
        /// </summary>
        System.IO.Stream BlobData { get; }
        
        [ModelProperty()]
        string Correlation { get; set; }
        
        [ModelProperty()]
        string CorrelationSource { get; set; }
        
        [ModelProperty()]
        double FrictionFactor { get; set; }
        
        [ModelAssociationWithNuTrace()]
        ModelCalibrationOperation HModelCalibrationOperation { get; set; }
        
        [ModelProperty()]
        double HoldupFactor { get; set; }
        
        [ModelAssociationWithNuTrace()]
        ModelCalibrationOperation VModelCalibrationOperation { get; set; }
        #endregion
    }
}
