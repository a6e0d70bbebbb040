/*
 * Converts a result's involved entities to and from one compact string. Each entity becomes its
 * durable-id instance, entity id and entity type joined by a semicolon, and entities are joined by
 * a plus sign. When decoding, entity objects already held by a cached result are reused if their
 * durable ids match. New entities are built only otherwise, and that is the first point where the
 * lazily fetched accessor is needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;
namespace Velroren.Production.Engineering.ResultsDatabase.Helpers
{
    internal partial class InvolveEntityEncoder
    {
        private IDomainObjectHost Doh { get; }
        private IImplAccessor involvedEntityAccessor;
        /// <summary>
        /// Fetched from the domain object host on first use and kept afterwards, so an encoder that
        /// only reuses cached entities never asks for it.
        /// </summary>
        private IImplAccessor InvolvedEntityAccessor => involvedEntityAccessor ?? (involvedEntityAccessor = Doh.Admin.GetImplAccessor(dataSource, typeof(IImplInvolvedEntity)));

        private readonly INuDataSource dataSource;
        private const string PlusSignSeparator = "+";
        private const string SemiColumnSignSeparator = ";";
        public InvolveEntityEncoder(INuDataSource dataSource)
        {
            this.dataSource = dataSource;
            this.Doh = ServiceDirectory.GetService<IDomainObjectHost>();
        }
        /// <summary>
        /// Static, so it needs no data source. For two entities the result looks like
        /// "i1;e1;t1+i2;e2;t2", and an empty sequence gives an empty string.
        /// </summary>
        public static string Encode(IEnumerable<IImplInvolvedEntity> entities)
        {
            var entitiesStr = entities.Select(entity => string.Join(SemiColumnSignSeparator, new string[] {
                ((INuIdentifiable)entity).DurableId.Instance, entity.EntityId, entity.EntityType })
                );
            return string.Join(PlusSignSeparator, entitiesStr);
        }
        /// <summary>
        /// This is an iterator, so nothing is split or looked up until the caller enumerates it.
        /// Null or empty input yields nothing.
        /// </summary>
        public IEnumerable<IImplInvolvedEntity> Decode(IImplResult cachedResult, string involvedEntityStr)
        {
            if (string.IsNullOrEmpty(involvedEntityStr) == true)
            {
                yield break;
            }
            // Only the first character of each separator constant is used for splitting.
            var allRawEntities = involvedEntityStr.Split(PlusSignSeparator[0]);
            foreach (string rawEntityPair in allRawEntities)
            {
                var individialElements = rawEntityPair.Split(SemiColumnSignSeparator[0]);
                // Parts beyond the third are ignored, and pairs with fewer than three parts are
                // skipped. For example, "a;b;c+d;e" yields one entity.
                if (individialElements.Length >= 3)
                {
                    // The durable id is rebuilt with this encoder's data source id, because the
                    // string stores only the instance part.
                    DurableId id = new DurableId(dataSource.Id, individialElements[0]);
                    IImplInvolvedEntity foundEntity = null;
                    if (cachedResult != null)
                    {
                        foreach (IImplInvolvedEntity cachedEntity in cachedResult.InvolvedEntities)
                        {
                            if (((INuIdentifiable)cachedEntity).DurableId.Equals(id) == true)
                            {
                                foundEntity = cachedEntity;
                                break;
                            }
                        }
                    }
                    if (foundEntity == null)
                    {
                        foundEntity = new InvolvedEntityImpl(InvolvedEntityAccessor, dataSource, individialElements[0], individialElements[1], individialElements[2]);
                    }
                    yield return foundEntity;
                }
            }
        }
    }
}
