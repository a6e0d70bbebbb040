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
    public class SystemPerformanceModelContext : ModelContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemPerformanceModelContext"/> class.
        /// </summary>
        /// <param name="operation">A System Performance operation.</param>
        public SystemPerformanceModelContext(SystemPerformanceOperation operation)
            : base(operation.DurableId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemPerformanceModelContext"/> class.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Serialization context.</param>
        protected SystemPerformanceModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
