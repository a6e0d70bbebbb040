/*
 * Declares the common shape of an operation: name, id and description, a flow rate condition with
 * its pressure and temperature, boundary condition, rate constraint and sensitivity children, and
 * associations to a model, a study, a context item and an option collection. IOperationExtension
 * builds on it with ids, a data source and run members.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IOperation
    {
        #region Fields
        [ModelChild()]
		IDomainObjectCollection<BoundaryPair> BoundaryConditions { get; }
        
        [ModelAssociation()]
        ModelItem Context { get; set; }
        
        [ModelProperty()]
        string Description { get; set; }
        
        /// <summary>
        /// The pressure and temperature that follow are plain doubles; this interface does not tie
        /// their use to the condition's value.
        /// </summary>
        [ModelProperty()]
        FlowRateCondition FlowRateCondition { get; set; }
        
        [ModelProperty()]
        double FlowRateConditionPressure { get; set; }
        
        [ModelProperty()]
        double FlowRateConditionTemperature { get; set; }
        
        [ModelAssociation()]
        Model Model { get; set; }
        
        [ModelProperty()]
        string Name { get; set; }
        
        [ModelProperty()]
        string OperationID { get; set; }
        
        /// <summary>
        /// obsolete see older versions
        /// </summary>
        [ModelAssociation()]
        OptionCollection Options { get; set; }
        
        /// <summary>
        /// Both RateConstraints and SensitivityList are get-only, so callers change their contents,
        /// not the collection instances.
        /// </summary>
        [ModelChild()]
		IDomainObjectCollection<RateConstraintItem> RateConstraints { get; }
        
        [ModelChild()]
		IDomainObjectCollection<SensitivityVariable> SensitivityList { get; }
        
        [ModelAssociation()]
        Study Study { get; set; }
        
        /// <summary>
        /// A plain flag; the interface does not say which rate fields it switches between.
        /// </summary>
        [ModelProperty()]
        bool UsePhaseRatio { get; set; }
        #endregion
    }
}
