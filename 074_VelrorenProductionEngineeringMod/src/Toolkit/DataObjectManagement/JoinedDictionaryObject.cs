namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using Data;
    using DictionaryCache;
    using Query;

    /// <summary>
    /// One row of a joined query: the object read from each table of the join. The first table's
    /// object is the row's root; reads and writes of a field go to it, as do its identity and state.
    /// </summary>
    public class JoinedDictionaryObject : IDictionaryObjectEx, IEnumerable<KeyValuePair<ISimpleTableReference, IDictionaryObjectEx>>
    {
        private readonly IDataModelType m_Type;
        private readonly List<KeyValuePair<ISimpleTableReference, IDictionaryObjectEx>> m_Results =
            new List<KeyValuePair<ISimpleTableReference, IDictionaryObjectEx>>();

        public JoinedDictionaryObject(IDataModelType type, IDictionary<ISimpleTableReference, IDictionaryObjectEx> results)
        {
            m_Type = type;
            foreach (KeyValuePair<ISimpleTableReference, IDictionaryObjectEx> result in results)
            {
                AddSimpleResult(result.Key, result.Value);
            }
        }

        event EventHandler<EventArgs> IDictionaryObjectEx.StateChanged
        {
            add { Root.StateChanged += value; }
            remove { Root.StateChanged -= value; }
        }

        event EventHandler<DictionaryObjectEventArgs> IDictionaryObjectEx.ValueChanged
        {
            add { Root.ValueChanged += value; }
            remove { Root.ValueChanged -= value; }
        }

        /// <summary>The tables of the join, in the order their objects were added.</summary>
        public ICollection<ISimpleTableReference> Tables
        {
            get { return m_Results.ConvertAll(result => result.Key); }
        }

        public IDataModelType Type
        {
            get { return m_Type; }
        }

        public DurableId DurableId
        {
            get { return Root.DurableId; }
        }

        public DataObjectStates State
        {
            get { return Root.State; }
        }

        /// <summary>True while every object of the row is good.</summary>
        public bool IsGood
        {
            get { return m_Results.TrueForAll(result => result.Value == null || result.Value.IsGood); }
        }

        public bool IsNew
        {
            get { return Root.IsNew; }
        }

        private IDictionaryObjectEx Root
        {
            get { return m_Results[0].Value; }
        }

        /// <summary>The object read from the table, or null when the row has none.</summary>
        public IDictionaryObjectEx GetSimpleResult(ISimpleTableReference table)
        {
            foreach (KeyValuePair<ISimpleTableReference, IDictionaryObjectEx> result in m_Results)
            {
                if (Equals(result.Key, table))
                {
                    return result.Value;
                }
            }

            return null;
        }

        /// <summary>The object read from the table of this correlation name, or null.</summary>
        public IDictionaryObjectEx GetSimpleResult(string correlationName)
        {
            KeyValuePair<ISimpleTableReference, IDictionaryObjectEx> result =
                m_Results.Find(pair => pair.Key.CorrelationName == correlationName);
            return result.Value;
        }

        /// <summary>Adds (or replaces) the object of a table.</summary>
        public void AddSimpleResult(ISimpleTableReference table, IDictionaryObjectEx result)
        {
            int index = m_Results.FindIndex(pair => Equals(pair.Key, table));
            var entry = new KeyValuePair<ISimpleTableReference, IDictionaryObjectEx>(table, result);
            if (index < 0)
            {
                m_Results.Add(entry);
            }
            else
            {
                m_Results[index] = entry;
            }
        }

        public object Get(string field)
        {
            return Root.Get(field);
        }

        public void Set(string field, object value)
        {
            Root.Set(field, value);
        }

        public object RawGet(string field)
        {
            return Root.RawGet(field);
        }

        public object RawGetNoFetch(string field)
        {
            return Root.RawGetNoFetch(field);
        }

        public void RawSet(string field, object value)
        {
            Root.RawSet(field, value);
        }

        public DateTime GetDate(string field)
        {
            return Root.GetDate(field);
        }

        public double GetDouble(string field)
        {
            return Root.GetDouble(field);
        }

        public int GetInt(string field)
        {
            return Root.GetInt(field);
        }

        public float GetSingle(string field)
        {
            return Root.GetSingle(field);
        }

        public string GetString(string field)
        {
            return Root.GetString(field);
        }

        public bool Equals(IDictionaryObjectEx other)
        {
            return ReferenceEquals(this, other);
        }

        public IEnumerator<KeyValuePair<ISimpleTableReference, IDictionaryObjectEx>> GetEnumerator()
        {
            return m_Results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
