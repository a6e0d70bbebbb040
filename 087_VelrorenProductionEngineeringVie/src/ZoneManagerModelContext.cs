/*
 * Ties a serializable zone manager context to a model through the model's durable id, with
 * base-class deserialization support.
 */
using System.Runtime.Serialization;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Views
{
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;
    [System.Serializable]
    public class ZoneManagerModelContext : ModelContext
    {
        /// <summary>
        /// Only the model's durable id reaches the base; the model object itself is not kept.
        /// </summary>
        public ZoneManagerModelContext(Model model) : base(model.DurableId)
        {
        }

        protected ZoneManagerModelContext(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
