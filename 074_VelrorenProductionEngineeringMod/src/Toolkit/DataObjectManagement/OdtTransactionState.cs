/*
 * Records the creates, field updates and deletes made inside one transaction and hands them to the
 * parent OdtCacheApi when they are accepted. Each kind of change is kept twice: the uncommitted
 * maps hold what changed since the last accept, and the cumulative maps (m_Created, m_Updated,
 * m_Deleted) keep everything for the life of the transaction, for reads and for rollback. Stream
 * values are copied into temp files held in m_StreamUpdates. The Accept methods turn the
 * uncommitted maps into item lists and call DoTransaction. On failure, Abandon resets object
 * states and the errors gathered through GetError go into the thrown exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement {
    public class OdtTransactionState : IDisposable {
        private INuTransaction m_Transaction;
        private IDataCache m_TransactionCache;
        /// <summary>
        /// Objects created since the last accept, keyed by durable id. Accept and AcceptPartial
        /// empty it; the cumulative m_Created keeps them.
        /// </summary>
        private Dictionary<DurableId, IDictionaryObjectEx> m_UncommittedCreated = new Dictionary<DurableId, IDictionaryObjectEx>();
        /// <summary>
        /// Every object created during this transaction. Accepts never clear it, so Abandon can
        /// still tell new objects from existing ones.
        /// </summary>
        private Dictionary<DurableId, IDictionaryObjectEx> m_Created = new Dictionary<DurableId, IDictionaryObjectEx>();
        /// <summary>
        /// Non-stream field values set since the last accept, with case-insensitive field names.
        /// For a new object it also holds the initial values that Accept sends as the created
        /// item's fields.
        /// </summary>
        private Dictionary<IDictionaryObjectEx, IDictionary<string, object>> m_UncommittedUpdated = new Dictionary<IDictionaryObjectEx, IDictionary<string, object>>();
        /// <summary>
        /// Per object and per field, temp-file copies of stream values. Only the full Accept and
        /// Abandon clear it, so copies survive partial accepts.
        /// </summary>
        private Dictionary<IDictionaryObjectEx, IDictionary<string, Stream>> m_StreamUpdates = new Dictionary<IDictionaryObjectEx, IDictionary<string, Stream>>();
        /// <summary>
        /// Cumulative field values for the whole transaction. GetFieldValue reads from here before
        /// the stream copies.
        /// </summary>
        private Dictionary<IDictionaryObjectEx, TransactedObjectValues> m_Updated = new Dictionary<IDictionaryObjectEx, TransactedObjectValues>();
        private Dictionary<DurableId, IDictionaryObjectEx> m_UncommittedDeleted = new Dictionary<DurableId, IDictionaryObjectEx>();
        private Dictionary<DurableId, IDictionaryObjectEx> m_Deleted = new Dictionary<DurableId, IDictionaryObjectEx>();
        private OdtCacheApi m_Parent;
        /// <summary>
        /// Filled lazily through GetError and attached to the exception thrown when an accept
        /// fails.
        /// </summary>
        private Dictionary<INuIdentifiable, OdtTransactionError> m_Errors = new Dictionary<INuIdentifiable, OdtTransactionError>();

        public INuTransaction Transaction => m_Transaction;
        public IDataCache TransactionCache => m_TransactionCache;
        public IDictionary<INuIdentifiable, OdtTransactionError> Errors => m_Errors;

        /// <summary>
        /// The parent cache must be an OdtDataCache, otherwise the cast throws
        /// InvalidCastException; the new cache is built from it.
        /// </summary>
        internal OdtTransactionState(INuTransaction transaction, OdtCacheApi parent, IDataCache parentCache) {
            m_Transaction = transaction;
            m_Parent = parent;
            m_TransactionCache = new OdtDataCache((OdtDataCache)parentCache);
        }

        /// <summary>
        /// Adding an object that was deleted earlier in this transaction undoes the delete. The
        /// created maps are overwritten only if the id is already in them, and the field maps are
        /// replaced by d, not merged. Example: create A, delete A, add A again, and A stays created
        /// with values d and no pending delete.
        /// </summary>
        internal void AddNewObject(IDictionaryObjectEx o, IDictionary<string, object> d) {
            DurableId durableId = o.DurableId;
            if (m_Deleted.ContainsKey(durableId)) {
                m_Deleted.Remove(durableId);
                m_UncommittedDeleted.Remove(durableId);
                if (m_UncommittedCreated.ContainsKey(durableId)) {
                    m_UncommittedCreated[durableId] = o;
                }
                m_UncommittedUpdated[o] = new Dictionary<string, object>(d, StringComparer.OrdinalIgnoreCase);
                if (m_Created.ContainsKey(durableId)) {
                    m_Created[durableId] = o;
                }
                m_Updated[o] = new TransactedObjectValues(d);
            } else {
                // Add throws ArgumentException if this id was already created in the transaction
                // and not deleted since.
                m_UncommittedCreated.Add(durableId, o);
                m_UncommittedUpdated.Add(o, new Dictionary<string, object>(d, StringComparer.OrdinalIgnoreCase));
                m_Created.Add(durableId, o);
                m_Updated.Add(o, new TransactedObjectValues(d));
            }
            // If the transaction cache already holds this id, the existing entry is kept rather
            // than replaced by o.
            if (!m_TransactionCache.ContainsKey(o.DurableId)) {
                m_TransactionCache.Add(durableId, o);
            }
        }

        /// <summary>
        /// Returns the live cumulative map, not a copy, so the caller sees later changes.
        /// </summary>
        internal IDictionary<DurableId, IDictionaryObjectEx> AddedObjects() {
            return m_Created;
        }

        /// <summary>
        /// Returns the live cumulative delete map, not a copy.
        /// </summary>
        internal IDictionary<DurableId, IDictionaryObjectEx> RemovedObjects() {
            return m_Deleted;
        }

        /// <summary>
        /// Lazily yields the keys of m_Updated. This includes created objects, because AddNewObject
        /// also registers them there. Changing m_Updated while enumerating makes the dictionary
        /// enumerator throw.
        /// </summary>
        internal IEnumerator<IDictionaryObjectEx> ChangedObjectsEnumerator {
            get { foreach (var item in m_Updated) yield return item.Key; }
        }

        /// <summary>
        /// Returns false if the object is already deleted in this transaction. A created object
        /// keeps its entries in the created maps, so Accept can send it as both created and
        /// deleted.
        /// </summary>
        internal bool RemoveObject(IDictionaryObjectEx o) {
            DurableId durableId = o.DurableId;
            if (m_Deleted.ContainsKey(durableId)) {
                return false;
            }
            m_UncommittedDeleted.Add(durableId, o);
            m_Deleted.Add(durableId, o);
            m_TransactionCache.Remove(durableId);
            return true;
        }

        /// <summary>
        /// Stream values take a separate path and are neither stored in the value maps nor reported
        /// as changes. Other values go to both the uncommitted and cumulative maps before the
        /// object and its data table are notified.
        /// </summary>
        internal void SetFieldValue(IDictionaryObjectEx o, string fieldIndex, object value) {
            if (value is Stream stream) {
                SetStream(o, fieldIndex, stream);
                return;
            }
            if (!m_UncommittedUpdated.TryGetValue(o, out var uncommittedFields)) {
                uncommittedFields = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                m_UncommittedUpdated.Add(o, uncommittedFields);
            }
            uncommittedFields[fieldIndex] = value;
            if (!m_Updated.TryGetValue(o, out var transactedValues)) {
                transactedValues = new TransactedObjectValues();
                m_Updated.Add(o, transactedValues);
            }
            transactedValues[fieldIndex] = value;
            if (o is DataObject dataObject) {
                dataObject.OnValueChange(fieldIndex, value, DataChangeReason.Set);
            }
            // Notifies the data table for the object's type in the transaction cache, not the
            // parent cache.
            TransactionCache.GetDataTable(o.Type).OnValueChange(o, fieldIndex, value);
        }

        /// <summary>
        /// A stream of length zero is ignored, so any earlier copy for that field stays as it was.
        /// </summary>
        private void SetStream(IDictionaryObjectEx o, string fieldIndex, Stream inputStream) {
            if (inputStream.Length <= 0) return;
            // The per-object map is registered before the bulk-service check, so a refused stream
            // still leaves an empty entry for the object.
            if (!m_StreamUpdates.TryGetValue(o, out var value)) {
                value = new Dictionary<string, Stream>(StringComparer.OrdinalIgnoreCase);
                m_StreamUpdates.Add(o, value);
            }
            // On the first write to a field, a temp file that deletes itself on close is opened,
            // unless a bulk service is registered and refuses the stream. In that case nothing is
            // stored for the field.
            if (!value.ContainsKey(fieldIndex)) {
                var bulkService = ServiceDirectory.GetService<ICanCreateBulkStreamService>();
                if (bulkService != null && !bulkService.CanCreateBulkStream(o, inputStream)) {
                    return;
                }
                value[fieldIndex] = new FileStream(TempRandomFile.GetTempFileName(), FileMode.OpenOrCreate,
                    FileAccess.ReadWrite, FileShare.None, 4096, FileOptions.DeleteOnClose);
            } else {
                // A later write to the same field reuses the temp file: it is truncated and
                // rewound before the copy.
                value[fieldIndex].SetLength(0L);
                value[fieldIndex].Seek(0L, SeekOrigin.Begin);
            }
            // Copies from the start of the input in 10240-byte chunks, so the input must support
            // seeking. The temp file is left positioned at its end.
            inputStream.Seek(0L, SeekOrigin.Begin);
            byte[] buffer = new byte[10240];
            int num = inputStream.Read(buffer, 0, 10240);
            while (num > 0) {
                value[fieldIndex].Write(buffer, 0, num);
                num = inputStream.Read(buffer, 0, 10240);
            }
        }

        /// <summary>
        /// Returns null if the object has neither been created nor had a non-stream field set in
        /// this transaction.
        /// </summary>
        internal TransactedObjectValues TryGetObjectValuesUpdated(IDictionaryObjectEx obj) {
            if (m_Updated.TryGetValue(obj, out var value)) {
                return value;
            }
            return null;
        }

        /// <summary>
        /// A plain value wins over a stream copy for the same field. found separates a field that
        /// was never set from one set to null.
        /// </summary>
        internal object GetFieldValue(IDictionaryObjectEx o, string fieldIndex, ref bool found) {
            if (m_Updated.TryGetValue(o, out var values) && values.TryGetValue(fieldIndex, out var fieldValue)) {
                found = true;
                return fieldValue;
            }
            if (m_StreamUpdates.TryGetValue(o, out var streams) && streams.TryGetValue(fieldIndex, out var stream)) {
                found = true;
                return stream;
            }
            found = false;
            return null;
        }

        internal void Accept() {
            Accept(false);
        }

        /// <summary>
        /// Pauses the scavenger for the whole commit and resumes it in the finally block, even when
        /// the commit fails.
        /// </summary>
        internal void Accept(bool shouldBatch) {
            IScavengerService service = NuSystem.GetService<IScavengerService>();
            try {
                service?.Pause();
                List<OdtTransactionItem> created = new List<OdtTransactionItem>(m_UncommittedCreated.Count);
                if (m_UncommittedCreated.Count > 0) {
                    foreach (KeyValuePair<DurableId, IDictionaryObjectEx> item in m_UncommittedCreated) {
                        // AddNewObject always gives a created object an entry in
                        // m_UncommittedUpdated, so this indexer finds one for objects added that
                        // way.
                        created.Add(new OdtTransactionItem(item.Value, m_UncommittedUpdated[item.Value], null));
                    }
                }
                List<OdtTransactionItem> updated = new List<OdtTransactionItem>(m_UncommittedUpdated.Count);
                if (m_UncommittedUpdated.Count > 0) {
                    foreach (KeyValuePair<IDictionaryObjectEx, IDictionary<string, object>> item2 in m_UncommittedUpdated) {
                        // Objects already sent as created are skipped here, so each new object
                        // goes out only once.
                        if (!m_UncommittedCreated.ContainsKey(item2.Key.DurableId)) {
                            updated.Add(new OdtTransactionItem(item2.Key, m_UncommittedUpdated[item2.Key]));
                        }
                    }
                }
                List<OdtTransactionItem> deleted = new List<OdtTransactionItem>(m_UncommittedDeleted.Count);
                if (m_UncommittedDeleted.Count > 0) {
                    foreach (KeyValuePair<DurableId, IDictionaryObjectEx> item3 in m_UncommittedDeleted) {
                        OdtTransactionItem odtTransactionItem = new OdtTransactionItem(item3.Value);
                        // A deleted object also carries any field values still pending for it.
                        if (m_UncommittedUpdated.TryGetValue(item3.Value, out var value)) {
                            foreach (KeyValuePair<string, object> item4 in value) {
                                odtTransactionItem.Fields[item4.Key] = item4.Value;
                            }
                        }
                        deleted.Add(odtTransactionItem);
                    }
                }
                // The uncommitted maps are cleared before DoTransaction, so a failed commit does
                // not send these changes again. The cumulative maps and true are passed along, and
                // the stream copies are cleared only after DoTransaction returns.
                m_UncommittedCreated.Clear();
                m_UncommittedUpdated.Clear();
                m_UncommittedDeleted.Clear();
                m_Parent.DoTransaction(this, created, updated, deleted, m_Created, m_Updated, m_StreamUpdates, m_Deleted, shouldBatch, true);
                m_StreamUpdates.Clear();
            }
            catch (OdtTransactionException ex) {
                Abandon();
                ex.SetErrors(m_Errors);
                throw;
            }
            catch (Exception innerException) {
                Abandon();
                if (m_Errors.Count > 0) {
                    OdtTransactionException ex2 = new OdtTransactionException(ResourceHelper.CouldNotCommitChanges, innerException);
                    ex2.SetErrors(m_Errors);
                    throw ex2;
                }
                throw new TransactionAcceptException(ResourceHelper.CouldNotCommitChanges, innerException);
            }
            finally {
                service?.Resume();
            }
        }

        internal void AcceptPartial() {
            AcceptPartial(false);
        }

        /// <summary>
        /// Returns at once when nothing is pending. It builds the same three lists as Accept, but
        /// passes null for the cumulative maps and false, and keeps the stream copies for a later
        /// full Accept.
        /// </summary>
        internal void AcceptPartial(bool shouldBatch) {
            if (m_UncommittedCreated.Count + m_UncommittedUpdated.Count + m_UncommittedDeleted.Count <= 0) {
                return;
            }
            IScavengerService service = NuSystem.GetService<IScavengerService>();
            try {
                service?.Pause();
                List<OdtTransactionItem> created = new List<OdtTransactionItem>(m_UncommittedCreated.Count);
                if (m_UncommittedCreated.Count > 0) {
                    foreach (KeyValuePair<DurableId, IDictionaryObjectEx> item in m_UncommittedCreated) {
                        created.Add(new OdtTransactionItem(item.Value, m_UncommittedUpdated[item.Value], null));
                    }
                }
                List<OdtTransactionItem> updated = new List<OdtTransactionItem>(m_UncommittedUpdated.Count);
                if (m_UncommittedUpdated.Count > 0) {
                    foreach (KeyValuePair<IDictionaryObjectEx, IDictionary<string, object>> item2 in m_UncommittedUpdated) {
                        if (!m_UncommittedCreated.ContainsKey(item2.Key.DurableId)) {
                            updated.Add(new OdtTransactionItem(item2.Key, m_UncommittedUpdated[item2.Key]));
                        }
                    }
                }
                List<OdtTransactionItem> deleted = new List<OdtTransactionItem>(m_UncommittedDeleted.Count);
                if (m_UncommittedDeleted.Count > 0) {
                    foreach (KeyValuePair<DurableId, IDictionaryObjectEx> item3 in m_UncommittedDeleted) {
                        OdtTransactionItem odtTransactionItem = new OdtTransactionItem(item3.Value);
                        if (m_UncommittedUpdated.TryGetValue(item3.Value, out var value)) {
                            foreach (KeyValuePair<string, object> item4 in value) {
                                odtTransactionItem.Fields[item4.Key] = item4.Value;
                            }
                        }
                        deleted.Add(odtTransactionItem);
                    }
                }
                m_UncommittedCreated.Clear();
                m_UncommittedUpdated.Clear();
                m_UncommittedDeleted.Clear();
                m_Parent.DoTransaction(this, created, updated, deleted, null, null, null, null, shouldBatch, false);
            }
            catch (OdtTransactionException ex) {
                Abandon();
                ex.SetErrors(m_Errors);
                throw;
            }
            catch (Exception innerException) {
                Abandon();
                if (m_Errors.Count > 0) {
                    OdtTransactionException ex2 = new OdtTransactionException(ResourceHelper.CouldNotCommitChanges, innerException);
                    ex2.SetErrors(m_Errors);
                    throw ex2;
                }
                throw new TransactionAcceptException(ResourceHelper.CouldNotCommitChanges, innerException);
            }
            finally {
                service?.Resume();
            }
        }

        /// <summary>
        /// Sends only the listed objects and skips null entries. Pending changes of other objects
        /// stay uncommitted.
        /// </summary>
        internal void AcceptPartial(IList<IDictionaryObjectEx> dataObjects, bool shouldBatch) {
            if (dataObjects == null || dataObjects.Count <= 0) {
                return;
            }
            IScavengerService service = NuSystem.GetService<IScavengerService>();
            try {
                service?.Pause();
                List<OdtTransactionItem> created = new List<OdtTransactionItem>(m_UncommittedCreated.Count);
                List<OdtTransactionItem> updated = new List<OdtTransactionItem>(m_UncommittedUpdated.Count);
                List<OdtTransactionItem> deleted = new List<OdtTransactionItem>(m_UncommittedDeleted.Count);
                foreach (IDictionaryObjectEx dataObject in dataObjects) {
                    if (dataObject == null) continue;
                    DurableId durableId = dataObject.DurableId;
                    // Created takes precedence over updated, but deletion is checked on its own.
                    // Example: [A] where A was created and then deleted gives created [A] and
                    // deleted [A], and A's entries are removed from all three uncommitted maps.
                    if (m_UncommittedCreated.ContainsKey(durableId)) {
                        created.Add(new OdtTransactionItem(dataObject, m_UncommittedUpdated[dataObject], null));
                        m_UncommittedCreated.Remove(durableId);
                        m_UncommittedUpdated.Remove(dataObject);
                    }
                    else if (m_UncommittedUpdated.ContainsKey(dataObject)) {
                        updated.Add(new OdtTransactionItem(dataObject, m_UncommittedUpdated[dataObject]));
                        m_UncommittedUpdated.Remove(dataObject);
                    }
                    if (m_UncommittedDeleted.ContainsKey(durableId)) {
                        // Unlike the other accept paths, deleted items here carry no pending field
                        // values.
                        deleted.Add(new OdtTransactionItem(dataObject));
                        m_UncommittedDeleted.Remove(durableId);
                    }
                }
                m_Parent.DoTransaction(this, created, updated, deleted, null, null, null, null, shouldBatch, false);
            }
            catch (OdtTransactionException ex) {
                Abandon();
                ex.SetErrors(m_Errors);
                throw;
            }
            catch (Exception innerException) {
                Abandon();
                if (m_Errors.Count > 0) {
                    OdtTransactionException ex2 = new OdtTransactionException(ResourceHelper.CouldNotCommitChanges, innerException);
                    ex2.SetErrors(m_Errors);
                    throw ex2;
                }
                throw new TransactionAcceptException(ResourceHelper.CouldNotCommitChanges, innerException);
            }
            finally {
                service?.Resume();
            }
        }

        /// <summary>
        /// Rolls back the state of every DataObject in m_Updated or m_Deleted and uncaches it. An
        /// object found in both maps is handled twice.
        /// </summary>
        internal void Abandon() {
            Action<DataObject> action = delegate (DataObject dataObject) {
                if (dataObject != null) {
                    // An object not created in this transaction keeps its other flags, drops
                    // DataStoreDeleted and gets Created. An object created here has its whole
                    // state replaced by DataStoreDeleted.
                    if (!m_Created.ContainsKey(dataObject.DurableId)) {
                        dataObject.SetState(dataObject.State & ~(DataObjectStates.DataStoreDeleted | DataObjectStates.Created) | DataObjectStates.Created);
                    }
                    else {
                        dataObject.SetState(DataObjectStates.DataStoreDeleted);
                    }
                    dataObject.Uncache();
                }
            };
            foreach (KeyValuePair<IDictionaryObjectEx, TransactedObjectValues> item in m_Updated) {
                action(item.Key as DataObject);
            }
            foreach (var value in m_Deleted.Values) {
                action(value as DataObject);
            }
            // Disposing each temp-file stream also deletes its file, because the files were opened
            // with DeleteOnClose. The other maps are left untouched until Dispose.
            foreach (KeyValuePair<IDictionaryObjectEx, IDictionary<string, Stream>> item2 in m_StreamUpdates) {
                foreach (KeyValuePair<string, Stream> item3 in item2.Value) {
                    item3.Value.Dispose();
                }
            }
            m_StreamUpdates.Clear();
        }

        /// <summary>
        /// Creates an Unknown error the first time an object is asked for. The cast throws
        /// InvalidCastException if the object does not implement INuIdentifiable. Errors are kept,
        /// so a later failed accept reports them as well.
        /// </summary>
        internal OdtTransactionError GetError(IDictionaryObject dataObject) {
            if (!m_Errors.TryGetValue((INuIdentifiable)dataObject, out var value)) {
                value = new OdtTransactionError((INuIdentifiable)dataObject, TransactionErrorTypes.Unknown);
                m_Errors.Add((INuIdentifiable)dataObject, value);
            }
            return value;
        }

        /// <summary>
        /// Leaves m_StreamUpdates and m_Errors as they are.
        /// </summary>
        private void ClearDictionaries() {
            m_Created.Clear();
            m_Updated.Clear();
            m_Deleted.Clear();
            m_UncommittedCreated.Clear();
            m_UncommittedUpdated.Clear();
            m_UncommittedDeleted.Clear();
        }

        /// <summary>
        /// Clears the change maps before disposing the transaction cache. A second call only clears
        /// the already empty maps, since the cache reference is set to null.
        /// </summary>
        public void Dispose() {
            ClearDictionaries();
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            if (disposing && m_TransactionCache != null) {
                m_TransactionCache.Dispose();
                m_TransactionCache = null;
            }
        }
    }
}
