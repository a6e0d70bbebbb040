/*
 * Creates, caches, queries and primes domain-object impls of one data model type over a structured
 * data source. Impls are kept in a per-accessor identifiable cache keyed by durable id. The
 * creation paths check that cache, build the impl through the abstract MakeNewImpl overloads and
 * then initialize its facade. The query paths build select queries, add key and requested
 * attribute columns, run them through the data source cache and map rows back to impls. Parts a
 * query cannot reach are loaded in follow-up IN queries. Priming joins a tree of parts from the
 * root in one query keyed by root primary keys and attaches each fetched part to its cached impl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Connection;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryFormation;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
#pragma warning disable 0659,0661
	/// <summary>
	/// Generic base for the accessors of one impl type: subclasses supply MakeNewImpl and the
	/// part-mapping hooks, while this class owns the impl cache and the shared query, priming and
	/// commit logic. Most methods test result types against DataModelType by comparing string
	/// names.
	/// </summary>
	public abstract class ImplAccessor<BridgeInterfaceType>: AbstractImplAccessor, IImplFactory<BridgeInterfaceType>
		where BridgeInterfaceType: class, IDomainObjectImpl, INuIdentifiable
	{
		/// <summary>
		/// Name of the parent entity that marks an entity as an Assoc_ part;
		/// AddEntityAndForeignKeys compares entityDef.Parent.Name against it.
		/// </summary>
		private static string _Assoc = "Assoc_";
		/// <summary>
		/// Columns selected for Assoc_ parts in place of the usual primary and foreign keys; only
		/// those of these names that the entity actually defines get added.
		/// </summary>
		private static Set<string> _AssocAttributes = new Set<string>(new string[] { "Entity_Id", "Property_Code", "Rank", "Property_Id", "Property_Type" });

		/// <summary>
		/// Impls created by this accessor, keyed by durable id; compound steps such as a Has
		/// followed by a Get run under m_ImplCache.SyncRoot so they stay atomic.
		/// </summary>
		private IIdentifiableCache<BridgeInterfaceType> m_ImplCache;

		protected IIdentifiableCache<BridgeInterfaceType> ImplCache
		{
			get { return m_ImplCache; }
		}

		/// <summary>
		/// Returns the cache object itself; the methods of this class lock on m_ImplCache.SyncRoot
		/// instead.
		/// </summary>
		internal object SyncRoot 
		{ 
			get { return m_ImplCache; }
		}

		/// <summary>
		/// Raised through OnImplRemoving; every handler receives the same args, and setting Cancel
		/// on them vetoes the removal.
		/// </summary>
		protected event EventHandler<ImplDeletingEventArgs<BridgeInterfaceType>> ImplRemoving;

		#region Constructor(s) And Initialization(s)
		/* ImplAccessor counstructor */
		protected ImplAccessor(IStructuredDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(host, dataSource, associationService)
		{
			// The synchronized wrapper covers single calls, while the explicit locks elsewhere
			// cover multi-step sequences.
			this.m_ImplCache = IdentifiableCache<BridgeInterfaceType>.Synchronized(new IdentifiableCache<BridgeInterfaceType>());
		}
		#endregion

		/* Protected property */
		protected OdtCacheApi Cache { get { return this.OdtDataSource.Cache; } }

  		/// <summary>
  		/// Drops every cached impl under the cache lock, so later HasImpl and GetImpl calls miss
  		/// and the create paths build fresh impls.
  		/// </summary>
  		public override void ClearCache()
  		{
 			lock (m_ImplCache.SyncRoot)
 			{
 				m_ImplCache.Clear();
 			}
  		}

		#region IImplFactory<BridgeInterfaceType> Members

		/* Interface method that returns a BridgeInterfaceType object as determined by the abstract factory method "MakeNewImpl". */
		public virtual BridgeInterfaceType CreateImpl(Object[] initValuePairs, Boolean isClone)
		{
			BridgeInterfaceType impl = GetImpl(initValuePairs);
			if (impl == null)
			{
				impl = MakeNewImpl(initValuePairs);
				// Registering first means HasImpl and GetImpl already see the impl while
				// OnImplCreated and Initialize run.
				lock (this.m_ImplCache.SyncRoot) { this.m_ImplCache.Register(impl); }

				// Before an Initialize method is called, call the ImplCreated method to ensure 
				// that the impl gets added to or removed from the creating host.
				// This has to be called before Initialize as the addition or removing may
				// cause resetting of the impl object's host context.
				this.OnImplCreated(impl);

				// Must initialize the root part (after "Opal sees" the impl) as OperationContext
				// (which is based on the "current host") is now correct.
				OdtDomainObjectBase facade = (OdtDomainObjectBase)Host.Admin.ToFacade(impl);
				// Locks the facade in the current transaction of the default context before
				// initialization; clones skip Initialize(true, false), so only freshly made impls
				// get their root part set up as new.
				NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext).Lock(facade);
				if (!isClone)
					facade.Initialize(true, false);
			}

			return impl;
		}

		 /* Interface method. */
		public virtual BridgeInterfaceType CreateImplInstance(Object[] initValuePairs)
		{
			BridgeInterfaceType impl = this.CreateImpl(initValuePairs, false);
			IDomainObject facade = Host.Admin.ToFacade(impl);
			IList<Exception> exceptions = null;
			INuTransaction trx = NuDataManager.TransactionManager.GetTransaction(facade);			
			// ActualizeImpl commits the new impl's parts in the facade's transaction; when it
			// fails it has already abandoned that transaction, and only the first collected
			// exception is rethrown.
			if (!this.ActualizeImpl(trx, impl, out exceptions))
				if (exceptions != null && exceptions.Count > 0)
					throw exceptions[0];
			return impl;
		}

		#endregion

		#region AbstractImplAccessor Members
		/* Internal method */
		internal override IDomainObjectImpl MakeNewImplInternal(IDictionaryObjectEx dataObject)
		{
			// Bridges the non-generic base call to the typed factory that builds an impl from a
			// loaded dictionary object.
			return this.MakeNewImpl(dataObject);
		}

		/* Abstract methods */
		protected abstract BridgeInterfaceType MakeNewImpl(Object[] initValuePairs);
		protected abstract BridgeInterfaceType MakeNewImpl(IDictionaryObjectEx rootPart);
		/// <summary>
		/// Hook for subclasses that describes how to reach partName: it appends conditions, joins,
		/// parameter bindings and extra attribute names to the given lists and returns super part
		/// names, the last of which callers treat as the closest. Callers read joins.Count: zero
		/// ends the walk, one means a direct join to the super part, two means a link part sits in
		/// between.
		/// </summary>
		protected abstract String[] GetPartConditionsAndParameters(String partName, IModel model, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<String, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<String> otherAttributes);

		/// <summary>
		/// Returns the cached impl for the root part's durable id or builds and initializes a new
		/// one; the check and the build share one lock, so concurrent calls to this method do not
		/// both build one. Initialize gets rootPart.IsNew, so parts not yet stored are set up as
		/// new.
		/// </summary>
		public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
		{
			BridgeInterfaceType impl = null;

			lock (this.ImplCache.SyncRoot)
			{
				if (this.HasImpl(rootPart.DurableId))
					impl = this.GetImpl(rootPart.DurableId);
				else
				{
					impl = this.MakeNewImpl(rootPart);

					// Must initialize the root part (after "Opal sees" the impl) as OperationContext
					// (which is based on the "current host") is now correct.
					IDomainObject facade = Host.Admin.ToFacade(impl);
					(facade as OdtDomainObjectBase).Initialize(rootPart.IsNew, false);
				}
			}

			return (IDomainObjectImpl)impl;
		}

		public override Boolean CanCast(AbstractDOGObject implObject)
		{
			// The cast to StringDataModelType throws InvalidCastException for a root model type of
			// another kind instead of returning false.
			return ((StringDataModelType)implObject.RootModelType).Equals(this.DataModelType);
		}

		public override IDomainObjectImpl CastImpl(AbstractDOGObject implObject)
		{
			// Goes through CreateImpl(rootPart), so casting an object whose durable id is already
			// cached returns the cached impl.
			if (this.CanCast(implObject))
				return this.CreateImpl(implObject.GetRootPart(EntityCreateOption.IfMissing));
			else
				throw new ArgumentException(ResourceHelper.Exception_UnexpectedRootModelType(implObject.RootModelType.ToString(), this.DataModelType.ToString()), "implObject");
		}

		/* Unregisters the impl and cancels pending actions. */
		public override void DeleteImpl(IDomainObjectImpl impl)
		{
			// The cast throws InvalidCastException for an impl of another bridge type.
			this.DeleteImpl((BridgeInterfaceType)impl);
		}

		public virtual Boolean DeleteImpl(BridgeInterfaceType impl)
		{
			// Listeners are notified through OnImplRemoved before Unregister runs; the result is
			// true in every case.
			this.OnImplRemoved(impl);
			this.Unregister(impl);
			return true;
		}

		// Ajout pour CleanImplCache pour ImplCache des EntityHandler
		internal void OnImplRemoved(BridgeInterfaceType impl)
		{
			base.OnImplRemoved(impl);
		}

		/* Unregisters the impl. */
		protected internal override void Unregister(IDomainObjectImpl impl)
		{
		}

		/* Methods for querying and locally caching impls. */
		public virtual ICollection<BridgeInterfaceType> GetAllImpl()
		{
			// FindAllImpl reads every object of DataModelType from the data source cache;
			// subclasses can override it to narrow the set.
			IList<IDictionaryObjectEx> queryResults = FindAllImpl();
			List<BridgeInterfaceType> impls = new List<BridgeInterfaceType>(queryResults.Count);
			if (queryResults.Count > 0)
			{
				foreach (IDictionaryObjectEx resultObject in queryResults)
				{
					// Results not marked IsGood are skipped, so the list can be shorter than the
					// query result. Each result takes the lock separately, so other threads can
					// interleave between items.
					if (resultObject.IsGood)
					{
						lock (this.ImplCache.SyncRoot)
						{
							BridgeInterfaceType impl = null;
							if (this.HasImpl(resultObject.DurableId))
								impl = this.GetImpl(resultObject.DurableId);
							else
							{
								// Same build-and-initialize step as CreateImpl(rootPart), repeated
								// inline so the lookup and the build share this lock.
								impl = this.MakeNewImpl(resultObject);
								IDomainObject test = Host.Admin.ToFacade(impl);
								(test as OdtDomainObjectBase).Initialize(resultObject.IsNew, false);
							}
							if (impl != null)
								impls.Add(impl);
						}
					}
				}
			}
			return impls;
		}

		protected virtual IList<IDictionaryObjectEx> FindAllImpl()
		{
			return this.OdtDataSource.Cache.FindObject(this.DataModelType, this.DataSource);
		}

		public virtual ICollection<BridgeInterfaceType> GetAllImplFromCache()
		{
			// Holds only impls made or registered through this accessor, not every object of the
			// type in the data source.
			lock (this.m_ImplCache.SyncRoot) { return this.m_ImplCache.GetAll(); }
		}

		public virtual BridgeInterfaceType GetImpl(DurableId droid)
		{
			BridgeInterfaceType impl = null;
			// Has and Get run in one lock so the entry cannot be cleared between check and read;
			// an unknown id gives null.
			lock (this.m_ImplCache.SyncRoot) { if (this.m_ImplCache.Has(droid)) impl = this.m_ImplCache.Get(droid); }
			return impl;
		}

		/* Need this for queries via Host ObjectProxy (as impls etc.).  */
		internal BridgeInterfaceType GetImpl(Object[] initValuePairs)
		{
			return default(BridgeInterfaceType);
		}

		public virtual Boolean HasImpl(DurableId droid)
		{
			lock (this.m_ImplCache.SyncRoot) { return this.m_ImplCache.Has(droid); }
		}

		public virtual Boolean IsCompatibleRootPart(DurableId droid)
		{
			// Compares the type name carried in the durable id with DataModelType's string form
			// without loading the object.
			return ObjectId.TypeNameOf(droid) == this.DataModelType.ToString();
		}

		public virtual Boolean IsCompatibleRootPart(IDictionaryObjectEx obj)
		{
			// Same test on an already loaded object through its Type name.
			return obj.Type.ToString() == this.DataModelType.ToString();
		}

		protected ImplAccessor<OtherType> GetImplAccessor<OtherType>() where OtherType : class, IDomainObjectImpl, INuIdentifiable, IEquatable<OtherType>
		{
			// The host returns the accessor registered for OtherType on this data source; an
			// accessor of another class throws InvalidCastException at the cast.
			return (ImplAccessor<OtherType>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(OtherType));
		}

		/* Called by the proper constructor to initialize the datasource-model binding. */
		protected internal void OnImplCreated(BridgeInterfaceType impl)
		{
			base.OnImplCreated(impl);
		}

		/// <summary>
		/// Whether the impl may be deleted: the facades subscribed to its removal may veto it.
		/// </summary>
		public Boolean CanDelete(BridgeInterfaceType impl)
		{
			// Only asks the subscribers; the impl is removed by a later DeleteImpl call.
			return this.OnImplRemoving(impl);
		}

		protected Boolean OnImplRemoving(BridgeInterfaceType impl)
		{
			// With no subscribers removal is allowed. All handlers share one args object, so the
			// result is Cancel as left by the last handler that set it.
			if (this.ImplRemoving != null)
			{
				ImplDeletingEventArgs<BridgeInterfaceType> args = new ImplDeletingEventArgs<BridgeInterfaceType>(impl);
				this.ImplRemoving(this, args);
				return !args.Cancel;
			}
			else
				return true;
		}


		/*
		 * ImplAccessor interface
		 * */
		public IDomainObjectCollection<BridgeInterfaceType> Query(AbstractQueryCriteria criteria)
		{
			IValueOperand[] parameters;
			ISelectQuery query = this.MakeQuery(criteria, out parameters);
			DomainObjectCollection<BridgeInterfaceType> collection = new DomainObjectCollection<BridgeInterfaceType>();
			if (query != null)
			{
				// QueryBeyondCache decides whether FindObject may search past the cache; a null
				// query from MakeQuery skips this and yields an empty collection.
				IList<IDictionaryObjectEx> resultObjects = ((OdtDataSource)this.DataSource).Cache.FindObject(this.DataModelType, this.DataSource, query, parameters, Cardinality.ZERO_OR_MORE, criteria.QueryBeyondCache);
				if (resultObjects.Count > 0)
				{
					foreach (IDictionaryObjectEx obj in resultObjects)
					{
						// Joined rows hold one result per table reference; only the result under
						// _Root becomes the returned impl, and rows whose root type name differs
						// from DataModelType are dropped.
						JoinedDictionaryObject joinedObj = obj as JoinedDictionaryObject;
						if (joinedObj != null)
						{
							IDictionaryObjectEx resultPart = joinedObj.GetSimpleResult(ImplAccessor<BridgeInterfaceType>._Root);
							if (resultPart.Type.ToString().Equals(this.DataModelType.ToString()))
								collection.Add(this.GetMatchedDomainObject<BridgeInterfaceType>(resultPart));
						}
						else if (obj.Type.ToString().Equals(this.DataModelType.ToString()))
							collection.Add(this.GetMatchedDomainObject<BridgeInterfaceType>(obj));
					}
				}
			}

			return collection;
		}

		/// <summary>
		/// Runs the criteria query but widens its select list so each part's keys and the columns
		/// behind propertyNames come back in the same round trip, then attaches the non-root parts
		/// to the returned impls. Parts the query's tables cannot supply are loaded afterwards by
		/// FetchOtherParts.
		/// </summary>
		public IDomainObjectCollection<BridgeInterfaceType> Query(AbstractQueryCriteria criteria, String[] propertyNames)
		{
			IValueOperand[] parameters;
			ISelectQuery query = this.MakeQuery(criteria, out parameters);
			DomainObjectCollection<BridgeInterfaceType> collection = new DomainObjectCollection<BridgeInterfaceType>();

			if (query != null)
			{
				// Collect table references
				Dictionary<String, Set<String>> simpleTableToAttributeNames = new Dictionary<String, Set<String>>();
				// Records, per correlation name, the column names the criteria query already
				// selects, so later steps add only what is missing. Example: selecting Id and Name
				// from reference r gives {r: {Id, Name}}.
				foreach (IOperand operand in query.AttributeExpression.SelectedOperands)
				{
					IAttributeOperand attributeOperand = operand as IAttributeOperand;
					if (attributeOperand != null)
					{
						String correlationName = attributeOperand.SimpleTableReference.CorrelationName;
						Set<String> selectedColumns = null;
						if (!simpleTableToAttributeNames.TryGetValue(correlationName, out selectedColumns))
						{
							selectedColumns = new Set<String>();
							simpleTableToAttributeNames.Add(correlationName, selectedColumns);
						}

						selectedColumns.Add(attributeOperand.AttributeDefinition.Name);
					}
				}

				List<IOperand> addedSelectedOperands = new List<IOperand>();
				IStructuredQueryFactory factory = new StructuredQueryFactory();
				Dictionary<String, ISimpleTableReference> simpleTableReferences = new Dictionary<String, ISimpleTableReference>();

				// Builds a map from correlation name to simple table reference. A joined tree is
				// walked breadth-first with a queue; any other top-level reference is one table
				// filed under _Root. Dictionary.Add requires each correlation name to occur once
				// in the tree.
				switch (query.TableReference.Type)
				{
					case TableReferenceType.JOINED_TABLE_REFERENCE:
						Queue<IJoinedTableReference> joinedTableReferences = new Queue<IJoinedTableReference>();
						joinedTableReferences.Enqueue(query.TableReference as IJoinedTableReference);
						while (joinedTableReferences.Count > 0)
						{
							IJoinedTableReference joinedTableRef = joinedTableReferences.Dequeue();
							// A joined reference that lists its simple tables directly needs no
							// descent into Left and Right.
							if (joinedTableRef.SimpleTableReferences != null)
							{
								foreach (ISimpleTableReference tableRef in joinedTableRef.SimpleTableReferences)
									simpleTableReferences.Add(tableRef.CorrelationName, tableRef);
							}
							else
							{
								foreach (ITableReference tableRef in new ITableReference[] { joinedTableRef.Left, joinedTableRef.Right })
								{
									switch (tableRef.Type)
									{
										case TableReferenceType.JOINED_TABLE_REFERENCE:
											joinedTableReferences.Enqueue(tableRef as IJoinedTableReference);
											break;

										// Constrained and child references wrap a simple table,
										// and the wrapped table is the one that carries the
										// correlation name and entity.
										case TableReferenceType.CONSTRAINED_TABLE_REFERENCE:
											ISimpleTableReference simpleTableRef0 = (tableRef as IConstrainedTableReference).TableReference;
											simpleTableReferences.Add(simpleTableRef0.CorrelationName, simpleTableRef0);
											break;

										case TableReferenceType.CHILD_TABLE_REFERENCE:
											ISimpleTableReference simpleTableRef1 = (tableRef as IChildTableReference).MainTableReference;
											simpleTableReferences.Add(simpleTableRef1.CorrelationName, simpleTableRef1);
											break;

										case TableReferenceType.SIMPLE_TABLE_REFERENCE:
											ISimpleTableReference simpleTableRef2 = tableRef as ISimpleTableReference;
											simpleTableReferences.Add(simpleTableRef2.CorrelationName, simpleTableRef2);
											break;
									}
								}
							}
						}
						break;

					case TableReferenceType.CONSTRAINED_TABLE_REFERENCE:
						simpleTableReferences.Add(ImplAccessor<BridgeInterfaceType>._Root, (query.TableReference as IConstrainedTableReference).TableReference);
						break;

					case TableReferenceType.CHILD_TABLE_REFERENCE:
						simpleTableReferences.Add(ImplAccessor<BridgeInterfaceType>._Root, (query.TableReference as IChildTableReference).MainTableReference);
						break;

					case TableReferenceType.SIMPLE_TABLE_REFERENCE:
						simpleTableReferences.Add(ImplAccessor<BridgeInterfaceType>._Root, query.TableReference as ISimpleTableReference);
						break;
				}

				// Every table gets its primary and foreign key columns so the result rows carry
				// keys for each table. selectedAttributes stays null for a table with no selected
				// column, and AddEntityAndForeignKeys then adds all its keys.
				foreach (KeyValuePair<String, ISimpleTableReference> pair in simpleTableReferences)
				{
					Set<String> selectedAttributes; // To be read from the existing select attribute operands.
					simpleTableToAttributeNames.TryGetValue(pair.Key, out selectedAttributes); // May return false if no attributes have been selected for the corresponding part.
					this.AddEntityAndForeignKeys(factory, selectedAttributes, pair.Value, addedSelectedOperands);
				}

				// Maps part names to attribute names for propertyNames, with the root entity's
				// keys included; the root entity comes from the _Root table, so the query must
				// contain that reference or the indexer throws.
				Dictionary<String, Set<String>> properties = this.CollectAllPropertyNamesMappings(simpleTableReferences[ImplAccessor<BridgeInterfaceType>._Root].QueryEntity, propertyNames); // Parts and their associated attributes.
				foreach (KeyValuePair<String, Set<String>> pair in properties)
				{
					ISimpleTableReference partSimpleTableRef = null;
					// Parts that are not tables of this query are skipped here and handled by
					// FetchOtherParts once the query has run.
					if (simpleTableReferences.TryGetValue(pair.Key, out partSimpleTableRef))
					{
						Set<String> selectedAttributes = null;  // To be read from the existing select attribute operands.
						simpleTableToAttributeNames.TryGetValue(pair.Key, out selectedAttributes); // May return false if no attributes have been selected for the corresponding part.
						// When the part already has selected columns only names not yet present
						// are added; otherwise every requested name is added.
						if (selectedAttributes != null && selectedAttributes.Count > 0)
						{
							foreach (String attributeName in pair.Value)
							{
								if (!selectedAttributes.Contains(attributeName))
								{
									IAttributeDefinition attributeDef = partSimpleTableRef.QueryEntity.GetAttribute(attributeName);
									if (attributeDef != null) // Incase the attribute does not exist in the part.
										addedSelectedOperands.Add(factory.CreateAttributeOperand(attributeDef, partSimpleTableRef));
								}
							}
						}
						else
						{
							foreach (String attributeName in pair.Value)
							{
								IAttributeDefinition attributeDef = partSimpleTableRef.QueryEntity.GetAttribute(attributeName);
								if (attributeDef != null)
									addedSelectedOperands.Add(factory.CreateAttributeOperand(attributeDef, partSimpleTableRef));
							}
						}
					}
				}

				// Reconstruct the select query if attributes are missing.
				if (addedSelectedOperands.Count > 0)
				{
					// Added operands go first, then the original ones, and the distinct flag, top
					// value, tables, conditions, order and row limit are copied unchanged into a
					// fresh query. Example: two added operands plus three original ones give a
					// five-column select.
					IAttributeExpression oldAttributeExpression = query.AttributeExpression;
					addedSelectedOperands.AddRange(oldAttributeExpression.SelectedOperands);
					IAttributeExpression newAttributeExpression = factory.CreateAttributeExpression(oldAttributeExpression.AllAttributes, oldAttributeExpression.Distinct, oldAttributeExpression.TopValue, addedSelectedOperands.ToArray());
					query = factory.CreateSelectQuery(newAttributeExpression, query.TableReference, query.Conditional, query.OrderSpecifications, query.RowLimit);
				}
				
				IList<IDictionaryObjectEx> resultObjects = ((OdtDataSource)this.DataSource).Cache.FindObject(this.DataModelType, this.DataSource, query, parameters, Cardinality.ZERO_OR_MORE, criteria.QueryBeyondCache);
				if (resultObjects.Count > 0)
				{
					// Compares the number of parts with selected columns against the number of
					// parts the properties need; when fewer were selected, FetchOtherParts runs
					// extra queries, adds those parts to the rows and turns plain rows into joined
					// ones in place.
					if (simpleTableToAttributeNames.Count < properties.Count)
						this.FetchOtherParts(properties, simpleTableReferences, resultObjects, ((OdtDataSource)this.DataSource).StarfishMetaModel, factory, criteria.QueryBeyondCache);

					// Create the results
					foreach (IDictionaryObjectEx obj in resultObjects)
					{
						BridgeInterfaceType domainObject = default(BridgeInterfaceType);
						// Plain DataObject rows map directly; any other row is treated as a
						// JoinedDictionaryObject, and each of its non-root tables is set on the
						// impl as an internal part named after the table's correlation name.
						if (obj is DataObject)
							domainObject = this.GetMatchedDomainObject<BridgeInterfaceType>(obj);
						else
						{
							JoinedDictionaryObject joinedObj = obj as JoinedDictionaryObject;
							domainObject = this.GetMatchedDomainObject<BridgeInterfaceType>(joinedObj.GetSimpleResult(ImplAccessor<BridgeInterfaceType>._Root));
							if (joinedObj.Tables.Count > 1)
							{
								AbstractDOGObject primedObject = domainObject as AbstractDOGObject;

								foreach (ISimpleTableReference simpleTableRef in joinedObj.Tables)
								{
									if (simpleTableRef.CorrelationName != ImplAccessor<BridgeInterfaceType>._Root)
										primedObject.SetInternalPartByName(simpleTableRef.CorrelationName, joinedObj.GetSimpleResult(simpleTableRef));
								}
							}
						}

						collection.Add(domainObject);
					}
				}
			}

			return collection;
		}

		/// <summary>
		/// Appends to addedSelectedOperands the key columns of one table reference that
		/// existingAttributes does not already contain; with null or empty existingAttributes every
		/// primary and foreign key column is appended.
		/// </summary>
		private void AddEntityAndForeignKeys(IStructuredQueryFactory factory, Set<String> existingAttributes, ISimpleTableReference tableReference, IList<IOperand> addedSelectedOperands)
		{
			IEntityDefinition entityDef = tableReference.QueryEntity;

			// Added part of the privately partitioned design pattern - embeds the logic in 
			// this to take account of previously privately partitioned entities. Assoc_ attributes 
			// are always needed and drivers typically only supply entity ids for the parts entity 
			// rather than the full qualified key (entity name, entity id, property code), 
			// so include the full PK of Assoc_.
			if (entityDef.Parent != null && entityDef.Parent.Name == ImplAccessor<BridgeInterfaceType>._Assoc)
			{
				// Assoc_ parts take the fixed column set whatever existingAttributes holds, and
				// the return skips the usual key handling below.
				foreach (IAttributeDefinition attributeDef in entityDef.Attributes)
				{
					if (ImplAccessor<BridgeInterfaceType>._AssocAttributes.Contains(attributeDef.Name))
						addedSelectedOperands.Add(factory.CreateAttributeOperand(attributeDef, tableReference));
				}
				return;
			}
			
			if (existingAttributes == null || existingAttributes.Count <= 0)
			{
				foreach (IAttributeDefinition attributeDef in entityDef.PrimaryKey.Attributes)
					addedSelectedOperands.Add(factory.CreateAttributeOperand(attributeDef, tableReference));

				foreach (IEntityKey entityKey in entityDef.ForeignKeys)
				{
					foreach (IAttributeDefinition attributeDef in entityKey.Attributes)
						addedSelectedOperands.Add(factory.CreateAttributeOperand(attributeDef, tableReference));
				}
			}
			else
			{
				foreach (IAttributeDefinition attributeDef in entityDef.PrimaryKey.Attributes)
				{
					if (!existingAttributes.Contains(attributeDef.Name))
						addedSelectedOperands.Add(factory.CreateAttributeOperand(attributeDef, tableReference));
				}

				foreach (IEntityKey entityKey in entityDef.ForeignKeys)
				{
					foreach (IAttributeDefinition attributeDef in entityKey.Attributes)
					{
						if (!existingAttributes.Contains(attributeDef.Name))
							addedSelectedOperands.Add(factory.CreateAttributeOperand(attributeDef, tableReference));
					}
				}
			}
		}

		/// <summary>
		/// Walks a condition tree depth-first and appends each attribute operand it meets, so
		/// columns used in a part's constraints are selected too; value and parameter operands are
		/// ignored, as are other conditional types. Example: (A = 1) AND NOT (B BETWEEN C AND 5)
		/// adds A, B and C.
		/// </summary>
		private void AddAttributesFromConstraints(IStructuredQueryFactory factory, IConditional constraints, List<IOperand> attributeOperands)
		{
			ConditionalType conditionalType = constraints.Type;
			if (conditionalType == ConditionalType.NOT_CONDITIONAL)
				AddAttributesFromConstraints(factory, (constraints as INOTConditional).Conditional, attributeOperands);
			else if (conditionalType == ConditionalType.BINARY_CONDITIONAL)
			{
				IBinaryConditional binaryConditional = constraints as IBinaryConditional;
				AddAttributesFromConstraints(factory, binaryConditional.Conditional, attributeOperands);
				AddAttributesFromConstraints(factory, binaryConditional.SecondConditional, attributeOperands);
			}
			else if (conditionalType == ConditionalType.PREDICATE)
			{
				IPredicate predicate = constraints as IPredicate;
				if (predicate.Operand is IAttributeOperand)
					attributeOperands.Add(predicate.Operand);
			}
			else if (conditionalType == ConditionalType.BINARY_PREDICATE)
			{
				IBinaryPredicate binaryPredicate = constraints as IBinaryPredicate;
				if (binaryPredicate.Operand is IAttributeOperand)
					attributeOperands.Add(binaryPredicate.Operand);
				if (binaryPredicate.SecondOperand is IAttributeOperand)
					attributeOperands.Add(binaryPredicate.SecondOperand);
			}
			else if (conditionalType == ConditionalType.TRINARY_PREDICATE)
			{
				ITrinaryPredicate trinaryPredicate = constraints as ITrinaryPredicate;
				if (trinaryPredicate.Operand is IAttributeOperand)
					attributeOperands.Add(trinaryPredicate.Operand);
				if (trinaryPredicate.SecondOperand is IAttributeOperand)
					attributeOperands.Add(trinaryPredicate.SecondOperand);
				if (trinaryPredicate.ThirdOperand is IAttributeOperand)
					attributeOperands.Add(trinaryPredicate.ThirdOperand);
			}
		}

		/// <summary>
		/// Attempts to fetch values for properties that were not retrieved during the OQL query above.
		/// This is done so that the user will can get prime certain properties, without having to call 
		/// the OQL multiple times.
		/// </summary>
		private void FetchOtherParts(IDictionary<String, Set<String>> properties, IDictionary<String, ISimpleTableReference> tableReferences, IList<IDictionaryObjectEx> joinedResults, IModel model, IStructuredQueryFactory factory, Boolean queryBeyondCache)
		{
			// The _Root entry must exist in tableReferences. Plain rows are wrapped in place as
			// JoinedDictionaryObject holding only the root result, so every row can take extra
			// parts and the loops below can cast each row to JoinedDictionaryObject.
			ISimpleTableReference rootSimpleTableRef = tableReferences[ImplAccessor<BridgeInterfaceType>._Root];
			TableReferenceDataModelType rootTableRefDataModelType = new TableReferenceDataModelType(rootSimpleTableRef);

			for (Int32 j = 0; j < joinedResults.Count; j++)
			{
				IDictionaryObjectEx joinedResult = joinedResults[j];
				if (!(joinedResult is JoinedDictionaryObject))
				{
					Dictionary<ISimpleTableReference, IDictionaryObjectEx> map = new Dictionary<ISimpleTableReference, IDictionaryObjectEx>();
					map.Add(rootSimpleTableRef, joinedResult);
					joinedResults[j] = new JoinedDictionaryObject(rootTableRefDataModelType, map);
				}
			}

			Dictionary<String, ISimpleTableReference> simpleTableReferences = new Dictionary<String, ISimpleTableReference>();
			// Creates a table reference once per correlation name and reuses it afterwards, so
			// repeated requests from GetPartConditionsAndParameters share one reference.
			GetSimpleTableReference getSimpleTableReference = delegate(String correlationName, IEntityDefinition entity)
			{
				ISimpleTableReference tableReference = null;

				if (!simpleTableReferences.TryGetValue(correlationName, out tableReference))
				{
					tableReference = factory.CreateSimpleTableReference(entity, correlationName);
					simpleTableReferences[correlationName] = tableReference;
				}

				return tableReference;
			};
			List<IValueOperand> parameterBindings = new List<IValueOperand>();
			List<IConditional> conditions = new List<IConditional>();
			List<IJoinedTableReference> joins = new List<IJoinedTableReference>();
			List<String> otherAttributes = new List<String>();
			List<IOperand> addedSelectedOperands = new List<IOperand>();
			// Groups rows by the integer join key read from their super part; several rows can
			// share a key, so each key maps to a list.
			Dictionary<Int32, List<JoinedDictionaryObject>> idsToJoinedResults = new Dictionary<Int32,List<JoinedDictionaryObject>>();
			// Parts met while walking up from a requested part are pushed from that part toward
			// the known parts; popping then fetches the part next to an already loaded one first,
			// so its super part results are in the rows before they are read.
			Stack<PartInformation> partJoinInformation = new Stack<PartInformation>();

			foreach (KeyValuePair<String, Set<String>> pair in properties)
			{
				String subject = pair.Key;
				Set<String> subjectAttributes = pair.Value;

				// Walks from the requested part toward parts already in tableReferences, one
				// GetPartConditionsAndParameters call per step; a part already present skips the
				// walk, and a step with no joins ends it.
				while (!tableReferences.ContainsKey(subject))
				{
					// Get the conditions and parameters imposed by the part. TPT inheritance and relationships are used here.
					String[] superParts = this.GetPartConditionsAndParameters(subject, model, factory, getSimpleTableReference, simpleTableReferences, parameterBindings, conditions, joins, otherAttributes);
					if (joins.Count > 0)
					{
						// One join: the part hangs directly under its closest super part, the last
						// entry of superParts, or under _Root when none is returned.
						if (joins.Count == 1)
						{
							PartInformation info = new PartInformation();
							partJoinInformation.Push(info);

							info.SimpleTableReference = simpleTableReferences[subject];
							info.Constraints = this.CombineConditions(factory, conditions);
							if (subjectAttributes != null)
							{
								info.Attributes = subjectAttributes; // Already existing and preferred that they're actually the same exact reference.
								subjectAttributes.AddRange(otherAttributes); // new ones                    
							}
							else
								info.Attributes = new Set<String>(otherAttributes);
							info.SuperPart = superParts != null && superParts.Length > 0 ? superParts[superParts.Length - 1] : ImplAccessor<BridgeInterfaceType>._Root; // The closest superpart.
							info.SuperPartRelationship = joins[0].JoinRelationship;
							info.JoinType = joins[0].JoinType;
							// A copy of the bindings is kept because the shared list is cleared
							// after each step.
							info.ParameterValues = parameterBindings.Count > 0 ? new List<IValueOperand>(parameterBindings) : null;

							// Adding the part to tableReferences marks it as known, so later walks
							// stop there and another property of the same part does not repeat it.
							tableReferences.Add(subject, info.SimpleTableReference);
							subject = info.SuperPart;
							subjectAttributes = null; // To minimize use of memory, since this won't be used later anyway.
						}
						else if (joins.Count == 2) // The first join is for 1-many where many is part of 1 to 1 inheritance relationship.
						{
							PartInformation info0 = new PartInformation();
							partJoinInformation.Push(info0);

							info0.SimpleTableReference = simpleTableReferences[subject];
							// With two joins the second join is kept whole and later queried as
							// one joined table whose Left table carries the foreign key.
							info0.JoinedTableReference = joins[1];
							info0.Constraints = this.CombineConditions(factory, conditions);
							if (subjectAttributes != null)
							{
								info0.Attributes = subjectAttributes; // Already existing and preferred that they're actually the same exact reference.
								subjectAttributes.AddRange(otherAttributes); // new ones                    
							}
							else
								info0.Attributes = new Set<String>(otherAttributes);
							// Here only a single returned super part is used; any other count
							// climbs to _Root.
							info0.SuperPart = superParts != null && superParts.Length == 1 ? superParts[0] : ImplAccessor<BridgeInterfaceType>._Root; // The closest superpart.
							info0.SuperPartRelationship = joins[0].JoinRelationship;
							info0.JoinType = joins[0].JoinType;
							info0.ParameterValues = parameterBindings.Count > 0 ? new List<IValueOperand>(parameterBindings) : null;

							tableReferences.Add(subject, info0.SimpleTableReference);
							subject = info0.SuperPart; // This should be the closest impl part, in case the tpt + strong multiple inheritance case doesn't bottom out first.

							subjectAttributes = null; // To minimize use of memory, since this won't be used later anyway.
						}

						// The shared lists are emptied so the next hook call starts from nothing.
						parameterBindings.Clear();
						conditions.Clear();
						joins.Clear();
						otherAttributes.Clear();
					}
					else
						break;

					// For the next iteration, if any.
					properties.TryGetValue(subject, out subjectAttributes); // If true, the set is non null, but could be empty.
				}

				if (partJoinInformation.Count == 0)
					continue; // Nothing to do, the part has already been fetched from the database and cached.

				while (partJoinInformation.Count > 0)
				{
					// Each popped part is fetched with one IN query over the join keys found in
					// its super part's rows.
					PartInformation info = partJoinInformation.Pop();

					if (info.ParameterValues == null)
						info.ParameterValues = new List<IValueOperand>();

					// The super part must already be in tableReferences, either from the original
					// query or from an earlier step of the walk.
					ISimpleTableReference superPartSimpleTableRef = tableReferences[info.SuperPart];
					ISimpleTableReference subPartSimpleTableRef = info.SimpleTableReference;
					
					IAttributeDefinition superPartForeignKey = null, subPartForeignKey = null;
					// Which side holds the key depends on the relationship direction: when the
					// super part's entity is the relationship source, the source key sits on the
					// super part, otherwise on the sub part. Single-column keys pair directly; a
					// two-column key against a one-column key pairs the column of matching data
					// type, so (INTEGER, VARCHAR) against INTEGER pairs the INTEGER column.
					if (superPartSimpleTableRef.QueryEntity.IsA(info.SuperPartRelationship.SourceEntity))
					{
						// => Child --> Parent, 1 to Many, the super part stores the key reference to the sub-part (child).
						IAttributeDefinition[] superPartAttributes = info.SuperPartRelationship.SourceEntityKey.Attributes;
						IAttributeDefinition[] subPartAttributes = info.SuperPartRelationship.TargetEntityKey.Attributes;
						if (superPartAttributes.Length == subPartAttributes.Length)
						{
							if (superPartAttributes.Length == 1)
							{
								superPartForeignKey = superPartAttributes[0];
								subPartForeignKey = subPartAttributes[0];
							}
						}
						// Scenario: Assoc foreign key (strong partition attributes are strong and privately partitioned), 
						// so need use foreign key of type INTEGER rather than query attribute of type VARCHAR in criteria below (which is yet to be discovered).
						else if (superPartAttributes.Length == 2 && subPartAttributes.Length == 1)
						{
							foreach (IAttributeDefinition superPartAttribute in superPartAttributes)
							{
								if (superPartAttribute.DataType == subPartAttributes[0].DataType)
								{
									superPartForeignKey = superPartAttribute;
									subPartForeignKey = subPartAttributes[0];
									break;
								}
							}
						}
					}
					else
					{
						// => Parent --> Child, 1 to 1 (the inheritance case).
						IAttributeDefinition[] subPartAttributes = info.SuperPartRelationship.SourceEntityKey.Attributes;
						IAttributeDefinition[] superPartAttributes = info.SuperPartRelationship.TargetEntityKey.Attributes;
						if (subPartAttributes.Length == superPartAttributes.Length)
						{
							if (subPartAttributes.Length == 1)
							{
								superPartForeignKey = superPartAttributes[0];
								subPartForeignKey = subPartAttributes[0];
							}
						}
						// Scenario: Assoc foreign key (strong partition attributes are strong and privately partitioned), 
						// so need use foreign key of type INTEGER rather than query attribute of type VARCHAR in criteria below (which is yet to be discovered).
						else if (subPartAttributes.Length == 2 && superPartAttributes.Length == 1)
						{
							foreach (IAttributeDefinition subPartAttribute in subPartAttributes)
							{
								if (subPartAttribute.DataType == superPartAttributes[0].DataType)
								{
									subPartForeignKey = subPartAttribute;
									superPartForeignKey = superPartAttributes[0];
									break;
								}
							}
						}
					}

					// Only INTEGER join keys go on; any other type, or no pairing, leaves the
					// while loop through the break, and the remaining parts for this property are
					// dropped by the Clear below.
					if (superPartForeignKey != null && superPartForeignKey.DataType == QueryDataTypes.INTEGER)
					{
						foreach (JoinedDictionaryObject joinedResult in joinedResults)
						{
							IDictionaryObjectEx superPartResult = joinedResult.GetSimpleResult(superPartSimpleTableRef.CorrelationName);
							if (superPartResult != null)
							{
								// Rows whose super part is missing or whose key is null or DBNull
								// take no part in the fetch. Example: super part keys 5, 5 and 7
								// across three rows give {5: [row1, row2], 7: [row3]}.
								Object id = superPartResult.Get(superPartForeignKey.Name);
								if (id != null && !(id is DBNull))
								{
									Int32 theId = Convert.ToInt32(id);
									List<JoinedDictionaryObject> resultsWithId = null; // Joining of parts is based on root result id.
									if (!idsToJoinedResults.TryGetValue(theId, out resultsWithId))
									{
										resultsWithId = new List<JoinedDictionaryObject>(1);
										idsToJoinedResults.Add(theId, resultsWithId);
									}
									resultsWithId.Add(joinedResult);
								}
							}
						}

						if (idsToJoinedResults.Count > 0) // Strong partitioning with only strong parts will never have a join key of type Int32 because the wrong value may end up cross applied.
						{
							// The IN parameter takes the next free index, ParameterValues.Count,
							// and the id array is appended right after, so index and value line
							// up; with two bindings from the hook the ids sit at index 2. The
							// predicate is ANDed onto any constraints of the part.
							IConditional foreignKeyPredicate = factory.CreateBinaryPredicate(
									factory.CreateAttributeOperand(subPartForeignKey, info.JoinedTableReference != null ? (ISimpleTableReference)info.JoinedTableReference.Left : info.SimpleTableReference),
									PredicateOperator.IN, 
									factory.CreateParameterOperand(info.ParameterValues.Count, subPartForeignKey.DataType, subPartForeignKey.DataTypeName));
							info.Constraints = info.Constraints != null
								? factory.CreateBinaryConditional(info.Constraints, LogicalOperator.AND, foreignKeyPredicate)
								: foreignKeyPredicate;

							// The distinct keys form the IN list; with the example above ids is
							// [5, 7].
							Int32 j = 0;
							Int32[] ids = new Int32[idsToJoinedResults.Count];
							foreach (Int32 id in idsToJoinedResults.Keys)
								ids[j++] = id;

							info.ParameterValues.Add(factory.CreateValueOperand(factory.CreateDataValue(ids)));

							// The select list holds the requested columns, the part's keys and the
							// columns its constraints use, plus the keys of the link table when
							// there is one.
							foreach (String subPartAttributeName in info.Attributes)
								addedSelectedOperands.Add(factory.CreateAttributeOperand(subPartSimpleTableRef.QueryEntity.GetAttribute(subPartAttributeName), subPartSimpleTableRef));

							this.AddEntityAndForeignKeys(factory, info.Attributes, subPartSimpleTableRef, addedSelectedOperands); // Ensures that primary and foreign keys are also added to the query.
							AddAttributesFromConstraints(factory, info.Constraints, addedSelectedOperands);
							if (info.JoinedTableReference != null)
								this.AddEntityAndForeignKeys(factory, info.Attributes, info.JoinedTableReference.Left as ISimpleTableReference, addedSelectedOperands);
							
							IAttributeExpression attributeExpression = factory.CreateAttributeExpression(false, false, addedSelectedOperands.ToArray()); // No top, no distinct.
							ISelectQuery selectQuery = factory.CreateSelectQuery(attributeExpression, info.JoinedTableReference != null ? (ITableReference)info.JoinedTableReference : info.SimpleTableReference, info.Constraints);
							
							IList<IDictionaryObjectEx> newJoinedResults = ((OdtDataSource)this.DataSource).Cache.FindObject(new StringDataModelType(info.SimpleTableReference.QueryEntity.Name), this.DataSource, selectQuery, info.ParameterValues.ToArray(), Cardinality.ZERO_OR_MORE, queryBeyondCache);
							// Each fetched row is matched back by its foreign key through the map,
							// and its results are added to every row sharing that key, so with the
							// example a fetched row keyed 5 goes to row1 and row2. For a two-join
							// part both the link and the child results are added.
							if (info.JoinedTableReference != null)
							{
								ISimpleTableReference leftSimpleRef = (info.JoinedTableReference.Left as ISimpleTableReference);
								ISimpleTableReference rightSimpleRef = info.SimpleTableReference;
								
								foreach (JoinedDictionaryObject joinedObject in newJoinedResults)
								{
									IDictionaryObjectEx leftPart = joinedObject.GetSimpleResult(leftSimpleRef);
									IDictionaryObjectEx rightPart = joinedObject.GetSimpleResult(rightSimpleRef);
									List<JoinedDictionaryObject> rootJoinedObjects = idsToJoinedResults[leftPart.GetInt(subPartForeignKey.Name)];
									foreach (JoinedDictionaryObject rootObjectResult in rootJoinedObjects) // The root left part id is the join key.
									{
										rootObjectResult.AddSimpleResult(leftSimpleRef, leftPart);
										rootObjectResult.AddSimpleResult(rightSimpleRef, rightPart);
									}
								}
							}
							else
							{
								foreach (IDictionaryObjectEx singleObject in newJoinedResults)
								{
									List<JoinedDictionaryObject> rootJoinedObjects = idsToJoinedResults[singleObject.GetInt(subPartForeignKey.Name)];
									foreach (JoinedDictionaryObject rootObjectResult in rootJoinedObjects) // The root left part id is the join key.
										rootObjectResult.AddSimpleResult(info.SimpleTableReference, singleObject);
								}
							}
						}
						else
							break;

						// The map and the select list are reset so the next popped part starts
						// empty.
						idsToJoinedResults.Clear(); // Reset
						addedSelectedOperands.Clear();
					}
					else
						break;
				}

				// Entries left after a break are discarded before the next property is handled.
				partJoinInformation.Clear();
			}
		}

		/// <summary>
		/// Beyond the cache, a count query runs straight on the connection and the first column of
		/// the first row is returned, or 0 when no row comes back; a DbException is rethrown
		/// wrapped with the query, parameters and command. Otherwise the matching objects found in
		/// the cache are counted, so the two paths can differ for objects not yet loaded.
		/// </summary>
		public Int32 QueryCount(AbstractQueryCriteria criteria)
		{
			if (criteria.QueryBeyondCache)
			{
				IValueOperand[] parameters;
				ISelectQuery query = this.MakeQueryWithCount(criteria, out parameters);

				AbstractDataSourceConnection connection = this.OdtDataSource.DataAccessor.Connection;
				// The using blocks dispose the command wrapper and release the connection even
				// when the reader throws.
				using (QueryWrapper qw = QueryBuilder.FormStructuredQuery(query, connection, parameters))
				{
					using (connection.GetConnection(qw.Command))
					{
						try
						{
							using (IDataReader reader = qw.Command.ExecuteReader())
							{
								if (reader.Read())
									return Convert.ToInt32(reader[0]);
							}
						}
						catch (global::System.Data.Common.DbException e)
						{
							throw connection.DataSourceServiceProvider.WrapException(null, query, parameters, qw.Command, e.Message, e);
						}
					}
				}

				return 0;
			}
			else
			{
				IValueOperand[] parameters;
				ISelectQuery query = this.MakeQuery(criteria, out parameters);
				return ((OdtDataSource)this.DataSource).Cache.FindObject(this.DataModelType, this.DataSource, query, parameters, Cardinality.ZERO_OR_MORE, false).Count;
			}
		}

		/// <summary>
		/// The default mapping resolves nothing: empty part name, no attribute names, false.
		/// Property names without "|" are then dropped by CollectAllPropertyNamesMappings unless a
		/// subclass overrides this.
		/// </summary>
		[CLSCompliant(false)]
		protected virtual Boolean GetPartAndAttributeForProperty(String propertyName, out String partName, out IList<String> attributeNames)
		{
			partName = String.Empty;
			attributeNames = new String[0];
			return false;
		}

		[CLSCompliant(false)]
		protected IRelationship GetRelationship(IEntityDefinition entity, String name)
		{
			return entity.GetRelationship(name);
		}

		/// <summary>
		/// Loads the columns behind propertyNames for many impls in one query: it builds the part
		/// tree, joins it from the root, restricts it to the objects' root primary keys and
		/// attaches the fetched parts to the cached impls. Invalid arguments return without
		/// querying.
		/// </summary>
		public void PrimeProperties(ICollection<BridgeInterfaceType> objects, params String[] propertyNames)
		{
			if (this.ValidatePrimePropertiesArguments(ref objects, ref propertyNames) == false)
				return;

			IStructuredQueryFactory factory = new StructuredQueryFactory();
			List<IValueOperand> parameterValues = new List<IValueOperand>();
			Dictionary<String, PartInformation> partsInformation = this.CollectAllPartsInformation(factory, propertyNames, parameterValues);
			ISelectQuery selectQuery = this.ConstructSelectQuery(factory, partsInformation, objects /* parameters */); // Constructs the Opal agnostic select query from the part constructs.
			this.ExecutePrimeProperties(selectQuery, parameterValues.ToArray());
		}
		#endregion

		#region IDomainObjectHost Members
		/// <summary>
		/// Returns an empty array here; subclasses can build an override on
		/// PrimeSimpleInverseRelationship or PrimeSimpleForwardRelationship.
		/// </summary>
		[CLSCompliant(false)]
		public virtual ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<BridgeInterfaceType> objects, String relationshipName, String[] propertyNames)
		{
			// For sub-classes to implement.
			return new IDomainObjectImpl[0];
		}
		#endregion

		/// <summary>
		/// Null propertyNames passes and later means every non-bulk root attribute, while an empty
		/// array stops priming. Objects that are not AbstractDOGObject are filtered into a new
		/// list, and priming stops when none remain.
		/// </summary>
		private Boolean ValidatePrimePropertiesArguments(ref ICollection<BridgeInterfaceType> objects, ref String[] propertyNames)
		{
			if (propertyNames != null && propertyNames.Length == 0) // null array and empty array can be passed.
				return false;
			if (objects == null || objects.Count <= 0)
				return false;
			objects = objects.Where(x => x is AbstractDOGObject).ToList(); // Enforce validity of each object.
			return objects.Count > 0;
		}

		/* Collects the information of every part needed for the given properties, starting from the root part,
		 * together with the join conditions between the parts and their super parts.
		 */
		private Dictionary<String, PartInformation> CollectAllPartsInformation(IStructuredQueryFactory factory, IList<String> propertyNames, IList<IValueOperand> parameterBindings)
		{
			// The root part is present under _Root with the root entity's keys plus any requested
			// root attributes; when properties holds only the root, no joins are needed and that
			// single entry is returned.
			IModel model = ((OdtDataSource)this.DataSource).StarfishMetaModel;
			IEntityDefinition rootEntity = model.GetEntity(this.DataModelType.ToString());
			Dictionary<String, Set<String>> properties = this.CollectAllPropertyNamesMappings(rootEntity, propertyNames);
			Dictionary<String, PartInformation> partsInformation = new Dictionary<String, PartInformation>();
			Dictionary<String, ISimpleTableReference> tableReferences = new Dictionary<String, ISimpleTableReference>();
			tableReferences[ImplAccessor<BridgeInterfaceType>._Root] = factory.CreateSimpleTableReference(rootEntity, ImplAccessor<BridgeInterfaceType>._Root);

			PartInformation rootInfo = new PartInformation();
			rootInfo.SimpleTableReference = tableReferences[ImplAccessor<BridgeInterfaceType>._Root];
			rootInfo.Attributes = properties[ImplAccessor<BridgeInterfaceType>._Root];
			partsInformation.Add(ImplAccessor<BridgeInterfaceType>._Root, rootInfo);
			if (properties.Count == 1)
				return partsInformation;

			GetSimpleTableReference getSimpleTableReference = delegate(String correlationName, IEntityDefinition entity)
			{
				ISimpleTableReference tableReference;

				if (!tableReferences.TryGetValue(correlationName, out tableReference))
				{
					tableReference = factory.CreateSimpleTableReference(entity, correlationName);
					tableReferences[correlationName] = tableReference;
				}

				return tableReference;
			};
			List<IConditional> conditions = new List<IConditional>();
			List<IJoinedTableReference> joins = new List<IJoinedTableReference>();
			List<String> otherAttributes = new List<String>();

			foreach (KeyValuePair<String, Set<String>> pair in properties)
			{
				String subject = pair.Key;
				Set<String> subjectAttributes = pair.Value;

				// Climbs from each requested part until _Root or an already collected part, adding
				// one or two PartInformation entries per step; a step with no joins ends the
				// climb.
				while (subject != ImplAccessor<BridgeInterfaceType>._Root && !partsInformation.ContainsKey(subject))
				{
					String[] superParts = this.GetPartConditionsAndParameters(subject, model, factory, getSimpleTableReference, tableReferences, parameterBindings, conditions, joins, otherAttributes);
					if (joins.Count <= 0)
						break;

					if (joins.Count == 1)
					{
						PartInformation info = new PartInformation();
						partsInformation.Add(subject, info);

						info.SimpleTableReference = tableReferences[subject];
						info.Constraints = this.CombineConditions(factory, conditions);
						if (subjectAttributes != null)
						{
							info.Attributes = subjectAttributes;
							subjectAttributes.AddRange(otherAttributes);
						}
						else
							info.Attributes = new Set<String>(otherAttributes);
						info.SuperPart = superParts != null && superParts.Length > 0 ? superParts[superParts.Length - 1] : ImplAccessor<BridgeInterfaceType>._Root; // The closest superpart.
						info.SuperPartRelationship = joins[0].JoinRelationship;
						info.JoinType = joins[0].JoinType;

						subject = info.SuperPart;
						subjectAttributes = null;
					}
					else if (joins.Count == 2)
					{
						// The first conditions belong to the link part between the super part and the child part.
						IConditional linkConstraints = conditions[0];
						conditions.RemoveAt(0);

						PartInformation childInfo = new PartInformation();
						partsInformation.Add(subject, childInfo);

						// The child table is the Right of the second join and its super part is
						// that join's Left, the link part. The link part selects no attributes of
						// its own and hangs under the single returned super part or _Root;
						// superParts ["P"] puts it under P.
						childInfo.SimpleTableReference = tableReferences[(joins[1].Right as ISimpleTableReference).CorrelationName];
						childInfo.SuperPart = (joins[1].Left as ISimpleTableReference).CorrelationName;
						childInfo.JoinType = joins[1].JoinType;
						if (subjectAttributes != null)
						{
							childInfo.Attributes = subjectAttributes;
							subjectAttributes.AddRange(otherAttributes);
						}
						else
							childInfo.Attributes = new Set<String>(otherAttributes);
						childInfo.SuperPartRelationship = joins[1].JoinRelationship;
						childInfo.Constraints = this.CombineConditions(factory, conditions);

						subject = childInfo.SuperPart;
						subjectAttributes = null;

						PartInformation linkInfo = new PartInformation();
						partsInformation.Add(subject, linkInfo);

						linkInfo.Attributes = new Set<String>();
						linkInfo.SimpleTableReference = tableReferences[subject];
						linkInfo.Constraints = linkConstraints;
						linkInfo.SuperPart = superParts != null && superParts.Length == 1 ? superParts[0] : ImplAccessor<BridgeInterfaceType>._Root;
						linkInfo.SuperPartRelationship = joins[0].JoinRelationship;

						subject = linkInfo.SuperPart;
					}

					conditions.Clear();
					joins.Clear();
					otherAttributes.Clear();
				}
			}

			// A second pass turns SuperPart pointers into SubParts sets so
			// ConstructJoinedTableReference can walk the tree down from _Root; each non-root
			// SuperPart must be a collected key or the indexer throws.
			foreach (KeyValuePair<String, PartInformation> pair in partsInformation)
			{
				if (pair.Key != ImplAccessor<BridgeInterfaceType>._Root)
				{
					PartInformation superPart = partsInformation[pair.Value.SuperPart];
					if (superPart.SubParts == null)
						superPart.SubParts = new Set<String>();
					superPart.SubParts.Add(pair.Key);
				}
			}

			return partsInformation;
		}

		/* Maps each part to the attribute names needed for the given properties.
		 * 
		 * A property name containing "|" is read as "Part|Attribute"; other property names are resolved
		 * by GetPartAndAttributeForProperty. Properties without a part belong to the root part.
		 * 
		 * The primary and foreign keys of the root entity are always included.
		 */
		private Dictionary<String, Set<String>> CollectAllPropertyNamesMappings(IEntityDefinition rootEntity, IList<String> propertyNames)
		{
			// A property whose lookup yields no attribute names is skipped and creates no part.
			// Example: "A|B" maps part A to attribute B, "|B" files B under _Root, and "A|B|C"
			// keeps only B because just the first two pieces are read.
			Dictionary<String, Set<String>> partAttributeMap = new Dictionary<String, Set<String>>();

			if (propertyNames != null)
			{
                foreach (String propertyName in propertyNames)
				{
					String partName;
					IList<String> attribNames;

					// Hack in for annotations.
					if (propertyName.Contains("|"))
					{
						String[] parts = propertyName.Split('|');
						partName = parts[0];
						attribNames = new String[] { parts[1] };
					}
					else
						this.GetPartAndAttributeForProperty(propertyName, out partName, out attribNames);

					if (attribNames != null && attribNames.Count > 0)
					{
						if (String.IsNullOrEmpty(partName))
							partName = ImplAccessor<BridgeInterfaceType>._Root;

						Set<String> attributeNames = null;
						if (!partAttributeMap.TryGetValue(partName, out attributeNames))
						{
							attributeNames = new Set<String>();
							partAttributeMap.Add(partName, attributeNames);
						}

						attributeNames.AddRange(attribNames);
					}
				}
			}

			// If a propertyName for the root object was not provided, then still always include the primary keys and foreign keys.
			Set<String> rootObjectAttributes;
			if (!partAttributeMap.TryGetValue(ImplAccessor<BridgeInterfaceType>._Root, out rootObjectAttributes))
			{
				rootObjectAttributes = new Set<String>();
				partAttributeMap.Add(ImplAccessor<BridgeInterfaceType>._Root, rootObjectAttributes);
			}

			foreach (IAttributeDefinition pkAttribute in rootEntity.PrimaryKey.Attributes)
				rootObjectAttributes.Add(pkAttribute.Name);

			foreach (IEntityKey fkEP in rootEntity.ForeignKeys)
			{
				foreach (IAttributeDefinition fkAttribute in fkEP.Attributes)
					rootObjectAttributes.Add(fkAttribute.Name);
			}

			// Load all attributes from the root object if no properties were given - to ensure consistency with the DOG.
			if (propertyNames == null)
				rootObjectAttributes.AddRange(rootEntity.Attributes.Where(x => x.IsBulk == false).Select(x => x.Name));

			return partAttributeMap;
		}

		/// <summary>
		/// Folds the list left to right with AND, so [a, b, c] becomes ((a AND b) AND c); a single
		/// condition is returned as is, and null or empty gives null, which callers treat as no
		/// constraint.
		/// </summary>
		private IConditional CombineConditions(IStructuredQueryFactory factory, List<IConditional> conditions)
		{
			if (conditions == null || conditions.Count <= 0)
				return null;

			IConditional resultConditions = null;
			foreach (IConditional condition in conditions)
			{
				if (resultConditions != null)
					resultConditions = factory.CreateBinaryConditional(resultConditions, LogicalOperator.AND, condition);
				else
					resultConditions = condition;
			}

			return resultConditions;
		}

		/* 
		 * Constructs the SELECT query used to efficiently fetch all necessary data and parts.
		 * */
		private ISelectQuery ConstructSelectQuery(IStructuredQueryFactory factory, Dictionary<String, PartInformation> partsInformation, ICollection<BridgeInterfaceType> objects)
		{
			// Attribute operands are gathered while the join tree is built, in the same
			// depth-first order, and the only WHERE condition is the root primary-key IN list.
			List<IOperand> attributeOperands = new List<IOperand>();
			ITableReference joinedTables = this.ConstructJoinedTableReference(factory, partsInformation, ImplAccessor<BridgeInterfaceType>._Root, attributeOperands, null);
			IAttributeExpression attributeExpression = factory.CreateAttributeExpression(false, false, attributeOperands.ToArray()); // Select attributes and row id (implicit).
			IConditional rootPKsCondition = this.ConstructPrimaryKeysCondition(factory, partsInformation[ImplAccessor<BridgeInterfaceType>._Root].SimpleTableReference, objects);
			return factory.CreateSelectQuery(attributeExpression, joinedTables, rootPKsCondition);
		}

		/// <summary>
		/// Adds one part and then its sub parts depth-first, threading the growing join expression
		/// through each call: the first call starts it with the root table and each later part is
		/// joined onto what exists. Example: root R with sub parts A and B, and C under A, gives
		/// ((R join A) join C) join B when SubParts yields A before B.
		/// </summary>
		private ITableReference ConstructJoinedTableReference(IStructuredQueryFactory factory, Dictionary<String, PartInformation> partsInformation, String partName, List<IOperand> attributes, ITableReference joinedTables)
		{
			PartInformation info = partsInformation[partName];
			ISimpleTableReference tableRef = info.SimpleTableReference;
			IEntityDefinition entity = tableRef.QueryEntity;

			List<IOperand> selectedAttributeOperands = new List<IOperand>();
			foreach (String attributeName in info.Attributes)
			{
				// An attribute whose lookup or operand creation throws is left out of the select
				// list and the loop goes on with the next name.
				try
				{
					IAttributeDefinition attributeDef = entity.GetAttribute(attributeName);
					IAttributeOperand attributeOperand = factory.CreateAttributeOperand(attributeDef, tableRef);
					selectedAttributeOperands.Add(attributeOperand);
				}
				catch
				{
				}
			}
			attributes.AddRange(selectedAttributeOperands);

			ITableReference newTable = tableRef;
			// A part with constraints becomes a constrained table reference that carries its
			// selected columns and its conditions.
			if (info.Constraints != null)
				newTable = factory.CreateConstrainedTableReference(tableRef, selectedAttributeOperands, info.Constraints);

			if (joinedTables == null)
				joinedTables = newTable;
			else
			{
				joinedTables = factory.CreateJoinedTableReference(joinedTables, newTable, info.JoinType, info.SuperPartRelationship);
				JoinedTableReference jtr = joinedTables as JoinedTableReference;
				PartInformation superPart = partsInformation[info.SuperPart];

				// Sets which side of the join is the relationship source: the part itself when its
				// entity is the source entity, otherwise its super part.
				if (info.SimpleTableReference.QueryEntity == info.SuperPartRelationship.SourceEntity)
				{
					jtr.JoinSourceTableReference = info.SimpleTableReference;
					jtr.JoinTargetTableReference = superPart.SimpleTableReference;
				}
				else /* SuperPart.QueryEntity == superPartRelationship.SourceEntity */
				{
					jtr.JoinSourceTableReference = superPart.SimpleTableReference;
					jtr.JoinTargetTableReference = info.SimpleTableReference;
				}
			}

			if (info.SubParts != null && info.SubParts.Count > 0)
			{
				foreach (String subPartName in info.SubParts)
					joinedTables = this.ConstructJoinedTableReference(factory, partsInformation, subPartName, attributes, joinedTables);
			}

			return joinedTables;
		}

		/// <summary>
		/// Only the first primary-key column is used. Whole-number keys, BIGINT included, are read
		/// with GetInt into an INTEGER_ARRAY and character keys into a STRING_ARRAY. Example: three
		/// impls with root keys 4, 9 and 12 give key IN (4, 9, 12).
		/// </summary>
		private IConditional ConstructPrimaryKeysCondition(IStructuredQueryFactory factory, ISimpleTableReference rootRef, ICollection<BridgeInterfaceType> objects)
		{
			List<IValueOperand> pkValues = new List<IValueOperand>(objects.Count);
			IAttributeDefinition attributDef = rootRef.QueryEntity.PrimaryKey.Attributes[0];
			IDataValue attribData = null;
			if (attributDef.DataType == QueryDataTypes.INTEGER || attributDef.DataType == QueryDataTypes.SMALLINT 
				|| attributDef.DataType == QueryDataTypes.BIGINT || attributDef.DataType == QueryDataTypes.TINYINT) // Support all whole number types.
			{
				List<Int32> ids = new List<Int32>(objects.Count);
				foreach (BridgeInterfaceType implObject in objects)
					ids.Add((implObject as AbstractDOGObject).GetRootPart(EntityCreateOption.Never).GetInt(attributDef.Name));
				attribData = factory.CreateDataValue(ids.ToArray(), QueryDataTypes.INTEGER_ARRAY, QueryDataTypes.INTEGER_ARRAY.ToString());
			}
			else if (attributDef.DataType == QueryDataTypes.CHAR || attributDef.DataType == QueryDataTypes.NCHAR 
				|| attributDef.DataType == QueryDataTypes.VARCHAR || attributDef.DataType == QueryDataTypes.NVARCHAR)
			{
				List<String> ids = new List<String>(objects.Count);
				foreach (BridgeInterfaceType implObject in objects)
					ids.Add((implObject as AbstractDOGObject).GetRootPart(EntityCreateOption.Never).GetString(attributDef.Name));
				attribData = factory.CreateDataValue(ids.ToArray(), QueryDataTypes.STRING_ARRAY, QueryDataTypes.STRING_ARRAY.ToString());
			}

			IAttributeOperand attributeOperand = factory.CreateAttributeOperand(attributDef, rootRef);
			IValueOperand valueOperand = factory.CreateValueOperand(attribData);
			return factory.CreateBinaryPredicate(attributeOperand, PredicateOperator.IN, valueOperand);
		}

		/// <summary>
		/// Reads the joined query through the data source's DataAccessor with the bindings
		/// collected from the part hooks.
		/// </summary>
		private void ExecutePrimeProperties(ISelectQuery selectQuery, IValueOperand[] parameterBindings)
		{
			IList<IDictionaryObjectEx> resultObjects = ((OdtDataSource)this.DataSource).DataAccessor.Read(selectQuery, parameterBindings);

			foreach (IDictionaryObjectEx resultObject in resultObjects)
			{
				// Only joined rows carry non-root parts, so plain rows are ignored; root results
				// whose impl is not in this accessor's cache are skipped, so priming creates no
				// impls.
				if (resultObject is JoinedDictionaryObject) // Each DDO (row result) can have some parts from other tables (and even their sub-parts, if selected).
				{
					JoinedDictionaryObject joinedDDO = resultObject as JoinedDictionaryObject;

					IDictionaryObjectEx rootResult = joinedDDO.GetSimpleResult(ImplAccessor<BridgeInterfaceType>._Root);
					if (rootResult != null)
					{
						AbstractDOGObject rootObjectImpl = this.GetImpl(rootResult.DurableId) as AbstractDOGObject;
						if (rootObjectImpl != null)
						{
							foreach (ISimpleTableReference simpleTableRef in joinedDDO.Tables)
								if (simpleTableRef.CorrelationName.Equals(ImplAccessor<BridgeInterfaceType>._Root) == false)
									rootObjectImpl.SetInternalPartByName(simpleTableRef.CorrelationName, joinedDDO.GetSimpleResult(simpleTableRef));
						}
					}
				}
			}
		}

		/// <summary>
		/// Collects the parts GetPartsForActualize(true) reports for the impl and commits them with
		/// CommitTransactionPartial passing false; any exception is recorded, the transaction is
		/// abandoned and false is returned.
		/// </summary>
		internal Boolean ActualizeImpl(INuTransaction trx, IDomainObjectImpl implObject, out IList<Exception> exceptions)
		{
			exceptions = new List<Exception>();
			try
			{
				AbstractDOGObject internalObject = implObject as AbstractDOGObject;
				List<IDictionaryObjectEx> partsToCommit = new List<IDictionaryObjectEx>();
				foreach (KeyValuePair<String, IEnumerable<IDictionaryObjectEx>> kv in internalObject.GetPartsForActualize(true)) // Concurrent parts may already have been loaded.
					partsToCommit.AddRange(kv.Value);
				if(partsToCommit.Count > 0)
					this.Cache.CommitTransactionPartial(trx, partsToCommit, false);
			}
			catch (Exception e)
			{
				exceptions.Add(e);
				trx.Abandon();
			}
			return exceptions.Count <= 0;
		}


		/// <summary>
		/// Same for many impls, except that a part shared by several impls is committed once,
		/// tracked by durable id, and the commit passes true; impls with parts {p1, p2} and {p2,
		/// p3} commit p1, p2 and p3. An item that is not an AbstractDOGObject makes the foreach
		/// cast throw, which lands in the catch.
		/// </summary>
		internal Boolean ActualizeImpl(INuTransaction trx, IEnumerable implObjects, out IList<Exception> exceptions)
		{
			exceptions = new List<Exception>();
			try
			{
				Dictionary<DurableId, Object> ids = new Dictionary<DurableId, Object>();
				List<IDictionaryObjectEx> partsToCommit = new List<IDictionaryObjectEx>();
				foreach (AbstractDOGObject impl in implObjects)
				{
					foreach (KeyValuePair<String, IEnumerable<IDictionaryObjectEx>> kv in impl.GetPartsForActualize(true)) // Concurrent parts may already have been loaded.
					{
						foreach (IDictionaryObjectEx part in kv.Value)
						{
							DurableId droid = part.DurableId;
							if (ids.ContainsKey(droid) == false)
							{
								ids.Add(droid, null);
								partsToCommit.Add(part);
							}
						}
					}
				}

				if (partsToCommit.Count > 0)
					this.Cache.CommitTransactionPartial(trx, partsToCommit, true);
			}
			catch (Exception e)
			{
				exceptions.Add(e);
				trx.Abandon();
			}

			return exceptions.Count <= 0;
		}

		/* Fetching of opposites in 1 query so that binding is implicitly parallelised.. */
		protected ICollection<IDomainObjectImpl> PrimeSimpleInverseRelationship<TargetType>(IEnumerable<BridgeInterfaceType> objects, String targetEntityName, String foreignKeyAttributeName, String[] propertyNames, Func<TargetType, BridgeInterfaceType> getSourceFromTargetDelegate, Action<BridgeInterfaceType, IEnumerable<TargetType>> updateCacheDelegate) where TargetType : IDomainObjectImpl
		{
			// Loads, for all source impls at once, the target rows whose foreign key holds a
			// source root Id, with one query per concrete target subtype. Null objects behave like
			// an empty sequence and return an empty array.
			IEnumerable<BridgeInterfaceType> implEnumerable = objects;
			if (objects == null)
				implEnumerable = new BridgeInterfaceType[0];
			ICollection<BridgeInterfaceType> implObjects = implEnumerable.ToList();
			if (implObjects.Count > 0)
			{
				// Ids come from the root part's "Id" column; impls that are not AbstractDOGObject
				// contribute none.
				Int32[] ids = (from obj in implObjects.OfType<AbstractDOGObject>() select obj.GetRootPart(EntityCreateOption.Never).GetInt("Id")).ToArray();

				IModel metaModel = OdtDataSource.StarfishMetaModel;
				IStructuredQueryFactory queryFactory = StarfishQueryFactory;

				List<IDictionaryObjectEx> resultObjects = new List<IDictionaryObjectEx>();
				foreach (IEntityDefinition targetEntityDef in GetConcreteSubTypes(metaModel, targetEntityName))
				{
					// The correlation name is the entity name with "1" appended. With
					// propertyNames null every attribute is selected, otherwise only named ones
					// the entity defines; bulk attributes are left out in both cases.
					ISimpleTableReference tableRef = queryFactory.CreateSimpleTableReference(targetEntityDef, targetEntityDef.Name + "1");
					IEnumerable<IAttributeDefinition> allAttributesEnumerable = propertyNames == null ? targetEntityDef.Attributes : propertyNames.Select(x => targetEntityDef.GetAttribute(x)).Where(x => x != null);
					IAttributeDefinition[] selectedAttributes = allAttributesEnumerable.Where(x => !x.IsBulk).ToArray();
					IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, selectedAttributes.Select(x => queryFactory.CreateAttributeOperand(x, tableRef)).ToArray());
					ISelectQuery selectQuery = null;
					IValueOperand[] parameterBindings = null;
					// Union subtypes are filtered on Sub_Type equal to the subtype's entity name
					// as well; parameter 0 takes the id array and parameter 1 the name.
					if (targetEntityDef.IsUnionSubType)
					{
						IBinaryPredicate foreignKeyPredicate = queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(targetEntityDef.GetAttribute(foreignKeyAttributeName), tableRef), PredicateOperator.IN, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "INTEGER", 0));
						IBinaryPredicate subTypeIndicatorPredicate = queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(targetEntityDef.GetAttribute("Sub_Type"), tableRef), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, "VARCHAR", 0));
						IConditional predicates = queryFactory.CreateBinaryConditional(foreignKeyPredicate, LogicalOperator.AND, subTypeIndicatorPredicate);
						selectQuery = queryFactory.CreateSelectQuery(attributeExpression, tableRef, predicates);
						parameterBindings = new IValueOperand[] { queryFactory.CreateValueOperand(queryFactory.CreateDataValue(ids)), queryFactory.CreateValueOperand(queryFactory.CreateDataValue(targetEntityDef.Name)) };
					}
					else
					{
						IConditional condition = queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(targetEntityDef.GetAttribute(foreignKeyAttributeName), tableRef), PredicateOperator.IN, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "INTEGER", 0));
						selectQuery = queryFactory.CreateSelectQuery(attributeExpression, tableRef, condition);
						parameterBindings = new IValueOperand[] { queryFactory.CreateValueOperand(queryFactory.CreateDataValue(ids)) };
					}

					// When every source impl is new the search stays in the cache; a single stored
					// impl is enough to search beyond it.
					Boolean queryBeyondCache = implObjects.OfType<AbstractDOGObject>().Any(x => x.GetRootPart(EntityCreateOption.Never).IsNew == false);
					resultObjects.AddRange(this.Cache.FindObject(new StringDataModelType(targetEntityDef.Name), OdtDataSource, selectQuery, parameterBindings, Cardinality.ZERO_OR_MORE, queryBeyondCache)); // Queries the db and the cache.
				}

				AbstractImplAccessor targetImplAccessor = (AbstractImplAccessor)Host.Admin.GetImplAccessor(OdtDataSource, typeof(TargetType));
				// Each row becomes an impl through the target type's accessor.
				List<IDomainObjectImpl> primedObjects = resultObjects.Select(x => targetImplAccessor.CreateImpl(x)).ToList();

				// Results are grouped by source impl through the delegate, groups with a null key
				// are dropped, and each group goes to updateCacheDelegate; sources left over get
				// an empty array, so the delegate runs once per source. Example: sources S1 and S2
				// with targets T1 and T2 both pointing at S1 give S1 → [T1, T2] and S2 → [].
				HashSet<BridgeInterfaceType> objectsWithNoInverses = new HashSet<BridgeInterfaceType>(implObjects);
				foreach (IGrouping<BridgeInterfaceType, TargetType> group in primedObjects.OfType<TargetType>().GroupBy(getSourceFromTargetDelegate).Where(x => x.Key != null))
				{
					updateCacheDelegate(group.Key, group);
					objectsWithNoInverses.Remove(group.Key);
				}

				foreach (BridgeInterfaceType objectWithNoInverses in objectsWithNoInverses)
					updateCacheDelegate(objectWithNoInverses, new TargetType[0]);

				return primedObjects;
			}
			else
				return new IDomainObjectImpl[0];
		}

		/* Fetching of opposites in 1 query so that binding is implicitly parallelised.. */
		protected ICollection<IDomainObjectImpl> PrimeSimpleForwardRelationship<TargetType>(IEnumerable<BridgeInterfaceType> objects, String targetEntityName, String foreignKeyAttributeName, String[] propertyNames) where TargetType : IDomainObjectImpl
		{
			// Reads each source impl's foreign key and loads the targets whose Id is in that list,
			// one query per concrete subtype, searching beyond the cache; no cache delegate is
			// called and the impls are returned.
			Int32[] ids = (from obj in objects.OfType<AbstractDOGObject>() select obj.GetRootPart(EntityCreateOption.Never).GetInt(foreignKeyAttributeName)).ToArray();

			IModel metaModel = OdtDataSource.StarfishMetaModel;
			IStructuredQueryFactory queryFactory = StarfishQueryFactory;

			List<IDictionaryObjectEx> resultObjects = new List<IDictionaryObjectEx>();
			foreach (IEntityDefinition targetEntityDef in GetConcreteSubTypes(metaModel, targetEntityName))
			{
				ISimpleTableReference tableRef = queryFactory.CreateSimpleTableReference(targetEntityDef, targetEntityDef.Name + "1");
				IEnumerable<IAttributeDefinition> allAttributesEnumerable = propertyNames == null ? targetEntityDef.Attributes : propertyNames.Select(x => targetEntityDef.GetAttribute(x)).Where(x => x != null);
				IAttributeDefinition[] selectedAttributes = allAttributesEnumerable.Where(x => !x.IsBulk).ToArray();
				IAttributeExpression attributeExpression = queryFactory.CreateAttributeExpression(false, false, selectedAttributes.Select(x => queryFactory.CreateAttributeOperand(x, tableRef)).ToArray());
				ISelectQuery selectQuery = null;
				IValueOperand[] parameterBindings = null;
				if (targetEntityDef.IsUnionSubType)
				{
					IBinaryPredicate foreignKeyPredicate = queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(targetEntityDef.GetAttribute("Id"), tableRef), PredicateOperator.IN, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "INTEGER", 0));
					IBinaryPredicate subTypeIndicatorPredicate = queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(targetEntityDef.GetAttribute("Sub_Type"), tableRef), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, "VARCHAR", 0));
					IConditional predicates = queryFactory.CreateBinaryConditional(foreignKeyPredicate, LogicalOperator.AND, subTypeIndicatorPredicate);
					selectQuery = queryFactory.CreateSelectQuery(attributeExpression, tableRef, predicates);
					parameterBindings = new IValueOperand[] { queryFactory.CreateValueOperand(queryFactory.CreateDataValue(ids)), queryFactory.CreateValueOperand(queryFactory.CreateDataValue(targetEntityDef.Name)) };
				}
				else
				{
					IConditional condition = queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(targetEntityDef.GetAttribute("Id"), tableRef), PredicateOperator.IN, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "INTEGER", 0));
					selectQuery = queryFactory.CreateSelectQuery(attributeExpression, tableRef, condition);
					parameterBindings = new IValueOperand[] { queryFactory.CreateValueOperand(queryFactory.CreateDataValue(ids)) };
				}

				resultObjects.AddRange(this.Cache.FindObject(new StringDataModelType(targetEntityName), OdtDataSource, selectQuery, parameterBindings, Cardinality.ZERO_OR_MORE, queryBeyondCache: true)); // Queries the db and the cache.
			}

			AbstractImplAccessor targetImplAccessor = (AbstractImplAccessor)Host.Admin.GetImplAccessor(OdtDataSource, typeof(TargetType));
			return resultObjects.Select(x => targetImplAccessor.CreateImpl(x)).ToList();
		}

		/// <summary>
		/// Picks entities that satisfy IsA against the named entity and are FINAL or union
		/// subtypes, then removes each entity that is the parent of a union subtype in that list.
		/// Example: with final E and union subtypes U1 and U2 whose parent is E, {E, U1, U2}
		/// becomes {U1, U2}.
		/// </summary>
		private static IEnumerable<IEntityDefinition> GetConcreteSubTypes(IModel metaModel, String entityName)
		{
			IEntityDefinition entityDef = metaModel.GetEntity(entityName);
			List<IEntityDefinition> subTypes = metaModel.Entities.Where(x => x.IsA(entityDef) && (x.Modifier == EntityModifier.FINAL || x.IsUnionSubType)).ToList();
			return subTypes.Except(subTypes.Where(x => x.IsUnionSubType).Select(x => x.Parent));
		}

		/// <summary>
		/// One node of the part tree: the part's table reference, how it joins to its super part,
		/// its constraints and the columns to select. FetchOtherParts also uses
		/// JoinedTableReference and ParameterValues, while CollectAllPartsInformation fills
		/// SubParts.
		/// </summary>
		private class PartInformation
		{
			public ISimpleTableReference SimpleTableReference;
			public IJoinedTableReference JoinedTableReference;
			public IConditional Constraints;
			public Set<String> Attributes;
			public String SuperPart;
			public IRelationship SuperPartRelationship;
			public Set<String> SubParts;
			public List<IValueOperand> ParameterValues;
			/// <summary>
			/// Parts default to a left outer join, so a root row lacking a part row still comes
			/// back.
			/// </summary>
			public JoinType JoinType = JoinType.LEFT_OUTER_JOIN;
		}

		/// <summary>
		/// Returns the table reference for a correlation name; both callers create it from the
		/// entity on first request and memoize it in a dictionary.
		/// </summary>
		protected delegate ISimpleTableReference GetSimpleTableReference(String name, IEntityDefinition entity);
	}
#pragma warning restore 0659,0661
}
