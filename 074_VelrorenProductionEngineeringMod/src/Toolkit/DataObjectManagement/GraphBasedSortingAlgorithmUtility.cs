using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    internal static class GraphBasedSortingAlgorithmUtility
    {
        #region Common Utilities

        /// <summary>
        /// Reads a pending field value first. Existing objects fall back to their stored value.
        /// Created items have nothing stored, so a missing field gives null.
        /// </summary>
        public static object GetAttributeValue(OdtTransactionItem item, string attributeName)
        {
            object result = null;

            if (item.Fields != null &&
                item.Fields.TryGetValue(attributeName, out result))
            {
                return result;
            }
            else if (item.Type != DictionaryCache.TransactionItem.ItemType.Create)
            {
                return item.Obj.RawGet(attributeName);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// A single-attribute key is returned as the bare value. A composite key is wrapped in a
        /// Tuple so that it can serve as a dictionary key, which requires Tuple to compare by
        /// value.
        /// </summary>
        public static object GetKey(IEntityKey keyDef, OdtTransactionItem item)
        {
            var attributes = keyDef.Attributes;
            var attrNum = attributes.Length;
            if (attrNum == 1)
            {
                return GetAttributeValue(item, attributes[0].Name);
            }
            else
            {
                object[] keys = new object[attrNum];
                for (int i = 0; i < attrNum; ++i)
                {
                    keys[i] = GetAttributeValue(item, attributes[i].Name);
                }
                return new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Tuple(keys);
            }
        }

        #endregion Common Utilities

        #region Sorting Utilities

        /// <summary>
        /// Finds the item in the batch that source references through rel, or null when the target
        /// is not part of this batch or the key is null or DBNull. Equal key lengths mean attribute
        /// i of the source key matches attribute i of the target key.
        /// </summary>
        public static OdtTransactionItem GetTargetEntity(IModel model, Dictionary<string, Dictionary<object, OdtTransactionItem>> accelerator, IRelationship rel, OdtTransactionItem source)
        {
            var sourceAttrs = rel.SourceEntityKey.Attributes;
            var targetAttrs = rel.TargetEntityKey.Attributes;

            if (sourceAttrs.Length == targetAttrs.Length)
            {
                /// <remarks>
                /// In the case of Non-Assoc relationship, the sourceEntityKey.attributes[i]
                /// will map to targetEntityKey.attributes[i] for i in 
                /// {0, 1, ..., sourceEntityKey.attributes.Length -1}
                /// </remarks>
                var entityName = rel.TargetEntity.Name;
                if (entityName == null) return null;

                Dictionary<object, OdtTransactionItem> table = null;
                if (!accelerator.TryGetValue(entityName, out table)) return null;

                object key = GetKey(rel.SourceEntityKey, source);

                // A null or DBNull key means the reference is unset, so there is no edge.
                if (key == null || key is DBNull) return null;

                OdtTransactionItem vertex = null;
                if (!table.TryGetValue(key, out vertex)) return null;

                return vertex;
            }
            else if (sourceAttrs.Length == 2 && targetAttrs.Length == 1)
            {
                /// <remarks>
                /// In the case of Assoc relationship, there are 3 possibilities.
                /// The first is:
                /// (1) sourceEntityKey.attributes.Length == 2
                /// (2) targetEntityKey.attributes.Length == 1
                /// Suppose sourceEntityKey.attributes[i] contains the entity name to store
                /// on targetEntity, sourceEntityKey.attributes[1-i] contains the associated
                /// property on the sourceEntity
                ///
                /// The second is the self relationship. What does that mean?:
                /// Suppose Entity1 has an association relationship linking to
                /// Assoc_ entity. Then Entity1 also has a relationship called Entity
                /// which links to Entity1 itself, this is called self relationship.
                /// For the Entity property in entity Assoc_:
                /// (1) sourceEntityKey.attributes.Length == 2
                /// (2) targetEntityKey.attributes.Length == 1
                /// Suppose sourceEntityKey.attributes[i] contains the entity name to store
                /// on targetEntity, sourceEntityKey.attributes[1-i] contains the associated
                /// property on the sourceEntity
                /// 
                /// The last is the subclass relationship. SubClass is a relationship that
                /// links to itself's subtype
                /// For the DetailSubclass property in entity DrillTubular:
                /// (1) sourceEntityKey.attributes.Length == 2 
                /// (2) targetEntityKey.attributes.Length == 1
                /// Suppose sourceEntityKey.attributes[i] contains the entity name to store
                /// on targetEntity, sourceEntityKey.attributes[1-i] contains the associated
                /// property on the sourceEntity
                /// </remarks>

                // omit the attribute Id if possible
                int i1, i2;
                // When the first attribute name ends in "Id" it is taken as the key value, and the
                // other attribute as the target entity name.
                if (sourceAttrs[0].Name.EndsWith("Id"))
                {
                    i1 = 0;
                    i2 = 1;
                } 
                else
                {
                    i1 = 1;
                    i2 = 0;
                }

                string entityName = null;
                if (rel.SourceEntity.Name == "Assoc_" &&
                    rel.Name == "Entity")
                {
                    // self-reference implies entity Assoc_ has no subclass entity
                    string type = ((StringDataModelType)source.Obj.Type).Type;
                    if (type != "Assoc_")
                    {
                        // Derives the target entity by dropping the four-character "_REF" suffix
                        // from the source type name. This assumes every non-Assoc_ type reaching
                        // here ends with that suffix; a shorter name would throw.
                        entityName = type.Substring(0, type.Length - "_REF".Length);
                    }
                    else
                    {
                        entityName = GetAttributeValue(source, sourceAttrs[i2].Name) as string;
                    }
                }
                else
                {
                    entityName = GetAttributeValue(source, sourceAttrs[i2].Name) as string;
                }

                if (entityName == null) return null;

                Dictionary<object, OdtTransactionItem> table = null;

                if (!accelerator.TryGetValue(entityName, out table)) return null;

                object key = GetAttributeValue(source, sourceAttrs[i1].Name);

                if (key == null || key is DBNull) return null;

                OdtTransactionItem vertex = null;
                if (!table.TryGetValue(key, out vertex)) return null;

                return vertex;
            }
            else
            {
                // Any other pairing of key lengths is not a relationship shape this sort
                // understands.
                throw new Exception("Unhandled relation type");
            }
        }

        #endregion Sorting Utilities
    }
}
