/*
 * Records the pending changes of one cache transaction: created objects with their initial field
 * values, field updates per object, and removed objects. While the transaction is open, reads go
 * through GetFieldValue, which prefers updated values over creation values. Accept turns the
 * records into TransactionItems, first creates, then deletes, then updates for objects neither
 * created nor removed, and hands them to CacheApi.DoTransaction. Any failure there calls Abandon
 * and is rethrown as TransactionAcceptException.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.Internal
{
    internal class TransactionState
    {
        readonly private HybridDictionary m_objectValuesAtCreate = new HybridDictionary();
        readonly private HybridDictionary m_objectValuesUpdated = new HybridDictionary();
        readonly private ArrayList m_created = new ArrayList();
        readonly private ArrayList m_removed = new ArrayList();

        internal TransactionState(CacheApi parent)
        {
        }

        /// <summary>
        /// Membership is a linear ArrayList search by Equals.
        /// </summary>
        internal bool CreateIncludes(IDictionaryObject o)
        {
            if (m_created.Contains(o))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the update slot to null, which drops any updates recorded earlier for the object.
        /// SetFieldValue then builds a fresh table on the first write. Adding the same object twice
        /// lists it twice in m_created.
        /// </summary>
        internal void AddNewObject(IDictionaryObject o, HybridDictionary d)
        {
            m_created.Add(o);
            this.m_objectValuesAtCreate[o] = d;
            this.m_objectValuesUpdated[o] = null;
        }

        /// <summary>
        /// Returns true and records the object the first time. Later calls for the same object
        /// return false and change nothing.
        /// </summary>
        internal bool RemoveObject(IDictionaryObject o)
        {
            if (m_removed.Contains(o))
            {
                return false;
            }
            m_removed.Add(o);
            return true;
        }

        /// <summary>
        /// Returns a copy, so callers can change the list without touching the recorded state.
        /// </summary>
        internal ArrayList AddedObjects()
        {
            ArrayList result = new ArrayList(m_created);
            return result;
        }

        internal ArrayList RemovedObjects()
        {
            ArrayList result = new ArrayList(m_removed);
            return result;
        }

        /// <summary>
        /// The update table for an object is created on first write. A later write to the same
        /// field overwrites the earlier value.
        /// </summary>
        internal void SetFieldValue(IDictionaryObject o, string fieldIndex, object value)
        {
            HybridDictionary d = (HybridDictionary)m_objectValuesUpdated[o];
            if (d == null)
            {
                d = new HybridDictionary();
                m_objectValuesUpdated[o] = d;
            }

            d[fieldIndex] = value;
        }

        /// <summary>
        /// found tells a missing field apart from a field stored as null. For example, with create
        /// {A:1} and updates {B:2}, asking for A falls back to the create table and gives 1 with
        /// found true. Asking for C gives null with found false.
        /// </summary>
        internal object GetFieldValue(IDictionaryObject o, string fieldIndex, ref bool found)
        {
            HybridDictionary d = (HybridDictionary)m_objectValuesUpdated[o];
            // A field without an update value falls back to the values recorded at create.
            if (d == null || !d.Contains(fieldIndex))
            {
                d = (HybridDictionary)m_objectValuesAtCreate[o];
                if (d == null)
                {
                    found = false;
                    return null;
                }
            }

            found = d.Contains(fieldIndex);

            return d[fieldIndex];
        }

        internal void Accept()
        {
            try
            {
                // here we need to create TransactionItems from changes

                // first the created, we have to check the update list separately
                ArrayList l = new ArrayList();
                // l holds the created objects so the update pass can skip them, because their
                // updates are already merged into the create item.
                ArrayList items = new ArrayList();
                // do creates
                for (int i = 0; i < m_created.Count; i++)
                {
                    IDictionaryObject o = (IDictionaryObject)m_created[i];
                    l.Add(o);
                    items.Add(new TransactionItem(o, (HybridDictionary)m_objectValuesAtCreate[o], (HybridDictionary)m_objectValuesUpdated[o]));
                }

                // do deletes
                for (int i = 0; i < m_removed.Count; i++)
                {
                    IDictionaryObject o = (IDictionaryObject)m_removed[i];
                    // A delete item carries only the object.
                    items.Add(new TransactionItem(o));
                }

                // do updates
                IDictionaryEnumerator en = m_objectValuesUpdated.GetEnumerator();
                while (en.MoveNext())
                {
                    // An object that was updated and then removed yields only its delete item, and
                    // its recorded updates are dropped.
                    IDictionaryObject o = (IDictionaryObject)en.Key;
                    // check the objects that were created
                    // only the update statements should be performed
                    if (!l.Contains(o) && !m_removed.Contains(o))
                    {
                        // this object was not created, so it must be updated.
                        items.Add(new TransactionItem(o, (HybridDictionary)en.Value));
                    }
                }

                // Items arrive in order: all creates, then all deletes, then the remaining
                // updates.
                CacheApi.DoTransaction(items);
            }
            catch (Exception e)
            {
                // The original error is kept as the inner exception of the
                // TransactionAcceptException.
                Abandon();
                throw new TransactionAcceptException(ResourceStrings.CouldNotCommitChanges, e);
            }
        }

        internal void Abandon()
        {
        }
    }
}
