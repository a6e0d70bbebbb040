/*
 * Pairs an entity with its parent, adding identifier views of both and a settable IsFromCurrent
 * flag.
 */
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Models;

namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
    public class EntityPair : EntityPairBase
    {
        /// <summary>
        /// Computed on each read through ToEntityIdentifier rather than stored.
        /// </summary>
        public EntityIdentifier EntityIdentifier => Entity.ToEntityIdentifier();
        public EntityIdentifier ParentEntityIdentifier => ParentEntity.ToEntityIdentifier();
        public bool IsFromCurrent { get; set; }

        public EntityPair()
        {
        }
        public EntityPair(Entity entity, Entity parentEntity) 
            : base(entity, parentEntity)
        {
        }
    }
}
