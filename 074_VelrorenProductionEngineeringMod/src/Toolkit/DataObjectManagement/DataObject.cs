namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Globalization;
    using Data;
    using DictionaryCache;
    using Query;

    /// <summary>
    /// One row of an ODT data source as a dictionary object: the field values read so far, the
    /// object's <see cref="DataObjectStates"/> and the events raised when either changes. Reads and
    /// writes go through the <see cref="OdtCacheApi"/>, which keeps the changes of a transaction apart
    /// until it commits; fields not read yet are fetched from the data source on first use.
    /// </summary>
    public class DataObject : DictionaryObject, IDictionaryObjectEx
    {
        private readonly Dictionary<string, object> m_Values =
            new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private OdtCacheApi m_CacheApi;
        private DataObjectStates m_State;

        public DataObject(OdtCacheApi cacheApi, IDataModelType type, DurableId droid)
            : base(cacheApi, type, droid)
        {
            m_CacheApi = cacheApi;
            m_State = DataObjectStates.Uncached;
        }

        /// <summary>
        /// Creates an object with the given values. A new one waits for its first commit
        /// (<see cref="DataObjectStates.InitialCreatePending"/>).
        /// </summary>
        public DataObject(OdtCacheApi cacheApi, IDataModelType type, DurableId droid,
            IEnumerable<KeyValuePair<string, object>> init, bool isNew)
            : this(cacheApi, type, droid)
        {
            if (init != null)
            {
                foreach (KeyValuePair<string, object> pair in init)
                {
                    m_Values[pair.Key] = pair.Value ?? DBNull.Value;
                }
            }

            m_State = isNew ? DataObjectStates.InitialCreatePending : DataObjectStates.Created;
        }

        public event EventHandler<EventArgs> StateChanged;

        public event EventHandler<DictionaryObjectEventArgs> ValueChanged;

        public DataObjectStates State
        {
            get { return m_State; }
        }

        /// <summary>False once the object is deleted or expired.</summary>
        public bool IsGood
        {
            get
            {
                return (m_State & (DataObjectStates.DeletePending | DataObjectStates.DataStoreDeleted
                    | DataObjectStates.Expired)) == 0;
            }
        }

        /// <summary>True until the object's first commit to the data store.</summary>
        public bool IsNew
        {
            get { return (m_State & DataObjectStates.InitialCreatePending) != 0; }
        }

        public void SetState(DataObjectStates state)
        {
            if (m_State == state)
            {
                return;
            }

            m_State = state;
            StateChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Moves the object to another cache API, as a data source read from a file does.</summary>
        public void Attach(OdtCacheApi cacheApi)
        {
            m_CacheApi = cacheApi;
        }

        public override object Get(string field)
        {
            return m_CacheApi.Get(this, field);
        }

        public override void Set(string field, object value)
        {
            m_CacheApi.Set(this, field, value);
        }

        public override object RawGet(string field)
        {
            object value;
            lock (m_Values)
            {
                if (m_Values.TryGetValue(field, out value))
                {
                    return value;
                }
            }

            if (!IsNew && IsGood)
            {
                Fetch(field);
            }

            return RawGetNoFetch(field);
        }

        public object RawGet(string field, Type columnType)
        {
            return RawGet(field);
        }

        /// <summary>The value held for the field, or <see cref="DBNull.Value"/> when none is.</summary>
        public override object RawGetNoFetch(string field)
        {
            lock (m_Values)
            {
                object value;
                return m_Values.TryGetValue(field, out value) ? value : DBNull.Value;
            }
        }

        public override void RawSet(string field, object value)
        {
            lock (m_Values)
            {
                m_Values[field] = value ?? DBNull.Value;
            }
        }

        public bool HasCachedField(string field)
        {
            lock (m_Values)
            {
                return m_Values.ContainsKey(field);
            }
        }

        /// <summary>Drops every value read so far; the next read fetches again.</summary>
        public void Uncache()
        {
            lock (m_Values)
            {
                m_Values.Clear();
            }

            OnValueChange(null, null, DataChangeReason.Uncache);
        }

        public void Uncache(string field)
        {
            object old;
            lock (m_Values)
            {
                if (!m_Values.TryGetValue(field, out old))
                {
                    return;
                }

                m_Values.Remove(field);
            }

            OnValueChange(field, old, DataChangeReason.Uncache);
        }

        /// <summary>Raises <see cref="ValueChanged"/> for a field.</summary>
        public void OnValueChange(string field, object originalValue, DataChangeReason reason)
        {
            ValueChanged?.Invoke(this, new DictionaryObjectEventArgs(field, originalValue, reason));
        }

        public void RemoveEventSubscriptions()
        {
            StateChanged = null;
            ValueChanged = null;
        }

        /// <summary>
        /// The names of the entity's mandatory attributes with no default value that have no value yet.
        /// </summary>
        public IList<string> GetMissingMandatoryAttributes()
        {
            var missing = new List<string>();
            var source = NuDataManager.GetSource(DurableId.Source) as OdtDataSource;
            if (source == null)
            {
                return missing;
            }

            foreach (var attribute in source.StarfishMetaModel.GetEntity(Type.ToString()).Attributes)
            {
                if (attribute.Optionality == Optionality.MANDATORY && !attribute.Properties.Contains("DefaultValue")
                    && (Get(attribute.Name) ?? DBNull.Value) == DBNull.Value)
                {
                    missing.Add(attribute.Name);
                }
            }

            return missing;
        }

        /// <summary>The field's value, or <paramref name="missingValue"/> when it has none.</summary>
        public T Get<T>(string field, T missingValue)
        {
            object value = Get(field);
            return value == null || value == DBNull.Value
                ? missingValue
                : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        public DateTime GetDate(string field)
        {
            return Convert.ToDateTime(Get(field), CultureInfo.InvariantCulture);
        }

        public double GetDouble(string field)
        {
            return Convert.ToDouble(Get(field), CultureInfo.InvariantCulture);
        }

        public int GetInt(string field)
        {
            return Convert.ToInt32(Get(field), CultureInfo.InvariantCulture);
        }

        public float GetSingle(string field)
        {
            return Convert.ToSingle(Get(field), CultureInfo.InvariantCulture);
        }

        public string GetString(string field)
        {
            object value = Get(field);
            return value == null || value == DBNull.Value ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public bool Equals(IDictionaryObjectEx other)
        {
            return other != null && DurableId == other.DurableId;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IDictionaryObjectEx);
        }

        public override int GetHashCode()
        {
            return DurableId == null ? 0 : DurableId.GetHashCode();
        }

        private void Fetch(string field)
        {
            var source = NuDataManager.GetSource(DurableId.Source) as OdtDataSource;
            if (source != null && source.DataAccessor != null)
            {
                source.DataAccessor.Fetch(this, new[] { field });
            }
        }
    }
}
