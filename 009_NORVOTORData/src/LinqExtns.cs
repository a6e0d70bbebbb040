namespace NORVOTOR.Data
{
    using System;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Linq;

    /// <summary>
    /// Class for extensions.
    /// </summary>
    public static class LinqExtns
    {
        /// <summary>
        /// Gets the context.
        /// </summary>
        /// <param name="entity">The Entity.</param>
        /// <returns>The underlying entity connection.</returns>
        public static ObjectContext GetContext(this IEntityWithRelationships entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // We just need a single related end.
            IRelatedEnd related = entity.RelationshipManager.GetAllRelatedEnds().FirstOrDefault();
            // Without a related end, the context cannot be reached this way.
            if (related == null)
            {
                throw new Exception("No relationships found");
            }

            // A related end that yields no ObjectQuery is treated as detached.
            ObjectQuery relatedQuery = related.CreateSourceQuery() as ObjectQuery;
            if (relatedQuery == null)
            {
                throw new Exception("The entity is detached");
            }

            // Every related end's source query shares the entity's own context, so any one of them
            // is enough.
            return relatedQuery.Context;
        }

        /// <summary>
        /// Gets the PSEntities.
        /// </summary>
        /// <param name="entity">The Entity.</param>
        /// <returns>The PSEntities that own the entity.</returns>
        public static PSEntities.PSEntities GetPSEntities(this IEntityWithRelationships entity)
        {
            // Returns null when the context is some other ObjectContext type. It still throws for
            // a null, detached or relationship-less entity.
            return entity.GetContext() as PSEntities.PSEntities;
        }

        /// <summary>
        /// Gets the SQL query that will be executed for the query.
        /// </summary>
        /// <param name="query">The query we want a representation for.</param>
        /// <returns>A query represented as SQL.</returns>
        public static string GetSQLQuery(this IQueryable query)
        {
            var objectQuery = query as ObjectQuery;
            // Queries that are not ObjectQuery give an empty string rather than an exception.
            return objectQuery != null ? objectQuery.ToTraceString() : string.Empty;
        }
    }
}
