namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading;
    using Cache;
    using Cache.Impl;
    using Connection;
    using Query;
    using Query.Impl;

    /// <summary>
    /// Provides a source of object data manager that emphasises the logical facade provided by a structured data facade.
    /// </summary>
    public class SeabedDataSource : OdtDataSource
    {
        /// <summary>
        /// The project id pool.
        /// </summary>
        [NonSerialized]
        private IdPool m_idPoolProj;


        /// <summary>
        /// Initializes a new instance of the <see cref="SeabedDataSource" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="connection">The connection.</param>
        /// <param name="dataModelName">The data model name.</param>
        public SeabedDataSource(string name, SqlDbConnection connection, string dataModelName)
            : base(name, connection, dataModelName)
        {
            // Subscribes at the root cache so _REF tables requested from any cache level are built
            // as filtered views.
            this.Cache.GetRootCache().GetNewDataTable += this.SeabedDataSource_GetNewDataTable;
            this.AddHooks();
        }

        /// <summary>
        /// Makes the underlying data accessor.
        /// </summary>
        /// <param name="cacheApi">The cache API.</param>
        /// <param name="connection">The connection.</param>
        /// <returns>
        /// The implementation of the structured data accessor used by this data source.
        /// </returns>
        protected override IStructuredDataAccessor MakeDataAccessor(OdtCacheApi cacheApi, AbstractDataSourceConnection connection)
        {
            return new SeabedDataAccessor(this, cacheApi, connection);
        }

        /// <summary>
        /// Supplies a filtered view of the association table for reference entities.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache.GetDataTableEventArgs"/> instance containing the event data.</param>
        private void SeabedDataSource_GetNewDataTable(object sender, GetDataTableEventArgs e)
        {
            IDataCache cache = (IDataCache)sender;
            IEntityDefinition definition = StarfishMetaModel.GetEntity(e.DataModelType.ToString());
            IEntityDefinition assocEntity = StarfishMetaModel.GetEntity("Assoc_");
            // Only entities derived directly from the association entity and named with the _REF
            // suffix get a view; for any other entity e.DataTable is left unset.
            if (definition.Name.EndsWith("_REF") && definition.Parent == assocEntity)
            {
                // Strips the four-character "_REF" suffix, e.g. "Pipe_REF" gives "Pipe", which is
                // the value the shared association rows carry in Entity_Type.
                string originalEntity = definition.Name.Substring(0, (definition.Name.Length - 4));
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // The view has no table of its own; it filters the shared association table to
                // rows whose Entity_Type equals the referenced entity name, so every _REF entity
                // reads the same stored rows.
                e.DataTable = new OdtDataView(
                    definition,
                    cache,
                    cache.GetDataTable(assocEntity),
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(assocEntity, assocEntity.GetAttribute("Entity_Type")),
                        PredicateOperator.EQUAL_TO,
                        queryFactory.CreateValueOperand(queryFactory.CreateDataValue(originalEntity))));
            }
        }

        /// <summary>
        /// Adds the hooks.
        /// </summary>
        private void AddHooks()
        {
            this.Cache.AddGetHook(this.HookUpdateDate);
        }

        /// <summary>
        /// Hook that controls Update_Date attribute value.
        /// </summary>
        /// <param name="obj">The object to modify.</param>
        /// <param name="field">The field to modify.</param>
        /// <param name="state">The current state.</param>
        /// <param name="value">The modified value.</param>
        /// <returns>
        /// A value indicating if the hook has modified the value of the field.
        /// </returns>
        private bool HookUpdateDate(IDictionaryObjectEx obj, string field, OdtTransactionState state, out object value)
        {
            // Without transaction state, or for any other field, the hook leaves the stored value
            // untouched.
            if (state != null && field == "Update_Date")
            {
                TransactedObjectValues values = state.TryGetObjectValuesUpdated(obj);
                // Only objects with updated values in this transaction are overridden; unchanged
                // objects keep their stored Update_Date.
                if (values != null)
                {
                    // The pending change time is kept in local time; subtracting the server offset
                    // reports it in server time so it matches dates read from the database.
                    value = values.LastUpdateTimeLocal - ServerTimeOffset;
                    return true;
                }
            }

            value = null;
            return false;
        }

        /// <summary>
        /// Generates the unique id for new data.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <returns>
        /// The id.
        /// </returns>
        /// <exception cref="ArgumentNullException">If the entity is null.</exception>
        public override int GetUniqueId(IEntityDefinition entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // The pool only hands out ids for project records, so other scopes fail here rather
            // than take a project id.
            if (entity.Scope != EntityScope.Project)
            {
                throw new NotSupportedException("Can only generate ids for project entities");
            }

            if (m_idPoolProj == null)
            {
                // Two threads can both see a null pool and build one each; CompareExchange stores
                // only the first, so every caller then draws from the same pool and the losing
                // instance is discarded.
                Interlocked.CompareExchange(ref m_idPoolProj, new IdPool(DataAccessor.Connection, this), null);
            }

            // Reads the field again after the exchange, so this always uses whichever pool won,
            // not necessarily the one this thread created.
            return m_idPoolProj.GetNextId();
        }

        /// <summary>
        /// Filters the select attributes.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="attributes">The attributes.</param>
        /// <returns>Operands after filtering.</returns>
        internal override global::System.Collections.Generic.IEnumerable<IAttributeDefinition> FilterSelectAttributes(
            IEntityDefinition entity, global::System.Collections.Generic.IEnumerable<IAttributeDefinition> attributes)
        {
            var attributesAfterFileter = attributes;

            // Entity_Type should only be used as a predicate, not in select projections
            if (Equals(entity.Parent, entity.Model.GetEntity("Assoc_")))
            {
  			  // Entity_Type only selects rows for the _REF views, so it is left out of the
  			  // projection and never read back as a column.
  			  attributesAfterFileter = attributesAfterFileter.Where(x => !x.Name.Equals("Entity_Type"));
            }

            // Bulk attributes are always dropped from selects, whatever the entity.
            return attributesAfterFileter.Where(x => !x.IsBulk);
        }

        /// <summary>
        /// Filters the select attributes.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="operands">The operands.</param>
        internal override void FilterSelectAttributes(IEntityDefinition entity, IDictionary<string, IAttributeOperand> operands)
        {
            // Entity_Type should only be used as a predicate, not in select projections
            if (Equals(entity.Parent, entity.Model.GetEntity("Assoc_")))
            {
                operands.Remove("Entity_Type");
            }

            // The keys are copied with ToList first because removing entries while enumerating the
            // dictionary would throw.
            foreach (string name in operands.Where(x => x.Value.AttributeDefinition.IsBulk).Select(x => x.Key).ToList())
            {
                operands.Remove(name);
            }
        }

        /// <summary>
        /// Filters out values beyond what seabed is supposed to update.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="values">The values.</param>
        internal override void FilterCreateAttributes(IEntityDefinition entity, IDictionary<string, object> values)
        {
            // Entity_Type should only be used as a predicate
            if (entity.Parent == entity.Model.GetEntity("Assoc_") && values.ContainsKey("Entity_Type"))
            {
                // Entity_Type is never written on insert; the filtering views read it only as a
                // predicate.
                values.Remove("Entity_Type");
            }
        }

        /// <summary>
        /// Filters out values beyond what seabed is supposed to update.
        /// </summary>
        /// <param name="entity">The entity.</param>
        /// <param name="values">The values.</param>
        internal override void FilterCreateAttributes(IEntityDefinition entity, IDictionary<string, IList<object>> values)
        {
            // Entity_Type should only be used as a predicate
            if (entity.Parent == entity.Model.GetEntity("Assoc_") && values.ContainsKey("Entity_Type"))
            {
                values.Remove("Entity_Type");
            }
        }

        /// <summary>
        /// Clears the in-memory data source of the cached data.
        /// </summary>
        public override void Refresh()
        {
            // The pool exists only after the first id request, so there is nothing to refresh
            // before that.
            if (m_idPoolProj != null)
            {
                m_idPoolProj.Refresh();
            }

            // Refreshes the id pool before the base data source clears its cached data.
            base.Refresh();
        }
    }
}
