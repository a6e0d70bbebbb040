using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>
    /// Logical Network Model Context.
    /// </summary>
    [Serializable]
    public class LogicalNetworkModelContext : ModelContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogicalNetworkModelContext"/> class.
        /// </summary>
        /// <param name="network">The network.</param>
        public LogicalNetworkModelContext(Network network)
            : base(network.DurableId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogicalNetworkModelContext"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/>.</param>
        /// <param name="context">The <see cref="StreamingContext"/>.</param>
        protected LogicalNetworkModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
