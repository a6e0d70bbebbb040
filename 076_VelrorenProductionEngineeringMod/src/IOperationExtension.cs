namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
    using System;
    using System.Collections.Generic;
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    /// <summary>
    /// Runtime view of an operation, adding identity, data source and result options.
    /// </summary>
    public interface IOperationExtension : IOperation
    {
        #region Fields
        int Id { get; set; }
        
        /// <summary>
        /// DurableId is read-only, unlike the settable Id.
        /// </summary>
        DurableId DurableId { get; }
        
        INuDataSource DataSource { get; }

        /// <summary>
        /// The key that the engine's command line names the operation by (its first argument).
        /// </summary>
        string OperationKey { get; }
        
        /// <summary>
        /// When true, results are kept even if the run does not finish.
        /// </summary>
        bool RetrievePartialResults { get; set; }
        
        /// <summary>
        /// Any additional output variables desired, beyond the default set.
        /// </summary>
        IEnumerable<IOutputVariable> AdditionalOutputVariables { get; }
        #endregion
        
        #region Methods
        /// <summary>
        /// Adds the extra output variable names to the list passed in.
        /// </summary>
        void AddAdditionalVariablesToResults(List<string> systemVarList);
        #endregion
        
        #region Properties
        /// <summary>
        /// Enumerates the additional scalar results that should be displayed in the results grid.
        /// Tuple holds the name of the variable to display, the declared JSON type, and the value
        /// to display.
        /// </summary>
        IEnumerable<Tuple<string, string, double>> AdditionalScalarResults { get; }
        #endregion
        
        #region Methods
        /// <summary>
        /// The collection must not be null; it receives the loaded pairs, and each transaction
        /// comes from the factory.
        /// </summary>
        void LoadBoundaryConditionsFromModel(Func<INuTransaction> transFactory, [NotNull()] ICollection<BoundaryPair> boundaryPairs);
        /// <summary>
        /// Redeclares object.GetType so it is reachable through the interface.
        /// </summary>
        Type GetType();
        #endregion
    }
}
