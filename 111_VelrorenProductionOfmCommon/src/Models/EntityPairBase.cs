// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using Velroren.Production.Ofm.Api;

namespace Velroren.Production.Ofm.Common.Models
{
    /// <summary>
    /// An entity together with the entity it is compared with or was split from (or null).
    /// </summary>
    public class EntityPairBase
    {
        public EntityPairBase()
        {
        }

        public EntityPairBase(Entity entity, Entity parentEntity)
        {
            Entity = entity;
            ParentEntity = parentEntity;
        }

        public Entity Entity { get; set; }

        public Entity ParentEntity { get; set; }

        /// <summary>
        /// The key of a pair: the entity's path and the parent's path (empty without a parent),
        /// joined by "|", so every key has two parts.
        /// </summary>
        public static string CreateString(Entity entity, Entity parentEntity)
        {
            return (entity?.Path ?? string.Empty) + "|" + (parentEntity?.Path ?? string.Empty);
        }

        public override string ToString()
        {
            return CreateString(Entity, ParentEntity);
        }
    }
}
