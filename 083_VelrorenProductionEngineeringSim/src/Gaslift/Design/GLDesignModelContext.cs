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
    public class GLDesignModelContext : ModelContext
    {
        public GLDesignModelContext(GLDesignOperation operation)
            : base(operation.DurableId)
        {
        }

        protected GLDesignModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
