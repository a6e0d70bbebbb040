using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Simulation.Gaslift.Design
{
    /// <summary>
    /// A serializable context keyed by the operation's DurableId, so a saved view follows that
    /// operation.
    /// </summary>
    [Serializable]
    public class GLDipModelContext : ModelContext
    {
        public GLDipModelContext(GLDipOperation operation)
            : base(operation.DurableId)
        {
        }

        protected GLDipModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
