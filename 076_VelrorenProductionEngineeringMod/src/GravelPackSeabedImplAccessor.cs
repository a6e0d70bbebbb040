using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// <b>GravelPackSeabedImplAccessor</b> is the implementation accessor 
	/// for IImplGravelPack mapped to the Seabed data store.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
	[Description("<b>GravelPackSeabedImplAccessor</b> is the implementation accessor for IImplGravelPack mapped to the Seabed data store.")]
	public partial class GravelPackSeabedImplAccessor : ImplAccessor<IImplGravelPack>, IAbstractEntityImplAccessor<IImplModelItem>
	{
		/// <summary>Construct a new instance of the GravelPack implementation accessor</summary>
		/// <param name="dataSource">Seabed-mapped data source</param>
		/// <param name="host">Domain host under which impl objects operate</param>
		/// <param name="associationService">Association service used by the DataObject base class</param>
		private GravelPackSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host,
						     IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
		{
			// Propagate removal of impl instance in host.Admin cache to notification of facade deletion
			this.ImplRemoving += ThisImplRemoving;
		}

		/// <summary>The impl data type for instances of this impl accessor</summary>
		private static StringDataModelType ms_ImplDataModelType = new StringDataModelType(GravelPackAccessor.DataType);
		/// <summary>The impl data type for instances of this impl accessor</summary>
		protected override StringDataModelType DataModelType { get { return ms_ImplDataModelType; } }

		/// <summary>Expose inherited OnImplRemoving to test assemblies via InternalsVisibleTo.</summary>
		/// <param name="impl">The impl being removed</param>
		/// <returns>Whether to proceed with removal</returns>
		internal bool TestExposedOnImplRemoving(IImplGravelPack impl)
		{
			return OnImplRemoving(impl);
		}

		/// <summary>Construct a new instance of the GravelPack implementation accessor</summary>
		/// <param name="dataSource">Seabed-mapped data source</param>
		/// <param name="host">Domain host under which impl objects operate</param>
		/// <param name="associationService">Association service used by the DataObject base class</param>
		internal static GravelPackSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host,
											 IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new GravelPackSeabedImplAccessor(dataSource, host, associationService);
		}

		/// <summary>
		/// Get any cached instance of type IImplGravelPack for the specified DurableId.
		/// </summary>
		/// <param name="durableId">The durable id of interest</param>
		/// <returns>the impl or null if not found</returns>  
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
		{
			return GetImpl(durableId);
		}

		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if (PROP_GRAVELCASINGID == propertyName)
			{
				partName = null; // No MD, attribute is on root part
				attributeNames = new string[] { GravelPackAccessor.GravelCasingIdAttrName };
				return true;
			}

			if (PROP_GRAVELPERMEABILITY == propertyName)
			{
				partName = null; // No MD, attribute is on root part
				attributeNames = new string[] { GravelPackAccessor.GravelPermeabilityAttrName };
				return true;
			}

			if (PROP_GRAVELSCREENSIZE == propertyName)
			{
				partName = null; // No MD, attribute is on root part
				attributeNames = new string[] { GravelPackAccessor.GravelScreenSizeAttrName };
				return true;
			}

			if (PROP_GRAVELTUNNELLENGTH == propertyName)
			{
				partName = null; // No MD, attribute is on root part
				attributeNames = new string[] { GravelPackAccessor.GravelTunnelLengthAttrName };
				return true;
			}

			if (PROP_RECID == propertyName)
			{
				partName = null; // No MD, attribute is on root part
				attributeNames = new string[] { GravelPackAccessor.RecIdAttrName };
				return true;
			}

			if (PROP_GRAVELPACKDATASTOREKEY == propertyName)
			{
				partName = null;
				attributeNames = new string[] { GravelPackAccessor.RootEntityKeyAttrName };
				return true;
			}

			if (PROP_GRAVELPACKUNITDEFKEY == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "GravelPackUnitDefinitionKey" };
				return true;
			}

			if (PROP_GRAVELPACKIMPLNAME == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "GravelPackImplName" };
				return true;
			}

			if (PROP_GRAVELPACKDTLCOMMENTKEY == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "GravelPackDtlCommentKey" };
				return true;
			}

			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel,
									  IStructuredQueryFactory queryFactory,
									  GetSimpleTableReference getSimpleTableReference,
									  IDictionary<string, ISimpleTableReference> tableReferences,
									  IList<IValueOperand> parameterBindings, IList<IConditional> conditions,
									  IList<IJoinedTableReference> joins,
									  IList<string> otherAttributes)
		{
			var rootEntity = metaModel.GetEntity(GravelPackAccessor.DataType);
			var rootTable = getSimpleTableReference("this", rootEntity);

			return new string[0];
		}

		/// <returns>true if a corresponding instance may be found in the specified data source, false otherwise</returns>  
		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
		{
			return HasImpl(durableId);
		}

		/// <summary>
		/// Handle notification that a facade delete has been called on the impl and report results.
		/// </summary>
		/// <param name="source">The source of the event which, when this delegate is called, is this impl accessor</param>
		/// <param name="e">The event args</param>
		private void ThisImplRemoving(object source, ImplDeletingEventArgs<IImplGravelPack> e)
		{
			var facade = Host.Admin.ToFacade<GravelPack>(e.Impl);
			var accessor = (Accessor<GravelPack, IImplGravelPack>)Host.Admin.GetFacadeAccessor(e.Impl);
			if ((facade != null) && !accessor.OnFacadeDeleting(facade))
				e.SetCancelled();
		}

		/// <param name="initValuePairs">initial values</param>
		/// <returns>the newly created impl object</returns>
		protected override IImplGravelPack MakeNewImpl(object[] initValuePairs)
		{
			return new GravelPackSeabedImpl(Cache, this, DataSource, initValuePairs);
		}

		/// <summary>
		/// Create a wrapped database instance made from the specified XML/SQL object
		/// </summary>
		/// <param name="rootPart">the wrapped object</param>
		/// <returns>the newly wrapped object</returns>
		protected override IImplGravelPack MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			var impl = new GravelPackSeabedImpl(Cache, this, DataSource, (DataObject) rootPart);
			ImplCache.Register(impl);
			Host.Admin.ToFacade<GravelPack>(impl);      // to ensure event initialization

			return impl;
		}

		/// <summary>
		/// Create a wrapped database instance made from the specified XML/SQL object
		/// </summary>
		/// <param name="rootPart">the wrapped object</param>
		/// <returns>the newly wrapped object</returns>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		/// <summary>Make an appropriate query processor for this accessor</summary>
		/// <param name="metaModel">Data model describing the query space</param>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}

		/// <summary>
		/// Delete the specified impl.
		/// </summary>
		/// <param name="impl">the object to be deleted</param>
		/// <returns><c>true</c> if the object is deleted successfully, <c>false</c> otherwise</returns>
		public override bool DeleteImpl(IImplGravelPack impl)
		{
			return impl.IsGood && ((GravelPackSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
		}

		/// <summary>Encapsulate and execute query constructed from criteria</summary>
		[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
		internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
		{
			/// <summary>Construct a query processor capable of translating a query criteria into a query</summary>
			public QueryProcessor(IModel metaModel) : base(metaModel)
			{
			}

			/// <summary>The name of the root entity type being queried</summary>
			protected override string RootEntityTypeName { get { return GravelPackAccessor.DataType; } }

			/// <summary>Get the names of all entity types that are concrete subtypes of this one</summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>Create conditions for the GravelCasingId attribute</summary>
			/// <param name="criteria">The criteria for the query</param>
			/// <param name="parameterBindings">Where parameter values are accumulated</param>
			/// <returns>the condition for the attribute, or null if none</returns>
			protected IConditional GetGravelCasingId(GravelPackAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				var tableRef = GetSimpleTableReference(QueryOwningEntityAlias, Model.GetEntity(GravelPackAccessor.DataType));

				if (criteria.GravelCasingId.Operator == PredicateOperator.IS_NULL ||
				    criteria.GravelCasingId.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(GravelPackAccessor.GravelCasingIdAttrName), tableRef), criteria.GravelCasingId.Operator
						);

					return condition;
				}

				if (criteria.GravelCasingId.Operator != PredicateOperator.BETWEEN &&
				    criteria.GravelCasingId.Operator != PredicateOperator.NOT_BETWEEN)
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(GravelPackAccessor.GravelCasingIdAttrName), tableRef), criteria.GravelCasingId.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, GravelPackAccessor.GravelCasingIdAttrName)
						);

					if (criteria.GravelCasingId.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.GravelCasingId.SetConstraintValues))
							);
					} else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GravelCasingId.SingletonConstraintValue))
							);
					}

					return condition;
				}

				return condition;
			}

			/// <summary>Create conditions for the GravelPermeability attribute</summary>
			/// <param name="criteria">The criteria for the query</param>
			/// <param name="parameterBindings">Where parameter values are accumulated</param>
			/// <returns>the condition for the attribute, or null if none</returns>
			protected IConditional GetGravelPermeability(GravelPackAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				var tableRef = GetSimpleTableReference(QueryOwningEntityAlias, Model.GetEntity(GravelPackAccessor.DataType));

				if (criteria.GravelPermeability.Operator == PredicateOperator.IS_NULL ||
				    criteria.GravelPermeability.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(GravelPackAccessor.GravelPermeabilityAttrName), tableRef), criteria.GravelPermeability.Operator
						);

					return condition;
				}

				if (criteria.GravelPermeability.Operator != PredicateOperator.BETWEEN &&
				    criteria.GravelPermeability.Operator != PredicateOperator.NOT_BETWEEN)
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(GravelPackAccessor.GravelPermeabilityAttrName), tableRef), criteria.GravelPermeability.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, GravelPackAccessor.GravelPermeabilityAttrName)
						);

					if (criteria.GravelPermeability.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.GravelPermeability.SetConstraintValues))
							);
					} else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GravelPermeability.SingletonConstraintValue))
							);
					}

					return condition;
				}

				return condition;
			}

			/// <summary>Create conditions for the GravelScreenSize attribute</summary>
			/// <param name="criteria">The criteria for the query</param>
			/// <param name="parameterBindings">Where parameter values are accumulated</param>
			/// <returns>the condition for the attribute, or null if none</returns>
			protected IConditional GetGravelScreenSize(GravelPackAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				var tableRef = GetSimpleTableReference(QueryOwningEntityAlias, Model.GetEntity(GravelPackAccessor.DataType));

				if (criteria.GravelScreenSize.Operator == PredicateOperator.IS_NULL ||
				    criteria.GravelScreenSize.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(GravelPackAccessor.GravelScreenSizeAttrName), tableRef), criteria.GravelScreenSize.Operator
						);

					return condition;
				}

				if (criteria.GravelScreenSize.Operator != PredicateOperator.BETWEEN &&
				    criteria.GravelScreenSize.Operator != PredicateOperator.NOT_BETWEEN)
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(GravelPackAccessor.GravelScreenSizeAttrName), tableRef), criteria.GravelScreenSize.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, GravelPackAccessor.GravelScreenSizeAttrName)
						);

					if (criteria.GravelScreenSize.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.GravelScreenSize.SetConstraintValues))
							);
					} else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GravelScreenSize.SingletonConstraintValue))
							);
					}

					return condition;
				}

				return condition;
			}

			/// <summary>Create conditions for the GravelTunnelLength attribute</summary>
			/// <param name="criteria">The criteria for the query</param>
			/// <param name="parameterBindings">Where parameter values are accumulated</param>
			/// <returns>the condition for the attribute, or null if none</returns>
			protected IConditional GetGravelTunnelLength(GravelPackAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
			{
				IConditional condition = null;
				var tableRef = GetSimpleTableReference(QueryOwningEntityAlias, Model.GetEntity(GravelPackAccessor.DataType));

				if (criteria.GravelTunnelLength.Operator == PredicateOperator.IS_NULL ||
				    criteria.GravelTunnelLength.Operator == PredicateOperator.IS_NOT_NULL)
				{
					condition = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(GravelPackAccessor.GravelTunnelLengthAttrName), tableRef), criteria.GravelTunnelLength.Operator
						);

					return condition;
				}

				if (criteria.GravelTunnelLength.Operator != PredicateOperator.BETWEEN &&
				    criteria.GravelTunnelLength.Operator != PredicateOperator.NOT_BETWEEN)
				{
					condition = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(GravelPackAccessor.GravelTunnelLengthAttrName), tableRef), criteria.GravelTunnelLength.Operator,
						StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, GravelPackAccessor.GravelTunnelLengthAttrName)
						);

					if (criteria.GravelTunnelLength.SetConstraintValues != null)
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.GravelTunnelLength.SetConstraintValues))
							);
					} else
					{
						parameterBindings.Add(
							StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GravelTunnelLength.SingletonConstraintValue))
							);
					}

					return condition;
				}

				return condition;
			}

			/// <summary>Attribute (and corresponding alias) denoting the primary key of the table for the owning entity</summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				var rootEntity = Model.GetEntity(GravelPackAccessor.DataType);

				return new IOperand[] {
					StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute(GravelPackAccessor.RecIdAttrName),
										    GetSimpleTableReference(QueryOwningEntityAlias, rootEntity))
				};
			}

			/// <summary>Construct the query based on the criteria</summary>
			public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions,
								   IList<IValueOperand> parameterBindings)
			{
				var factory = new StructuredQueryFactory();
				var criteria = (GravelPackAccessor.QueryCriteria) xcriteria;
				bool handled = true;

				// Cache attribute order term and condition
				if (criteria.GravelCasingId != null)
				{
					// Condition criteria
					if (criteria.GravelCasingId.Operator != null)
						AddIfNonNull(conditions, GetGravelCasingId(criteria, parameterBindings));

					// Ordering criteria
					var tableRef = GetSimpleTableReference(QueryOwningEntityAlias, Model.GetEntity(GravelPackAccessor.DataType));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(GravelPackAccessor.GravelCasingIdAttrName), tableRef),
							  criteria.GravelCasingId.Ordering, criteria.GravelCasingId.OrderRank);
				}

				// Cache attribute order term and condition
				if (criteria.GravelPermeability != null)
				{
					// Condition criteria
					if (criteria.GravelPermeability.Operator != null)
						AddIfNonNull(conditions, GetGravelPermeability(criteria, parameterBindings));

					// Ordering criteria
					var tableRef = GetSimpleTableReference(QueryOwningEntityAlias, Model.GetEntity(GravelPackAccessor.DataType));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(GravelPackAccessor.GravelPermeabilityAttrName), tableRef),
							  criteria.GravelPermeability.Ordering, criteria.GravelPermeability.OrderRank);
				}

				// Cache attribute order term and condition
				if (criteria.GravelScreenSize != null)
				{
					// Condition criteria
					if (criteria.GravelScreenSize.Operator != null)
						AddIfNonNull(conditions, GetGravelScreenSize(criteria, parameterBindings));

					// Ordering criteria
					var tableRef = GetSimpleTableReference(QueryOwningEntityAlias, Model.GetEntity(GravelPackAccessor.DataType));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(GravelPackAccessor.GravelScreenSizeAttrName), tableRef),
							  criteria.GravelScreenSize.Ordering, criteria.GravelScreenSize.OrderRank);
				}

				// Cache attribute order term and condition
				if (criteria.GravelTunnelLength != null)
				{
					// Condition criteria
					if (criteria.GravelTunnelLength.Operator != null)
						AddIfNonNull(conditions, GetGravelTunnelLength(criteria, parameterBindings));

					// Ordering criteria
					var tableRef = GetSimpleTableReference(QueryOwningEntityAlias, Model.GetEntity(GravelPackAccessor.DataType));
					AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute(GravelPackAccessor.GravelTunnelLengthAttrName), tableRef),
							  criteria.GravelTunnelLength.Ordering, criteria.GravelTunnelLength.OrderRank);
				}

				handled = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

				// Join through root to get RecId of root
				TableReferences[QueryOwningEntityAlias] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(GravelPackAccessor.DataType), QueryOwningEntityAlias);

				var modeEntity = Model.GetEntity(GravelPackAccessor.DataType);
				var modelTable = GetSimpleTableReference(QueryOwningEntityAlias, modeEntity);

				return handled;
			}

			/// <summary>Array of concrete types that are sub-types of our concrete entity type.</summary>
			private static string[] ms_ConcreteSubtypeNames = { GravelPackAccessor.DataType };
		}
	}
}
