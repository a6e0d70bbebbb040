/*
 * Serializable model context for a gas-lift diagnostics operation; the public constructor keys the
 * base ModelContext by the operation's DurableId, and the protected constructor restores it during
 * deserialization.
 */
using System;
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Simulation.Gaslift
{
    [Serializable]
    public class GLDiagnosticsModelContext : ModelContext
    {
        public GLDiagnosticsModelContext(GLDiagnosticsOperation operation)
            : base(operation.DurableId)
        {
        }
        protected GLDiagnosticsModelContext(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
