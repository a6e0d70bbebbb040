using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Api
{
    public static class EntityExtensions
    {
        /// <summary>
        /// Given and entity, find all the wellbores that are inside this entity.
        /// This is implemented from a wellbore perspective.
        /// </summary>
        /// <param name="entity">Each entity</param>
        /// <returns>A collection of wellbores</returns>
        public static IEnumerable<Wellbore> Wellbores(this Entity entity)
        {
            List<Wellbore> wellbores = new List<Wellbore>();
            // Every wellbore in the workspace is tested, so the cost grows with the workspace
            // size, not with the size of the entity.
            foreach (var wellbore in entity.Workspace.Wellbores)
            {
                // The intersection holds only the completions this wellbore shares with the
                // entity; an empty intersection means the wellbore lies wholly outside and is
                // skipped.
                Entity wellboreEntity = wellbore.GetEntity().Intersect(entity);
                if (wellboreEntity.Completions.Any())
                {
                    // When every completion of the wellbore falls inside the entity, the existing
                    // wellbore object is returned as is; otherwise a new Wellbore limited to the
                    // intersected completions is built.
                    if (wellbore.Completions().Count() == wellboreEntity.Completions.Count())
                    {
                        wellbores.Add(wellbore);
                    }
                    else
                    {
                        var newWellboreEntity = new Wellbore(wellbore, wellboreEntity);
                        wellbores.Add(newWellboreEntity);
                    }
                }
            }
            // The list is fully built before returning, so later changes to the workspace do not
            // alter the result.
            return wellbores;
        }

        /// <summary>
        /// Given an Entity, Find all the CategoryValues that are inside this entity.
        /// </summary>
        /// <param name="entity">Each entity</param>
        /// <param name="categoryName">Name of a category</param>
        /// <returns>A collection of CategoryValues</returns>
        public static IEnumerable<CategoryValue> CategoryValues(this Entity entity, string categoryName)
        {
            // The category is looked up by name; a null result yields an empty collection rather
            // than an exception.
            Category category = entity.Workspace.Categories[categoryName];
            List<CategoryValue> catValues = new List<CategoryValue>();
            if (category != null)
            {
                foreach (CategoryValue c in category)
                {
                    Entity catEntity = c.GetEntity().Intersect(entity);
                    if (catEntity.Completions.Any())
                    {
                        // As with wellbores, a value wholly inside the entity is returned
                        // unchanged, and a partly covered value is replaced by a new CategoryValue
                        // restricted to the shared completions.
                        if (c.GetEntity().Completions.Count() == catEntity.Completions.Count())
                        {
                            catValues.Add(c);
                        }
                        else
                        {
                            var newCatValue = new CategoryValue(c, catEntity);
                            catValues.Add(newCatValue);
                        }
                    }
                }
            }
            return catValues;
        }
    }
}
