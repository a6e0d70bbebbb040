using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api
{
    public static class EntitySourceExtensions
    {
        /// <summary>
        /// Get the entity of the source. 
        /// </summary>
        /// <param name="source"> Entity source </param>
        /// <returns>Entity for the source</returns>
        public static Entity GetEntity(this IEntitySource source)
        {
            // A null source gives null rather than throwing.
            return source != null ? source.GetSourcedObject() : null;
        }

        /// <summary>
        /// Get the completions of the entity.
        /// </summary>
        /// <param name="source"> the Entity source. </param>
        /// <returns> Collection of read only completions.</returns>
        public static IEnumerable<Completion> Completions(this IEntitySource source)
        {
            // GetEntity tolerates a null source, so this returns null instead of an empty
            // sequence.
            Entity entity = source.GetEntity();

            return entity == null ? null : entity.Completions;
        }
    }
}
