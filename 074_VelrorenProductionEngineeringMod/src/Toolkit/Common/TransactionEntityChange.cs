/*
 * Records, for one object in one transaction, the changes made to each of its attributes, keyed by
 * attribute definition. Redo and Undo resolve the object in a given data source and replay every
 * recorded property change on it.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    public class TransactionEntityChange
    {
        public readonly DurableId AffectedObjectId;
        public readonly IEntityDefinition Entity;

        /// <summary>
        /// One entry per attribute, so repeated writes to the same attribute collapse into a single
        /// change.
        /// </summary>
        private readonly ConcurrentDictionary<IAttributeDefinition, TransactionEntityPropertyChange> _propertyChangeMap = new ConcurrentDictionary<IAttributeDefinition, TransactionEntityPropertyChange>();
        public IEnumerable<TransactionEntityPropertyChange> PropertyChanges { get { return _propertyChangeMap.Values; } }

        internal TransactionEntityChange(DurableId affectedObjectId, IEntityDefinition entity)
        {
            AffectedObjectId = affectedObjectId;
            Entity = entity;
        }

        internal void AddOrUpdatePropertyChange(IAttributeDefinition attribute, string propertyName, object oldValue, object newValue)
        {
            // GetOrAdd keeps the first entry's OldValue, and NewValue is then overwritten. For
            // example, writes of 1 to 2 and then 2 to 3 leave OldValue 1 and NewValue 3.
            var change = _propertyChangeMap.GetOrAdd(attribute, x => new TransactionEntityPropertyChange(attribute, propertyName, oldValue, newValue));
            change.NewValue = newValue;
        }

        internal void Redo(INuDataSource dataSource)
        {
            // If the id does not resolve, or resolves to something that is not an
            // IDictionaryObjectEx, nothing is replayed and no error is raised.
            var odtObj = dataSource.Resolve(AffectedObjectId) as IDictionaryObjectEx;

            if (odtObj != null)
            {
                foreach (var x in PropertyChanges)
                {
                    x.Redo(dataSource, odtObj);
                }
            }
        }
        internal void Undo(INuDataSource dataSource)
        {
            var odtObj = dataSource.Resolve(AffectedObjectId) as IDictionaryObjectEx;

            if (odtObj != null)
            {
                foreach (var x in PropertyChanges)
                {
                    x.Undo(dataSource, odtObj);
                }
            }
        }
    }
}
