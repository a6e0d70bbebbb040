namespace Velroren.Production.Engineering.Simulation.ModelCalibration
{
    using System;
    using System.Runtime.Serialization;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

    /// <summary>
    /// Model context class containing model-dependent parameters.
    /// </summary>
    [Serializable]
    public class DataComparisonOperationModelContext : ModelContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataComparisonOperationModelContext"/> class.
        /// </summary>
        /// <param name="operation">A data comparison operation.</param>
        public DataComparisonOperationModelContext(DataComparisonOperation operation)
            : base(operation.DurableId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataComparisonOperationModelContext"/> class.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Serialization context.</param>
        protected DataComparisonOperationModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
