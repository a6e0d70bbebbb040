/*
 * Collects what one transaction did, as created, deleted and changed objects keyed by durable id,
 * and can replay or reverse it. Redo and Undo each open a new transaction, tell the history
 * service about it before any write, run the entries grouped by data source, commit, and only then
 * flip IsApplied and raise IsAppliedChanged. Redo runs changes, then creates, then deletes. Undo
 * runs deletes, then changes, then creates. Because each map holds one entry per id, adding the
 * same id twice keeps the first entry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
	public class TransactionRecord
	{
		public string Context {get; internal set;}
		public string Description {get; internal set;}
		/// <summary>
		/// True after Redo or on construction, false after Undo. It is set only once the
		/// transaction has committed and been disposed, so if replay throws it keeps its old value
		/// and no event is raised.
		/// </summary>
		public bool IsApplied {get; internal set; }
		public event EventHandler IsAppliedChanged;

        private readonly ConcurrentDictionary<DurableId, TransactionEntityCreate> _entityCreateMap = new ConcurrentDictionary<DurableId, TransactionEntityCreate>();
        private readonly ConcurrentDictionary<DurableId, TransactionEntityDelete> _entityDeleteMap = new ConcurrentDictionary<DurableId, TransactionEntityDelete>();
        private readonly ConcurrentDictionary<DurableId, TransactionEntityChange> _entityChangeMap = new ConcurrentDictionary<DurableId, TransactionEntityChange>();

        public IEnumerable<TransactionEntityCreate> EntityCreates { get { return _entityCreateMap.Values; } }
        public IEnumerable<TransactionEntityDelete> EntityDeletes { get { return _entityDeleteMap.Values; } }
        public IEnumerable<TransactionEntityChange> EntityChanges { get { return _entityChangeMap.Values; } }

		/// <summary>
		/// A record starts out applied, and the first state change comes from Undo.
		/// </summary>
		internal TransactionRecord()
		{
			IsApplied = true;
		}

        internal void AddEntityCreate(DurableId objectId, IEntityDefinition entity)
        {
            _entityCreateMap.GetOrAdd(objectId, x => new TransactionEntityCreate(objectId, entity));
        }

        internal void AddEntityDelete(DurableId objectId, IEntityDefinition entity)
        {
            _entityDeleteMap.GetOrAdd(objectId, x => new TransactionEntityDelete(objectId, entity));
        }

        /// <summary>
        /// Returns the existing entry for the id if there is one, so callers add every property
        /// change of an object to the same TransactionEntityChange.
        /// </summary>
        internal TransactionEntityChange GetOrAddEntityChange(DurableId objectId, IEntityDefinition entity)
        {
            return _entityChangeMap.GetOrAdd(objectId, x => new TransactionEntityChange(objectId, entity));
        }


        internal void Redo(TransactionHistoryService parent)
        {
            using (var transaction = NuDataManager.NewTransaction())
            {
                // The call comes right after the new transaction opens and before any entry writes
                // to a data source.
                parent.IgnoreCurrentTransaction();

                // Grouping by source means one GetSource lookup per source. For example, three
                // changes in source A and two in source B give two lookups.
                foreach (var g in EntityChanges.GroupBy(x => x.AffectedObjectId.Source))
                {
                    var source = NuDataManager.GetSource(g.Key);
                    foreach (var x in g)
                    {
                        x.Redo(source);
                    }
                }
                foreach (var g in EntityCreates.GroupBy(x => x.AffectedObjectId.Source))
                {
                    var source = NuDataManager.GetSource(g.Key);
                    foreach (var x in g)
                    {
                        x.Redo(source);
                    }
                }
                foreach (var g in EntityDeletes.GroupBy(x => x.AffectedObjectId.Source))
                {
                    var source = NuDataManager.GetSource(g.Key);
                    foreach (var x in g)
                    {
                        x.Redo(source);
                    }
                }
                // IsApplied and the event follow only after Commit returns and the transaction is
                // disposed.
                transaction.Commit();
            }
            IsApplied = true;
            OnIsAppliedChanged();
        }
        internal void Undo(TransactionHistoryService parent)
        {
            using (var transaction = NuDataManager.NewTransaction())
            {
                parent.IgnoreCurrentTransaction();

                // TransactionEntityChange.Undo skips objects that do not resolve, so any change to
                // this order must keep each object resolvable at the point its property changes
                // are rolled back.
                foreach (var g in EntityDeletes.GroupBy(x => x.AffectedObjectId.Source))
                {
                    var source = NuDataManager.GetSource(g.Key);
                    foreach (var x in g)
                    {
                        x.Undo(source);
                    }
                }

                foreach (var g in EntityChanges.GroupBy(x => x.AffectedObjectId.Source))
                {
                    var source = NuDataManager.GetSource(g.Key);
                    foreach (var x in g)
                    {
                        x.Undo(source);
                    }
                }
                foreach (var g in EntityCreates.GroupBy(x => x.AffectedObjectId.Source))
                {
                    var source = NuDataManager.GetSource(g.Key);
                    foreach (var x in g)
                    {
                        x.Undo(source);
                    }
                }
                transaction.Commit();
            }
            IsApplied = false;
            OnIsAppliedChanged();
        }
        private void OnIsAppliedChanged()
        {
            // The handler is copied to a local first, so a subscriber detaching between the check
            // and the call does not cause a null call. Handlers receive null, not EventArgs.Empty,
            // as their event data.
            var tmp = IsAppliedChanged;
            if (tmp != null) tmp(this, null);
        }
	}
}
