/*
 * Describes one change to a dictionary object. It is a create with its initial and updated field
 * values, an update with its changed fields, or a delete with the object alone. Fields gives the
 * merged values the change writes.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache
{
    public class TransactionItem
    {
        public enum ItemType { Create, Delete, Update }

        private readonly ItemType m_ItemType;
        private readonly IDictionaryObject m_Obj;
        private readonly HybridDictionary m_CreateValues;
        private readonly HybridDictionary m_UpdateValues;
        private readonly HybridDictionary m_AllValues;

        /// <summary>
        /// For an update, Fields and UpdateFields refer to the same table, and CreateFields stays
        /// null.
        /// </summary>
        public TransactionItem(IDictionaryObject obj, HybridDictionary updateValues)
        {
            m_ItemType = ItemType.Update;
            m_Obj = obj;
            m_UpdateValues = updateValues;
            m_AllValues = updateValues;
        }

        public TransactionItem(IDictionaryObject obj, HybridDictionary createValues, HybridDictionary updateValues)
        {
            m_ItemType = ItemType.Create;
            m_Obj = obj;
            m_CreateValues = createValues;
            m_UpdateValues = updateValues;
            // max is only a capacity hint. It is the sum of both counts, so it can be larger than
            // the merged size when keys overlap.
            int max = 0;
            if (createValues != null)
            {
                max += createValues.Count;
            }
            if (updateValues != null)
            {
                max += updateValues.Count;
            }
            m_AllValues = new HybridDictionary(max);
            // Update values go in first and win over creation values for the same key. For
            // example, create {A:1,B:2} with update {B:5} gives Fields {A:1,B:5}.
            if (updateValues != null)
            {
                IDictionaryEnumerator de = updateValues.GetEnumerator();
                while (de.MoveNext())
                {
                    m_AllValues.Add(de.Key, de.Value);
                }
            }

            if (createValues != null)
            {
                IDictionaryEnumerator de = createValues.GetEnumerator();
                while (de.MoveNext())
                {
                    if (updateValues == null || !updateValues.Contains(de.Key))
                    {
                        m_AllValues.Add(de.Key, de.Value);
                    }
                }
            }
        }

        /// <summary>
        /// A delete leaves all three value tables null, so callers should check Type before reading
        /// Fields.
        /// </summary>
        public TransactionItem(IDictionaryObject obj)
        {
            m_ItemType = ItemType.Delete;
            m_Obj = obj;
        }

        public ItemType Type { get { return m_ItemType; } }

        public IDictionaryObject Obj { get { return m_Obj; } }

        public HybridDictionary CreateFields { get { return m_CreateValues; } }
        public HybridDictionary UpdateFields { get { return m_UpdateValues; } }
        public HybridDictionary Fields { get { return m_AllValues; } }
    }
}
