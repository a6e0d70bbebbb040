/*
 * Binds a serializable model context to a well-curves operation, keyed by that operation's durable
 * identifier.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
using System;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Simulation.WellCurves
{
    [Serializable]
    public class WellCurvesModelContext : ModelContext
    {
        public WellCurvesModelContext(WellCurvesOperation operation) : base(operation.DurableId)
        {
        }

        /// <summary>
        /// Deserialization constructor: the base restores all state, since this class declares no
        /// fields.
        /// </summary>
        protected WellCurvesModelContext(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
