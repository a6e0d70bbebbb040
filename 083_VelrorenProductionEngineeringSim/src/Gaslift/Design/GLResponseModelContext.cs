using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design
{
    /// <summary>
    /// Context identity comes from the operation's DurableId, so a null operation throws before the
    /// base constructor runs. Keep the protected (info, context) constructor, since deserialization
    /// rebuilds the object through it.
    /// </summary>
    [Serializable]
    public class GLResponseModelContext : ModelContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GLResponseModelContext"/> class.
        /// </summary>
        /// <param name="operation">The parent <see cref="GLResponseOperation" />.</param>
        public GLResponseModelContext(GLResponseOperation operation)
            : base(operation.DurableId)
        {
        }

        /// <summary>
        /// Used in deserialization.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        protected GLResponseModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
