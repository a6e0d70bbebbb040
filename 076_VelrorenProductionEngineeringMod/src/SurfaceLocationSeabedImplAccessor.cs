using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Impl level Accessor for entity implementations of type SurfaceLocationSeabedImpl.
	/// </summary>
	[DescriptionAttribute("<b>SurfaceLocationSeabedImplAccessor</b> is the implementation accessor for IImplSurfaceLocation mapped to the Seabed data store.")]
	[ExcludeFromCodeCoverage]
	public class SurfaceLocationSeabedImplAccessor : ImplAccessor<IImplSurfaceLocation>,
		IAbstractEntityImplAccessor<IImplEquipmentLocation>,
		IAbstractEntityImplAccessor<IImplModelItem>
	{
		private static readonly StringDataModelType StarfishDataModelType = new StringDataModelType(
			"SurfaceLocation");

		private static IModel m_STProcessorQueryModel;
		private static ISelectQuery m_STProcessorSelect;
		private static ISelectQuery m_STProcessorRootPartSelect;

		#region ImplAccessor

		/// <summary>
		/// Create a new SurfaceLocationSeabedImplAccessor instance.
		/// </summary>
		/// <param name="dataSource">The dataSource into which interactions are to be performed.</param>
		/// <param name="host">The host assembling these entity implementations.</param>
		/// <param name="associationService">The DomaiObjectAssociationService.</param>
		private SurfaceLocationSeabedImplAccessor(
			OdtDataSource dataSource,
			IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
			: base(dataSource, host, associationService)
		{
			ImplRemoving += OnImplRemoving;
		}

		/// <summary>
		/// Answer the data model type for the impl type in this service.
		/// </summary>
		/// <value>The data model type for the impl type in this service.</value>
		protected override StringDataModelType DataModelType
		{
			get
			{
				return StarfishDataModelType;
			}
		}

		internal bool OnImplRemoving(IImplSurfaceLocation impl)
		{
			return base.OnImplRemoving(impl);
		}
		/// <summary>
		/// Initializes a new instance of the SurfaceLocationSeabedImplAccessor class.
		/// </summary>
		/// <param name="dataSource"></param>
		/// <param name="host"></param>
		/// <returns></returns>
		internal static SurfaceLocationSeabedImplAccessor Create(
			OdtDataSource dataSource,
			IDomainObjectHost host,
			IDomainObjectAssociationService<AbstractDOGObject> associationService)
		{
			return new SurfaceLocationSeabedImplAccessor(
				dataSource,
				host,
				associationService);
		}

		/// <summary>
		/// Answer all the implementations of impl type in this accessor's data source.
		/// </summary>
		/// <returns>All the implementations of impl type in this accessor's data source.</returns>
		protected override IList<IDictionaryObjectEx> FindAllImpl()
		{
			ISelectQuery selectQuery = GetFindAllImplQuery(
				this.OdtDataSource.StarfishMetaModel,
				StarfishQueryFactory);
		
			return this.OdtDataSource.Cache.FindObject(
				this.DataModelType,
				this.OdtDataSource,
				selectQuery,
				new IValueOperand[]
				{	
					StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(
							"SurfaceLocation"))
				},
				Cardinality.ZERO_OR_MORE);
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(
			DurableId knownID)
		{
			return GetImpl(knownID);
		}

		IImplEquipmentLocation IAbstractEntityImplAccessor<IImplEquipmentLocation>.GetImpl(
			DurableId knownID)
		{
			return GetImpl(knownID);
		}

		/// <summary>
		/// Locate attributes and parts associated with a given property.
		/// </summary>
		/// <param name="propertyName">The name of the property to locate.</param>
		/// <param name="partName">(output) The part associated with the property.</param>
		/// <param name="attributeNames">(output) The attributes associated with the property.</param>
		/// <returns>True if the property was located; otherwise false.</returns>
		protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
		{
			if ("SSLatitude" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SSLatitude" };
				return true;
			}
			if ("SSLongitude" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SSLongitude" };
				return true;
			}
			if ("SOSPhysicalLatitude" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SOSPhysicalLatitude" };
				return true;
			}
			if ("SOSPhysicalLongitude" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SOSPhysicalLongitude" };
				return true;
			}
			if ("SSHeight" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SSHeight" };
				return true;
			}
			if ("TraceID" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "TraceID" };
				return true;
			}

			if ("SSOSName" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SOSLatitude" };
				return true;
			}

			if ("SystemID" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "ParentID" };
				return true;
			}
			if ("SystemName" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "Name" };
				return true;
			}
			if ("SSOSID" == propertyName)
			{
				partName = null;
				attributeNames = new string[] { "SSOSID" };
				return true;
			}

			return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
		}

		protected override string[] GetPartConditionsAndParameters(
			string partName,
			IModel metaModel,
			IStructuredQueryFactory queryFactory,
			GetSimpleTableReference getSimpleTableReference,
			IDictionary<string, ISimpleTableReference> tableReferences,
			IList<IValueOperand> parameterBindings,
			IList<IConditional> conditions,
			IList<IJoinedTableReference> joins,
			IList<string> otherAttributes)
		{
			IEntityDefinition queryEntity = metaModel.GetEntity("SurfaceLocation");
			ISimpleTableReference c1 = 
				getSimpleTableReference("c1", 
										 queryEntity);

			return new string[0];
		}
		#endregion

		#region IAbstractEntityImplAccessor

		bool IAbstractEntityImplAccessor<IImplEquipmentLocation>.HasImpl(DurableId knownID)
		{
			return HasImpl(knownID);
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(
			DurableId knownID)
		{
			return HasImpl(knownID);
		}

		private void OnImplRemoving(Object sender, ImplDeletingEventArgs<IImplSurfaceLocation> args)
		{
			SurfaceLocation f = Host.Admin.ToFacade<SurfaceLocation>(args.Impl);
			Accessor<SurfaceLocation, IImplSurfaceLocation> a =
				(Accessor<SurfaceLocation, IImplSurfaceLocation>)
					Host.Admin.GetFacadeAccessor(args.Impl);
			if (f != null && !a.OnFacadeDeleting(f)) args.SetCancelled();
		}

		protected override IImplSurfaceLocation MakeNewImpl(object[] initValuePairs)
		{
			return new SurfaceLocationSeabedImpl(
				Cache,
				this,
				DataSource,
				initValuePairs);
		}

		IImplEquipmentLocation IAbstractEntityImplAccessor<IImplEquipmentLocation>.MakeNewImpl(
			IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}

		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(
			IDictionaryObjectEx rootPart)
		{
			return this.MakeNewImpl(rootPart);
		}
		/// <summary>
		/// Internally called to lookup the requested implementation, or to construct
		/// a new one if none exists.  The returned implementation, if new, will
		/// not have been interrogated to update its attribute values, this
		/// will be performed by the caller.
		/// </summary>
		/// <param name="rootPart">The source of the implementation state information.</param>
		/// <returns>The requested implementation.</returns>
		protected override IImplSurfaceLocation MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			// Data from a root part always requires some added initialization.
			IImplSurfaceLocation impl = new SurfaceLocationSeabedImpl(
				Cache, this, DataSource, (DataObject)rootPart);
			ImplCache.Register(impl);

			Host.Admin.ToFacade<SurfaceLocation>(impl);

			return impl;
		}

		/// <summary>
		/// Answer a QueryProcessor, which is a pattern object, specific
		/// to this implementation accessor.
		/// </summary>
		/// <param name="metaModel">The query model to be used by the processor.</param>
		/// <returns>A QueryProcessor specific to the accessor.</returns>
		protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
		{
			return new QueryProcessor(metaModel);
		}

		/// <summary>
		/// Answer a Select query whose:
		///    - selected entity is 'SurfaceLocation';
		///    - join specification is empty;
		///    - root table reference abstracts 'SurfaceLocation' as 'c1';
		///    - sole predicate is: c1.ObjectType = 'SurfaceLocation';
		///    - ordering specification is empty.
		/// </summary>
		/// <param name="metaModel">The <see cref="IModel">meta model</see> from whence to obtain metadata through the supplied query factory.</param>
		/// <param name="queryFactory">The <see cref="IStructuredQueryFactory">query factory</see> to be used to materialize the query.</param>
		/// <returns>The requested <see cref="ISelectQuery">query</see>.</returns>
		/// <remarks>
		///  SELECT
		///      c1
		///  FROM
		///      SurfaceLocation AS c1
		///  WHERE
		///      c1.ObjectType = :p0
		/// </remarks>
		private static ISelectQuery GetFindAllImplQuery(
			IModel metaModel,
			IStructuredQueryFactory queryFactory)
		{
			if (null != m_STProcessorSelect && m_STProcessorQueryModel == metaModel)
			{
				return m_STProcessorSelect;
			}
			IEntityDefinition queryEntity = metaModel.GetEntity("SurfaceLocation");
			ISimpleTableReference c1 =
				queryFactory.CreateSimpleTableReference(queryEntity, "c1");
			IAttributeExpression selectExpression =
				queryFactory.CreateAttributeExpression(
					false,
					false,
					new IOperand[]
					{
						queryFactory.CreateAttributeOperand(
							queryEntity.GetAttribute("TraceID"),
							c1)
					});

			m_STProcessorSelect = queryFactory.CreateSelectQuery(
				selectExpression,
				c1,
				queryFactory.CreateBinaryPredicate(
					queryFactory.CreateAttributeOperand(
						queryEntity.GetAttribute("ObjectType"),
						c1),
					PredicateOperator.EQUAL_TO,
					queryFactory.CreateParameterOperand(
						0,
						QueryDataTypes.VARCHAR,
						"VARCHAR",
						0)),
				null);
			m_STProcessorQueryModel = metaModel;
			return m_STProcessorSelect;
		}		
		/// <summary>
		/// Answer a Select query whose:
		///    - selected entity is 'SurfaceLocation';
		///    - join specification is empty;
		///    - root table reference abstracts 'SurfaceLocation' as 'c1';
		///    - sole predicate is a conjunction of:
		///           - c1.ObjectType = 'SurfaceLocation'
		///           - c1.TraceID = :p1 (a parameter bound to a numeric value).
		///    - ordering specification is empty.
		/// </summary>
		/// <param name="metaModel">The <see cref="IModel">meta model</see> from whence to obtain metadata through the supplied query factory.</param>
		/// <param name="queryFactory">The <see cref="IStructuredQueryFactory">query factory</see> to be used to materialize the query.</param>
		/// <returns>The requested <see cref="ISelectQuery">query</see>.</returns>
		/// <remarks>
		///  SELECT
		///      c1
		///  FROM
		///      SurfaceLocation AS c1
		///  WHERE
		///      c1.ObjectType = 'SurfaceLocation'
		///      AND c1.TraceID = :p1
		/// </remarks>
		private static ISelectQuery GetSTPRootPartQuery(
			IModel metaModel,
			IStructuredQueryFactory queryFactory)
		{
			if (null != m_STProcessorRootPartSelect && m_STProcessorQueryModel == metaModel)
			{
				return m_STProcessorRootPartSelect;
			}
			IEntityDefinition queryEntity = metaModel.GetEntity("SurfaceLocation");
			ISimpleTableReference c1 = queryFactory.CreateSimpleTableReference(
				queryEntity,
				"c1");
			IAttributeExpression selectExpression = queryFactory.CreateAttributeExpression(
				false,
				false,
				new IOperand[]
					{
						queryFactory.CreateAttributeOperand(
							queryEntity.GetAttribute("TraceID"),
							c1)
					});
			
			m_STProcessorRootPartSelect = queryFactory.CreateSelectQuery(
				selectExpression,
				c1,
				queryFactory.CreateBinaryConditional(queryFactory.CreateBinaryPredicate(
					queryFactory.CreateAttributeOperand(
						queryEntity.GetAttribute("ObjectType"),
						c1),
					PredicateOperator.EQUAL_TO,
					queryFactory.CreateParameterOperand(
						0,
						QueryDataTypes.VARCHAR,
						"VARCHAR",
						0)), 
					LogicalOperator.AND,
					queryFactory.CreateBinaryPredicate(
						queryFactory.CreateAttributeOperand(
							queryEntity.GetAttribute("TraceID"),
							c1),
						PredicateOperator.EQUAL_TO,
						queryFactory.CreateParameterOperand(
							1,
							QueryDataTypes.INTEGER,
							"INTEGER",
							0))),
				null);
			m_STProcessorQueryModel = metaModel;
			return m_STProcessorRootPartSelect;
		}


		#region Overridden Operations
		
		/// <summary>
		/// Delete an entity, whose impl is supplied.
		/// </summary>
		/// <param name="impl">The implementation from which the  entity state is to be deleted.</param>
		/// <returns>True if the entity was deleted, otherwise false.</returns>
		public override bool DeleteImpl(IImplSurfaceLocation impl)
		{
			return impl.IsGood && ((SurfaceLocationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
		}

		#endregion Overridden Operations
		#region Overridden Operations - IsCompatibleRootPart

		/// <summary>
		/// Answer true of the supplied DictionaryObjectEx provides the requisite state to
		/// fabricate at least one impl supported by this accessor.
		/// </summary>
		/// <param name="obj">The data object being examined for compatibility with this accessor.</param>
		/// <returns>True if the object is acceptable by the receiver of this message.</returns>
		public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
		{
			bool isCompatible = false;
			if (base.IsCompatibleRootPart(obj))
			{
				isCompatible = this.OdtDataSource.Cache.FindObject(
					this.DataModelType,
					this.OdtDataSource,
					GetSTPRootPartQuery(
						this.OdtDataSource.StarfishMetaModel,
						StarfishQueryFactory),
					new IValueOperand[]
					{
						StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								"SurfaceLocation")),
						StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(
								obj.GetInt("TraceID"),
								QueryDataTypes.INTEGER,
								"INTEGER"))
					},
					Cardinality.ZERO_OR_ONE).Contains(obj);
			}
			return isCompatible;
		}

		#endregion  Overridden Operations - IsCompatibleRootPart
		#region Impl Query Processor

		/// <summary>
		/// Code which is specific to the kind and format of condition specifications which will be supplied in 
		/// an ImplAccessor.QueryCriteria instance.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal class QueryProcessor : EquipmentLocationSeabedImplAccessor.QueryProcessor
		{
			#region Class Data Members
			private static string[] ms_ConcreteSubtypeNames = { "SurfaceLocation" };
			#endregion
			#region Construction
			/// <summary>
			/// Method called to instantiate an instance of QueryProcessor.
			/// </summary>
			/// <param name="metaModel">The logical model to use for this processor.</param>
			public QueryProcessor(IModel metaModel)
				: base(metaModel)
			{
			}
			#endregion Construction

			/// <summary>
			/// Answer the name of the root entity type.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
					return "SurfaceLocation";
				}

			}

			/// <summary>
			/// Answer the names of all concrete supertypes.
			/// </summary>
			/// <returns>All concrete supertypes of this type.</returns>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}


			/// <summary>
			/// Answer a predicate for the Height property.
			/// </summary>
			/// <param name="criteria">The query criteria specification.</param>
			/// <param name="parameterBindings">A list of parameter bindings from which positional parameters are to be derived.</param>
			/// <returns>A predicate for the specified property if one was requested; otherwise null.</returns>
			protected IConditional GetHeight(
				SurfaceLocationAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference c = GetSimpleTableReference("c1", Model.GetEntity("SurfaceLocation"));

				if (criteria.Height.Operator == PredicateOperator.IS_NULL || criteria.Height.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							c.QueryEntity.GetAttribute("SSHeight"),
							c),
						criteria.Height.Operator);
					return predicate;
				}
				if (criteria.Height.Operator != PredicateOperator.BETWEEN && criteria.Height.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							c.QueryEntity.GetAttribute("SSHeight"),
							c),
						criteria.Height.Operator,
						StarfishQueryFactory.CreateParameterOperand(
							parameterBindings.Count,
							QueryDataTypes.DOUBLE,
							"DOUBLE"));
					if (criteria.Height.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue((double[])criteria.Height.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(criteria.Height.SingletonConstraintValue)));
					}
					return predicate;
				}
				return predicate;
			}

			/// <summary>
			/// Answer a predicate for the PhysicalLatitude property.
			/// </summary>
			/// <param name="criteria">The query criteria specification.</param>
			/// <param name="parameterBindings">A list of parameter bindings from which positional parameters are to be derived.</param>
			/// <returns>A predicate for the specified property if one was requested; otherwise null.</returns>
			protected IConditional GetPhysicalLatitude(
				SurfaceLocationAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference c = GetSimpleTableReference("c1", Model.GetEntity("SurfaceLocation"));

				if (criteria.PhysicalLatitude.Operator == PredicateOperator.IS_NULL || criteria.PhysicalLatitude.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							c.QueryEntity.GetAttribute("SSLatitude"),
							c),
						criteria.PhysicalLatitude.Operator);
					return predicate;
				}
				if (criteria.PhysicalLatitude.Operator != PredicateOperator.BETWEEN && criteria.PhysicalLatitude.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							c.QueryEntity.GetAttribute("SSLatitude"),
							c),
						criteria.PhysicalLatitude.Operator,
						StarfishQueryFactory.CreateParameterOperand(
							parameterBindings.Count,
							QueryDataTypes.DOUBLE,
							"DOUBLE"));
					if (criteria.PhysicalLatitude.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue((double[])criteria.PhysicalLatitude.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(criteria.PhysicalLatitude.SingletonConstraintValue)));
					}
					return predicate;
				}
				return predicate;
			}

			/// <summary>
			/// Answer a predicate for the PhysicalLongitude property.
			/// </summary>
			/// <param name="criteria">The query criteria specification.</param>
			/// <param name="parameterBindings">A list of parameter bindings from which positional parameters are to be derived.</param>
			/// <returns>A predicate for the specified property if one was requested; otherwise null.</returns>
			protected IConditional GetPhysicalLongitude(
				SurfaceLocationAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference c = GetSimpleTableReference("c1", Model.GetEntity("SurfaceLocation"));

				if (criteria.PhysicalLongitude.Operator == PredicateOperator.IS_NULL || criteria.PhysicalLongitude.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							c.QueryEntity.GetAttribute("SSLongitude"),
							c),
						criteria.PhysicalLongitude.Operator);
					return predicate;
				}
				if (criteria.PhysicalLongitude.Operator != PredicateOperator.BETWEEN && criteria.PhysicalLongitude.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							c.QueryEntity.GetAttribute("SSLongitude"),
							c),
						criteria.PhysicalLongitude.Operator,
						StarfishQueryFactory.CreateParameterOperand(
							parameterBindings.Count,
							QueryDataTypes.DOUBLE,
							"DOUBLE"));
					if (criteria.PhysicalLongitude.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue((double[])criteria.PhysicalLongitude.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(criteria.PhysicalLongitude.SingletonConstraintValue)));
					}
					return predicate;
				}
				return predicate;
			}

			/// <summary>
			/// Answer a predicate for the SchematicLatitude property.
			/// </summary>
			/// <param name="criteria">The query criteria specification.</param>
			/// <param name="parameterBindings">A list of parameter bindings from which positional parameters are to be derived.</param>
			/// <returns>A predicate for the specified property if one was requested; otherwise null.</returns>
			protected IConditional GetSchematicLatitude(
				SurfaceLocationAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference c = GetSimpleTableReference("c1", Model.GetEntity("SurfaceLocation"));

				if (criteria.SchematicLatitude.Operator == PredicateOperator.IS_NULL || criteria.SchematicLatitude.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							c.QueryEntity.GetAttribute("SOSPhysicalLatitude"),
							c),
						criteria.SchematicLatitude.Operator);
					return predicate;
				}
				if (criteria.SchematicLatitude.Operator != PredicateOperator.BETWEEN && criteria.SchematicLatitude.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							c.QueryEntity.GetAttribute("SOSPhysicalLatitude"),
							c),
						criteria.SchematicLatitude.Operator,
						StarfishQueryFactory.CreateParameterOperand(
							parameterBindings.Count,
							QueryDataTypes.DOUBLE,
							"DOUBLE"));
					if (criteria.SchematicLatitude.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue((double[])criteria.SchematicLatitude.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(criteria.SchematicLatitude.SingletonConstraintValue)));
					}
					return predicate;
				}
				return predicate;
			}

			/// <summary>
			/// Answer a predicate for the SchematicLongitude property.
			/// </summary>
			/// <param name="criteria">The query criteria specification.</param>
			/// <param name="parameterBindings">A list of parameter bindings from which positional parameters are to be derived.</param>
			/// <returns>A predicate for the specified property if one was requested; otherwise null.</returns>
			protected IConditional GetSchematicLongitude(
				SurfaceLocationAccessor.QueryCriteria criteria,
				IList<IValueOperand> parameterBindings)
			{
				IConditional predicate = null;
				ISimpleTableReference c = GetSimpleTableReference("c1", Model.GetEntity("SurfaceLocation"));

				if (criteria.SchematicLongitude.Operator == PredicateOperator.IS_NULL || criteria.SchematicLongitude.Operator == PredicateOperator.IS_NOT_NULL)
				{
					predicate = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							c.QueryEntity.GetAttribute("SOSPhysicalLongitude"),
							c),
						criteria.SchematicLongitude.Operator);
					return predicate;
				}
				if (criteria.SchematicLongitude.Operator != PredicateOperator.BETWEEN && criteria.SchematicLongitude.Operator != PredicateOperator.NOT_BETWEEN)
				{
					predicate = StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							c.QueryEntity.GetAttribute("SOSPhysicalLongitude"),
							c),
						criteria.SchematicLongitude.Operator,
						StarfishQueryFactory.CreateParameterOperand(
							parameterBindings.Count,
							QueryDataTypes.DOUBLE,
							"DOUBLE"));
					if (criteria.SchematicLongitude.SetConstraintValues != null)
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue((double[])criteria.SchematicLongitude.SetConstraintValues)));
					}
					else
					{
						parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
							StarfishQueryFactory.CreateDataValue(criteria.SchematicLongitude.SingletonConstraintValue)));
					}
					return predicate;
				}
				return predicate;
			}
			
			/// <summary>
			/// Answer the set of attribute operands which are uniquely identifiable for this type,
			/// these attributes should uniquely locate a type instance.
			/// </summary>
			/// <returns>The primary key attribute operands.</returns>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				IEntityDefinition typeEntity = Model.GetEntity("SurfaceLocation");
				ISimpleTableReference tType = GetSimpleTableReference("c1", typeEntity);
				IOperand[] primaryKeyAttributes = 
				{
					StarfishQueryFactory.CreateAttributeOperand(typeEntity.GetAttribute("TraceID"), tType)
				};
				return primaryKeyAttributes;
			}
			
			/// <summary>
			/// Examine the supplied QueryCriteria and conditions list and add
			/// any ordering requried to fulfil the specified query.
			/// </summary>
			/// <param name="xcriteria">An instance of a query criteria specification.  The supplied instance must be one which
			/// is specifically acceptable by the acceptor; essentially, this specification acts as a signature for a generic query.</param>
			/// <param name="conditions">(input/output) A list of <see cref="System.Collections.Generic.List{T}">IConditional</see>
			/// predicates which should be updated, updated in place, to
			/// participate in the resulting query.</param>
			/// <param name="parameterBindings">A list of parameter bindings which is to be appended in order with all the parameter
			/// bindings required to fulfil this query.</param>
			/// <returns>A boolean value which is true only if the query has an fully materialized where
			/// clause.</returns>
			public override bool MakeQueryFromCriteria(
				AbstractQueryCriteria xcriteria,
				IList<IConditional> conditions,
				IList<IValueOperand> parameterBindings)
			{
				IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
				SurfaceLocationAccessor.QueryCriteria criteria = (SurfaceLocationAccessor.QueryCriteria)xcriteria;
				
				// By default, we are assuming the criteria will be fully materialized by impl code
				// we're generating now.
				bool wasFullyMaterialized = true;
				
				// for each property in the criteria which is specified, produce a predicate and, if 
				// supplied, an ordering.
				if (criteria.PhysicalLatitude != null)
				{
					if (criteria.PhysicalLatitude.Operator != null)
					{
						AddIfNonNull(conditions, GetPhysicalLatitude(criteria, parameterBindings));
					}
					
					ISimpleTableReference c = GetSimpleTableReference("c1", Model.GetEntity("SurfaceLocation"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(c.QueryEntity.GetAttribute("SSLatitude"), c),
						criteria.PhysicalLatitude.Ordering,
						criteria.PhysicalLatitude.OrderRank);
				}
				if (criteria.PhysicalLongitude != null)
				{
					if (criteria.PhysicalLongitude.Operator != null)
					{
						AddIfNonNull(conditions, GetPhysicalLongitude(criteria, parameterBindings));
					}
					
					ISimpleTableReference c = GetSimpleTableReference("c1", Model.GetEntity("SurfaceLocation"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(c.QueryEntity.GetAttribute("SSLongitude"), c),
						criteria.PhysicalLongitude.Ordering,
						criteria.PhysicalLongitude.OrderRank);
				}
				if (criteria.SchematicLatitude != null)
				{
					if (criteria.SchematicLatitude.Operator != null)
					{
						AddIfNonNull(conditions, GetSchematicLatitude(criteria, parameterBindings));
					}
					
					ISimpleTableReference c = GetSimpleTableReference("c1", Model.GetEntity("SurfaceLocation"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(c.QueryEntity.GetAttribute("SOSPhysicalLatitude"), c),
						criteria.SchematicLatitude.Ordering,
						criteria.SchematicLatitude.OrderRank);
				}
				if (criteria.SchematicLongitude != null)
				{
					if (criteria.SchematicLongitude.Operator != null)
					{
						AddIfNonNull(conditions, GetSchematicLongitude(criteria, parameterBindings));
					}
					
					ISimpleTableReference c = GetSimpleTableReference("c1", Model.GetEntity("SurfaceLocation"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(c.QueryEntity.GetAttribute("SOSPhysicalLongitude"), c),
						criteria.SchematicLongitude.Ordering,
						criteria.SchematicLongitude.OrderRank);
				}
				if (criteria.Height != null)
				{
					if (criteria.Height.Operator != null)
					{
						AddIfNonNull(conditions, GetHeight(criteria, parameterBindings));
					}
					
					ISimpleTableReference c = GetSimpleTableReference("c1", Model.GetEntity("SurfaceLocation"));
					AddOrderingIfNotNone(
						StarfishQueryFactory.CreateAttributeOperand(c.QueryEntity.GetAttribute("SSHeight"), c),
						criteria.Height.Ordering,
						criteria.Height.OrderRank);
				}

				wasFullyMaterialized = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
				TableReferences["c1"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("SurfaceLocation"), "c1");
				IEntityDefinition queryEntity = Model.GetEntity("SurfaceLocation");
				ISimpleTableReference c100 = GetSimpleTableReference("c1", queryEntity);
				conditions.Add(
					StarfishQueryFactory.CreateBinaryPredicate(
						StarfishQueryFactory.CreateAttributeOperand(
							queryEntity.GetAttribute("ObjectType"),
							c100),
							PredicateOperator.EQUAL_TO,
							StarfishQueryFactory.CreateParameterOperand(
								parameterBindings.Count,
								QueryDataTypes.VARCHAR,
								"VARCHAR",
								0)));
				parameterBindings.Add(
					StarfishQueryFactory.CreateValueOperand(
						StarfishQueryFactory.CreateDataValue(
							"SurfaceLocation")));
				return wasFullyMaterialized;
			}
		}
		#endregion Impl Query Processor
		#endregion
	}
}
