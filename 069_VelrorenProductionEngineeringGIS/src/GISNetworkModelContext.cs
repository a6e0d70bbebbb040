/*
 * Identifies a network within the UI's model contexts by passing its durable id to the base
 * context, which can be serialized and rebuilt through the serialization constructor.
 */
using System;
using System.Runtime.Serialization;

using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.GISNetwork
{
    [Serializable]
    public class GISNetworkModelContext : ModelContext
    {
        #region Constructor

        /// <summary>
        /// A null network throws here, before the base constructor runs.
        /// </summary>
        public GISNetworkModelContext(Network network)
            : base(network.DurableId)
        {
        }

        /// <summary>
        /// Serialization constructor that hands all restored state to the base class.
        /// </summary>
        protected GISNetworkModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        #endregion
    }
}
