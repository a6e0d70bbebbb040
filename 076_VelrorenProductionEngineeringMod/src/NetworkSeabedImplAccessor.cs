/*
 * Maps the Network entity onto the Seabed data store. It builds NetworkSeabedImpl objects from
 * stored rows or from init values, and maps facade property names to stored attributes. Its nested
 * QueryProcessor turns NetworkAccessor query criteria into conditions, parameter bindings and
 * ordering over the table aliased "nwk". Instances come only from Create, and each one hooks its
 * removal event so the facade can veto a deletion before DeleteImpl removes the impl and hands it
 * to the base accessor. PrimeRelationship loads the equipment, connection and zone collections for
 * a batch of networks through one shared inverse-relationship helper.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.StandardDomain;
namespace Velroren.Production.Engineering.Model.StandardDomain {
	/// <summary>
	/// <b>NetworkSeabedImplAccessor</b> is the implementation accessor for IImplNetwork
	/// mapped to the Seabed data store.
	/// </summary>
	[ExcludeFromCodeCoverage]
	[Description("<b>NetworkSeabedImplAccessor</b> is the implementation accessor for IImplNetwork mapped to the Seabed data store.")]
	public class NetworkSeabedImplAccessor : ImplAccessor<IImplNetwork>, IAbstractEntityImplAccessor<IImplModelItem> {

		/// <summary>
		/// The constructor is private, so Create is the only way to obtain an accessor, and every
		/// instance subscribes to its own removal event before it is used.
		/// </summary>
		private NetworkSeabedImplAccessor(OdtDataSource dataSource,
			IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService) {
			// Wires the sender/event-args overload of OnImplRemoving to the removal event, so each
			// removal first asks the facade layer whether it may go ahead.
			this.ImplRemoving += OnImplRemoving;
		}

		/// <summary>
		/// Hands the base accessor the data model type it works with, a single static instance
		/// named "Network" that all accessors share.
		/// </summary>
		protected override StringDataModelType DataModelType
		{
			get
			{
				return s_DataModelType;
			}
		}

		/// <summary>
		/// Hides the inherited OnImplRemoving and forwards straight to it, so internal callers
		/// reach the base behaviour through this typed overload.
		/// </summary>
		internal new bool OnImplRemoving(IImplNetwork impl) {
			return base.OnImplRemoving(impl);
		}

		/// <summary>
		/// Created once per type and shared by every accessor instance through DataModelType.
		/// </summary>
		private static StringDataModelType s_DataModelType = new StringDataModelType("Network");

		/// <summary>
		/// Factory used by the hosting layer. It takes the data source, host and association
		/// service that the base accessor needs for caching, facade conversion and associations.
		/// </summary>
		internal static NetworkSeabedImplAccessor Create(
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource,
			IDomainObjectHost host,
			IDomainObjectAssociationService<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> associationService) {
			return new NetworkSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// Explicit interface members let this accessor act as a generic model-item accessor. Each
		/// one forwards to the typed Network method, and the typed result is returned as
		/// IImplModelItem.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id) {
			return GetImpl(id);
		}

		/// <summary>
		/// Tells the base accessor where a facade property is stored. Each of the seven properties
		/// listed here sits on the root record (part name null) under one attribute of the same
		/// name. For example, "Owner" yields partName null, attributeNames ["Owner"] and true. Any
		/// other name is resolved by the base class, which sets the out values and the result.
		/// </summary>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames) {
			if ("Name" == propertyName) {
				partName = null;
				attributeNames  = new string[] {"Name"};
				return true;
			}
			if ("Id" == propertyName) {
				partName = null;
				attributeNames  = new string[] {"Id"};
				return true;
			}
			if ("Owner" == propertyName) {
				partName = null;
				attributeNames  = new string[] {"Owner"};
				return true;
			}
			if ("Model" == propertyName) {
				partName = null;
				attributeNames  = new string[] {"Model"};
				return true;
			}
			if ("UpdateStamp" == propertyName) {
				partName = null;
				attributeNames  = new string[] {"UpdateStamp"};
				return true;
			}
			if ("CreationDate" == propertyName) {
				partName = null;
				attributeNames  = new string[] {"CreationDate"};
				return true;
			}
			if ("LastUpdated" == propertyName) {
				partName = null;
				attributeNames  = new string[] {"LastUpdated"};
				return true;
			}
			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		/// <summary>
		/// Adds no part-specific conditions or parameters and returns an empty array. The Network
		/// table reference is still requested through the callback under the alias "nwk".
		/// </summary>
		protected override string[] GetPartConditionsAndParameters(string partName,
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel,
			Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory,
			ImplAccessor<IImplNetwork>.GetSimpleTableReference getSimpleTableReference, 
			IDictionary<string, ISimpleTableReference> tableReferences,
			IList<IValueOperand> parameterBindings, 
			IList<IConditional> conditions, 
			IList<IJoinedTableReference> joins,
			IList<string> otherAttributes) {
			IEntityDefinition entityDef = metaModel.GetEntity("Network");
			ISimpleTableReference tblRef = getSimpleTableReference.Invoke("nwk", entityDef);
			return new string[0];
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id) {
			return HasImpl(id);
		}

		/// <summary>
		/// Converts the impl being removed to its facade and gets the facade's accessor. Removal is
		/// cancelled only when a facade exists and its accessor's OnFacadeDeleting returns false,
		/// so an impl with no facade is removed without a check.
		/// </summary>
		private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplNetwork> ea) {
			Network facade = Host.Admin.ToFacade<Network>(ea.Impl);
			Accessor<Network, IImplNetwork> facadeAccessor = (Accessor<Network, IImplNetwork>)Host.Admin.GetFacadeAccessor(ea.Impl);
			if ((facade != null) && !facadeAccessor.OnFacadeDeleting(facade)) {
				ea.SetCancelled();
			}
		}

		/// <summary>
		/// Builds an impl from alternating init values. Unlike the row-based overload below, it
		/// does not register the impl in ImplCache or ask for a facade.
		/// </summary>
		protected override IImplNetwork MakeNewImpl(object[] initValuePairs) {
			return new NetworkSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		/// <summary>
		/// Wraps an existing root part as an impl. It registers the impl in ImplCache, so later
		/// lookups reuse this instance, and only then asks the host for its facade.
		/// </summary>
		protected override IImplNetwork MakeNewImpl(IDictionaryObjectEx rootPart) {
			IImplNetwork impl = new NetworkSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
			ImplCache.Register(impl);
			Network facade = Host.Admin.ToFacade<Network>(impl);
			return impl;
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) {
			return MakeNewImpl(rootPart);
		}

		/// <summary>
		/// Each call gets a fresh QueryProcessor bound to the given meta model.
		/// </summary>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel) {
			return new NetworkSeabedImplAccessor.QueryProcessor(metaModel);
		}

		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor {
			public QueryProcessor(
				IModel metaModel) : 
				base(metaModel) {
			}

			protected override string RootEntityTypeName {
            	get
            	{
					return "Network";
				}
			}

			protected override string[] GetConcreteSubtypeNames() {
				return ms_ConcreteSubtypeNames;
			}

			protected IConditional GetConnections(NetworkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition entityDef = Model.GetEntity("Network");
				ISimpleTableReference tblRef = GetSimpleTableReference("nwk", entityDef);
				IModel metaModel = this.Model;
				return null;
			}

			protected IConditional GetEquipment(NetworkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition entityDef = Model.GetEntity("Network");
				ISimpleTableReference tblRef = GetSimpleTableReference("nwk", entityDef);
				IModel metaModel = this.Model;
				return null;
			}

			protected IConditional GetFlowCorrelations(NetworkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition entityDef = Model.GetEntity("Network");
				ISimpleTableReference tblRef = GetSimpleTableReference("nwk", entityDef);
				IModel metaModel = this.Model;
				return null;
			}

			protected IConditional GetModel(NetworkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition entityDef = Model.GetEntity("Network");
				ISimpleTableReference tblRef = GetSimpleTableReference("nwk", entityDef);
				IModel metaModel = this.Model;
				if (criteria.Model.Operator == PredicateOperator.IS_NULL) {
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDef.GetAttribute("Model"), tblRef), PredicateOperator.IS_NULL);
				}
				if (criteria.Model.Operator == PredicateOperator.IS_NOT_NULL) {
					return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDef.GetAttribute("Model"), tblRef), PredicateOperator.IS_NOT_NULL);
				}
				if (criteria.Model.Operator == PredicateOperator.EQUAL_TO) {
					IConditional pred = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entityDef.GetAttribute("Model"), tblRef), 
						PredicateOperator.EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "@param{0}", 0));
					// The compared value is the related model's Id, read from its root part opened
					// for read-only access.
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart(EntityCreateOption.PREPARE_FOR_READ_ONLY).GetInt("Id"))));
					return pred;
				}
				if (criteria.Model.Operator == PredicateOperator.NOT_EQUAL_TO) {
					IConditional pred = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(entityDef.GetAttribute("Model"), tblRef), 
						PredicateOperator.NOT_EQUAL_TO,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "@param{0}", 0));
					parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart(EntityCreateOption.PREPARE_FOR_READ_ONLY).GetInt("Id"))));
					return pred;
				}
				// For IN, a set of models becomes a single int array bound to one parameter. For
				// example, models with Ids 4, 9 and 12 bind [4, 9, 12] to one @paramN. When no set
				// is given, the singleton model's Id is bound instead.
				if (criteria.Model.Operator == PredicateOperator.IN) {
					IConditional pred = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(entityDef.GetAttribute("Model"), tblRef), 
					PredicateOperator.IN,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "@param{0}", 0));
					if (criteria.Model.SetConstraintValues != null) {
						int[] constraintValues = new int[criteria.Model.SetConstraintValues.Count];
						for (int i=0; i<criteria.Model.SetConstraintValues.Count; i++) {
							// Each set member is cast to a Model so that it can be converted to
							// its impl and its Id read.
							constraintValues[i] = ToImpl<ModelSeabedImpl>(((IList<Model>)criteria.Model.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.PREPARE_FOR_READ_ONLY).GetInt("Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));
					}
					else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart(EntityCreateOption.PREPARE_FOR_READ_ONLY).GetInt("Id"))));
					}
					return pred;
				}
				// NOT_IN follows the same binding rules as IN: one int array from the set, or else
				// the singleton model's Id.
				if (criteria.Model.Operator == PredicateOperator.NOT_IN) {
					IConditional pred = StarfishQueryFactory.CreateBinaryPredicate(
					StarfishQueryFactory.CreateAttributeOperand(entityDef.GetAttribute("Model"), tblRef), 
					PredicateOperator.NOT_IN,
					StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "@param{0}", 0));
					if (criteria.Model.SetConstraintValues != null) {
						int[] constraintValues = new int[criteria.Model.SetConstraintValues.Count];
						for (int i=0; i<criteria.Model.SetConstraintValues.Count; i++) {
							constraintValues[i] = ToImpl<ModelSeabedImpl>(((IList<Model>)criteria.Model.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.PREPARE_FOR_READ_ONLY).GetInt("Id");
						}
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValues)));
					}
					else {
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart(EntityCreateOption.PREPARE_FOR_READ_ONLY).GetInt("Id"))));
					}
					return pred;
				}
				return null;
			}

			/// <summary>
			/// Builds the Name predicate. IS_NULL and IS_NOT_NULL produce a unary predicate and no
			/// binding. Other operators compare Name against one NVARCHAR parameter at index
			/// parameterBindings.Count, and one value is then added. BETWEEN and NOT_BETWEEN reach
			/// the final return with pred still null.
			/// </summary>
			protected IConditional GetName(NetworkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IConditional pred = null;
				ISimpleTableReference tblRef = GetSimpleTableReference("nwk", Model.GetEntity("Network"));
				if (criteria.Name.Operator == PredicateOperator.IS_NULL || criteria.Name.Operator == PredicateOperator.IS_NOT_NULL) {
					pred = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tblRef.QueryEntity.GetAttribute("Name"), tblRef), criteria.Name.Operator);
					return pred;
				}
				if (criteria.Name.Operator != PredicateOperator.BETWEEN && criteria.Name.Operator != PredicateOperator.NOT_BETWEEN) {
					// Case-insensitive matching compares UPPER(Name) with upper-cased constraint
					// values. For example, "Pump a" is bound as "PUMP A" and matches a stored
					// "pump A".
					if (criteria.Name.IsCaseInsensitive) {
						pred = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateScalarFunctionOperand(
								ScalarFunctionType.UPPER,
								StarfishQueryFactory.CreateAttributeOperand(tblRef.QueryEntity.GetAttribute("Name"), tblRef)),
							criteria.Name.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "@param{0}"));
						if (criteria.Name.SetConstraintValues != null) {
							string[] constraintValuesForCaseInsensitiveCheck = new string[criteria.Name.SetConstraintValues.Count];
							// The set is copied into a new array first, so upper-casing does not
							// change the caller's constraint values.
							criteria.Name.SetConstraintValues.CopyTo(constraintValuesForCaseInsensitiveCheck, 0);
							for (int i=0; i<constraintValuesForCaseInsensitiveCheck.Length; i++) {
								constraintValuesForCaseInsensitiveCheck[i] = constraintValuesForCaseInsensitiveCheck[i].ToUpper();
							}
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValuesForCaseInsensitiveCheck)));
						}
						else {
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue.ToUpper())));
						}
					}
					else {
						// The case-sensitive path binds the values exactly as given: the whole set
						// as one array, or else the singleton.
						pred = StarfishQueryFactory.CreateBinaryPredicate(
							StarfishQueryFactory.CreateAttributeOperand(tblRef.QueryEntity.GetAttribute("Name"), tblRef),
							criteria.Name.Operator,
							StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "@param{0}"));
						if (criteria.Name.SetConstraintValues != null) {
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Name.SetConstraintValues)));
						}
						else {
							parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue)));
						}
					}
					return pred;
				}
				return pred;
			}

			protected IConditional GetNetworkViews(NetworkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition entityDef = Model.GetEntity("Network");
				ISimpleTableReference tblRef = GetSimpleTableReference("nwk", entityDef);
				IModel metaModel = this.Model;
				return null;
			}

			protected IConditional GetPipes(NetworkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition entityDef = Model.GetEntity("Network");
				ISimpleTableReference tblRef = GetSimpleTableReference("nwk", entityDef);
				IModel metaModel = this.Model;
				return null;
			}

			protected IConditional GetZones(NetworkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
				IEntityDefinition entityDef = Model.GetEntity("Network");
				ISimpleTableReference tblRef = GetSimpleTableReference("nwk", entityDef);
				IModel metaModel = this.Model;
				return null;
			}

			/// <summary>
			/// The primary key is the single Id attribute of the Network table, referenced through
			/// the "nwk" alias.
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes() {
				IEntityDefinition entityDef = Model.GetEntity("Network");
				return new IOperand[] {
					StarfishQueryFactory.CreateAttributeOperand(entityDef.GetAttribute("Id"), GetSimpleTableReference("nwk", entityDef))
				};
			}

			/// <summary>
			/// Applies the Network criteria in a fixed order (Name, Model, then the collection
			/// criteria) before the inherited ones. That order decides the parameter indices,
			/// because each condition takes its index from the number of bindings added before it.
			/// Name adds its ordering even when it has no operator. The return value is the base
			/// class's needDistinct result, or false as soon as the Model criterion cannot be
			/// turned into a condition.
			/// </summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings) {
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				NetworkAccessor.QueryCriteria criteria = (NetworkAccessor.QueryCriteria)xcriteria;
				bool needDistinct = true;
				if (criteria.Name != null) {
					if (criteria.Name.Operator != null) {
						AddIfNonNull(conditions, GetName(criteria, parameterBindings));
					}
					ISimpleTableReference xTblRef = GetSimpleTableReference("nwk", Model.GetEntity("Network"));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xTblRef.QueryEntity.GetAttribute("Name"), xTblRef), criteria.Name.Ordering, criteria.Name.OrderRank);
				}
				if (criteria.Model != null) {
					IConditional cond = GetModel(criteria, parameterBindings);
					if (cond != null) {
						AddIfNonNull(conditions, cond);
					} else {
						// This early false skips the remaining criteria and the base call.
						// Conditions and bindings already appended stay in the caller's lists.
						return false;
					}
					// Among this method's own criteria, only Name can take part in ordering.
					// Asking to order by Model or by any collection throws
					// NotImplementedException.
					if (criteria.Model.Ordering != Ordering.NONE) {
						throw new NotImplementedException();
					}
				}
				if (criteria.Connections != null) {
					if (criteria.Connections.Operator != null) {
						AddIfNonNull(conditions, GetConnections(criteria, parameterBindings));
					}
					if (criteria.Connections.Ordering != Ordering.NONE) {
						throw new NotImplementedException();
					}
				}
				if (criteria.Equipment != null) {
					if (criteria.Equipment.Operator != null) {
						AddIfNonNull(conditions, GetEquipment(criteria, parameterBindings));
					}
					if (criteria.Equipment.Ordering != Ordering.NONE) {
						throw new NotImplementedException();
					}
				}
				if (criteria.FlowCorrelations != null) {
					if (criteria.FlowCorrelations.Operator != null) {
						AddIfNonNull(conditions, GetFlowCorrelations(criteria, parameterBindings));
					}
					if (criteria.FlowCorrelations.Ordering != Ordering.NONE) {
						throw new NotImplementedException();
					}
				}
				if (criteria.NetworkViews != null) {
					if (criteria.NetworkViews.Operator != null) {
						AddIfNonNull(conditions, GetNetworkViews(criteria, parameterBindings));
					}
					if (criteria.NetworkViews.Ordering != Ordering.NONE) {
						throw new NotImplementedException();
					}
				}
				if (criteria.Pipes != null) {
					if (criteria.Pipes.Operator != null) {
						AddIfNonNull(conditions, GetPipes(criteria, parameterBindings));
					}
					if (criteria.Pipes.Ordering != Ordering.NONE) {
						throw new NotImplementedException();
					}
				}
				if (criteria.Zones != null) {
					if (criteria.Zones.Operator != null) {
						AddIfNonNull(conditions, GetZones(criteria, parameterBindings));
					}
					if (criteria.Zones.Ordering != Ordering.NONE) {
						throw new NotImplementedException();
					}
				}
				// The inherited criteria run last, so their bindings follow the Network ones and
				// their indices continue from the current count.
				needDistinct = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				// Ensure that the network's table is given the correct alias.
				TableReferences["nwk"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("Network"), "nwk");
				ISimpleTableReference tableRef = GetSimpleTableReference("nwk", Model.GetEntity("Network"));
				return needDistinct;
			}

			private static string[] ms_ConcreteSubtypeNames = new string[] { "Network" };
		}

		/// <summary>
		/// The steps short-circuit in order. A bad impl is never deleted, and the base removal runs
		/// only after NetworkSeabedImpl.Delete succeeds. The result is false as soon as any step
		/// fails.
		/// </summary>
		public override bool DeleteImpl(IImplNetwork impl) {
			return impl.IsGood 
				&& ((NetworkSeabedImpl)impl).Delete()
				&& base.DeleteImpl(impl);
		}

		/// <summary>
		/// Prime and/or refresh the cache with the specified relationship for the given objects. This
		/// method is usually called to prime the implementation layer cache with additional data needed
		/// by the facade layer, such as in the implementation of InverseRelationships or
		/// QueryRelatedObjects. Only the given properties should be read from the database and added to the
		/// implementation layer cache. If possible, use only one query to update all objects.
		/// </summary>
		/// <param name="objects">the objects to be primed</param>
		/// <param name="relationshipName">the name of the relationship to prime/refresh</param>
		/// <param name="propertyNames">the attributes whose values must be read from the database</param>
		/// <returns>the set of objects genuinely primed</returns>
		public override ICollection<IDomainObjectImpl> PrimeRelationship(
			IEnumerable<IImplNetwork> objects, string relationshipName, string[] propertyNames) {

			// Each case fills one inverse collection. It passes the child entity ("ModelItem" for
			// Equipment, "Connection", "Zone") and its "Network" attribute, a selector that reads
			// each child's Network to group children by parent, and a callback that stores each
			// group in the parent's cache. Any other relationship name goes to the base class.
			switch (relationshipName) {
				case "Equipment":
					return PrimeSimpleInverseRelationship<IImplEquipment>(
						objects, "ModelItem", "Network", propertyNames, x => x.Network, (x, y) => ((NetworkSeabedImpl)x).UpdateEquipmentCache(y)
					);
				case "Connections":
					return PrimeSimpleInverseRelationship<IImplConnection>(
						objects, "Connection", "Network", propertyNames, x => x.Network, (x, y) => ((NetworkSeabedImpl)x).UpdateConnectionsCache(y)
					);
				case "Zones":
					return PrimeSimpleInverseRelationship<IImplZone>(
						objects, "Zone", "Network", propertyNames, x => x.Network, (x, y) => ((NetworkSeabedImpl)x).UpdateZonesCache(y)
					);
			}
			return base.PrimeRelationship(objects, relationshipName, propertyNames);
		}

	}
}
