namespace Velroren.Production.Engineering.Simulation.NetworkSimulation
{
    using System;
    using System.Runtime.Serialization;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// Model context class containing model-dependent parameters.
    /// </summary>
    [Serializable]
    public class WellOptimizerModelContext : ModelContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WellOptimizerModelContext"/> class.
        /// </summary>
        /// <param name="operation">A Well Optimizer operation.</param>
        public WellOptimizerModelContext(WellOptimizerOperation operation)
            : base(operation.DurableId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WellOptimizerModelContext"/> class.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Serialization context.</param>
        protected WellOptimizerModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
