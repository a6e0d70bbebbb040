/*
 * Copies entities of one catalog type from an import service into a target service. Subclasses
 * supply one filter that selects what to import and another that finds an existing match in the
 * target. All saves and deletes run inside one event scope on the target, so they are reported in
 * a single CatalogChanged event.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Catalogs
{
    public abstract class CatalogImporter<TCatalogEntity>
        where TCatalogEntity : class, ICatalogEntity
    {
        public void Execute(ICatalogDataService importDataService, ICatalogDataService targetDataService, bool ignoreDuplicates)
        {
            // ToList loads every entity, with forward navigation properties included, before the
            // scope opens.
            var userDefinedEntities = importDataService.Get<TCatalogEntity>(GetImportFilter(), true).ToList();

            using (targetDataService.NewEventScope())
            {
                foreach (var userDefinedEntity in userDefinedEntities)
                {
                    TCatalogEntity entity = userDefinedEntity;
                    Expression<Func<TCatalogEntity, bool>> duplicateFilter = GetDuplicateFilter(entity);
                    var duplicates = targetDataService.Get(duplicateFilter).ToArray();
                    if (!duplicates.Any())
                    {
                        targetDataService.Save(entity.Clone() as TCatalogEntity);
                    }
                    else
                    {
                        // With ignoreDuplicates true the entity is skipped; otherwise only the
                        // first match is deleted and a clone saved, so any further match stays.
                        // Example: with three imported entities, one of which has a match,
                        // ignoreDuplicates true gives two saves.
                        if (!ignoreDuplicates)
                        {
                            targetDataService.Delete(duplicates.First());
                            targetDataService.Save(entity.Clone() as TCatalogEntity);
                        }
                    }
                }
            }
        }

        public virtual bool AnyUserDefinedData(ICatalogDataService importDataService)
        {
            return importDataService.Any<TCatalogEntity>(x => x.UserDefined == 1);
        }

        protected abstract Expression<Func<TCatalogEntity, bool>> GetImportFilter();
        protected abstract Expression<Func<TCatalogEntity, bool>> GetDuplicateFilter(TCatalogEntity catalogEntity);
    }
}
