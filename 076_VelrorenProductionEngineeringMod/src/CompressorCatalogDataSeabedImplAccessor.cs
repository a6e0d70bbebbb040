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


namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	///   <b>CompressorCatalogDataSeabedImplAccessor</b> is the
	///   implementation accessor for IImplCompressorCatalogData mapped
	///   to the Seabed data store.
	/// </summary>
	[Description( "<b>CompressorCatalogDataSeabedImplAccessor</b> is the implementation accessor for IImplCompressorCatalogData mapped to the Seabed data store." )]
	[ExcludeFromCodeCoverage]
	public class CompressorCatalogDataSeabedImplAccessor : 
		ImplAccessor< IImplCompressorCatalogData >,
		IAbstractEntityImplAccessor< IImplBaseCatalogPumpData >,
		IAbstractEntityImplAccessor< IImplModelItem >
	{
		private static IModel CompressorCatalogDataSeabedImplAccessor_X_SelectQuery_Model;
		private static ISelectQuery CompressorCatalogDataSeabedImplAccessor_X_FindAllImpls_SelectQuery;
		private static ISelectQuery CompressorCatalogDataSeabedImplAccessor_X_FindImplForRootPart_CompressorCatalogData_SelectQuery;

		private static readonly StringDataModelType ms_DataModelType = new StringDataModelType( "CompressorCatalogData" );

		/// <summary>Create a new instance initialized with Impls from a data source</summary>
		private CompressorCatalogDataSeabedImplAccessor( OdtDataSource dataSource,
			IDomainObjectHost host, IDomainObjectAssociationService< AbstractDOGObject > associationService )
			: base( dataSource, host, associationService )
		{
			ImplRemoving += this.m_ImplRemoving;
		}

		/// <summary>Returns the type of DictionaryObject handled by this Impl Accessor</summary>
		protected override StringDataModelType DataModelType
		{
			get { return ms_DataModelType; }
		}

		internal bool InternalOnImplRemovingDelegate( IImplCompressorCatalogData impl )
		{
			return OnImplRemoving( impl );
		}


		/// <summary>Create a new instance initialized with Impls from a data source</summary>
		internal static CompressorCatalogDataSeabedImplAccessor Create( OdtDataSource dataSource,
			IDomainObjectHost host, IDomainObjectAssociationService< AbstractDOGObject > associationService )
		{
			return new CompressorCatalogDataSeabedImplAccessor( dataSource, host, associationService );
		}

		/// <summary>Find and create all Impl's from database for this acessor.</summary>
		protected override IList< IDictionaryObjectEx > FindAllImpl()
		{
			ISelectQuery query = CreateSelectQuery_X_FindAllImpls( OdtDataSource.StarfishMetaModel,
				StarfishQueryFactory );
			return OdtDataSource.Cache.FindObject( DataModelType, OdtDataSource, query,
				new[]
				{ StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue(
					"CompressorCatalogData" ) )
				}, Cardinality.ZERO_OR_MORE );
		}

		IImplModelItem IAbstractEntityImplAccessor< IImplModelItem >.GetImpl( DurableId id )
		{
			return GetImpl( id );
		}

		IImplBaseCatalogPumpData IAbstractEntityImplAccessor< IImplBaseCatalogPumpData >.GetImpl( DurableId id )
		{
			return GetImpl( id );
		}

		/// <summary>
		///   Returns the part name and attribute containing the value for a named property.
		/// </summary>
		/// <remarks>
		///   This method will be called with each property name from an entity when it is accessed.
		///   To reduce the numbers of par in a query the method can return the name of a property
		///   and subset of attributes related to that property which can be combined into a single
		///   query. If no related attributes are selected in the query then just the property value
		///   is used.
		///      
		///   Parts can be joined by primary key, so it is possible to extend the property with
		///   parts if there is some reasonable method to determine which part instances attributes
		///   should be combined with. For example a network connector could be extended with from/to
		///   information, since the object ids are known for the network connector in the query and
		///   the from/to side can be selected as pairs.
		/// </remarks>
		/// <param name="propertyName">the name of the property that has been accessed</param>
		/// <param name="partName">out parameter set to the name of the part</param>
		/// <param name="attributeName">out parameter set to the name of the attribute</param>
		protected override bool GetPartAndAttributeForProperty( string propertyName, out string partName,
			out IList< string > attributeNames )
		{
			if( "MAX_FLOW_RATE" == propertyName )
			{
				partName = null;
				attributeNames = new [] { "MAX_FLOW_RATE" };
				return true;
			}
			if( "MIN_FLOW_RATE" == propertyName )
			{
				partName = null;
				attributeNames = new [] { "MIN_FLOW_RATE" };
				return true;
			}
			if( "HEAD_FACTOR" == propertyName )
			{
				partName = null;
				attributeNames = new [] { "HEAD_FACTOR" };
				return true;
			}
			if( "BASE_SPEED" == propertyName )
			{
				partName = null;
				attributeNames = new [] { "BASE_SPEED" };
				return true;
			}
			if( "MAX_SPEED" == propertyName )
			{
				partName = null;
				attributeNames = new [] { "MAX_SPEED" };
				return true;
			}
			if( "MAX_SPEED_AT_BASE_POWER" == propertyName )
			{
				partName = null;
				attributeNames = new [] { "MAX_SPEED_AT_BASE_POWER" };
				return true;
			}
			if( "MAX_SPEED_AT_MOTOR_POWER" == propertyName )
			{
				partName = null;
				attributeNames = new [] { "MAX_SPEED_AT_MOTOR_POWER" };
				return true;
			}
			if( "MODEL_BASED" == propertyName )
			{
				partName = null;
				attributeNames = new [] { "MODEL_BASED" };
				return true;
			}
			if( "Object_ID" == propertyName )
			{
				partName = null;
				attributeNames = new [] { "Object_ID" };
				return true;
			}
			if( "BaseSpeed_RevPerMin_Expr" == propertyName )
			{
				partName = null;
				attributeNames = new [] { "BASE_SPEED_REVPERMIN_EXPR" };
				return true;
			}
			if( "MaxSpeed_RevPerMin_Expr" == propertyName )
			{
				partName = null;
				attributeNames = new [] { "MAX_SPEED_REVPERMIN_EXPR" };
				return true;
			}
			if( "MaxSpeedAtBasePower_RevPerMin_Expr" == propertyName )
			{
				partName = null;
				attributeNames = new [] { "MAX_SPEED_AT_BASE_POWER_RPM_EXPR" };
				return true;
			}
			if( "MaxSpeedAtMotorPower_RevPerMin_Expr" == propertyName )
			{
				partName = null;
				attributeNames = new [] { "MAX_SPEED_AT_MOTOR_POWER_RPM_EXPR" };
				return true;
			}
			return base.GetPartAndAttributeForProperty( propertyName, out partName, out attributeNames );
		}

		/// <summary>
		///   Returns the conditions that are necessary to select a part on a query.
		/// </summary>
		/// <param name="partName"></param>
		/// <param name="getSimpleTableReference"></param>
		/// <param name="parameterBindings"></param>
		/// <param name="conditions"></param>
		protected override string[] GetPartConditionsAndParameters( string partName, IModel metaModel,
			IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference,
			IDictionary< string, ISimpleTableReference > tableReferences,
			IList< IValueOperand > parameterBindings, IList< IConditional > conditions,
			IList< IJoinedTableReference > joins, IList< string > otherAttributes )
		{
			// Entity definitions
			IEntityDefinition defEntity = metaModel.GetEntity( "CompressorCatalogData" );

			// Join conditions may be required
			ISimpleTableReference tableReference = getSimpleTableReference( "DATA", defEntity );

			return new string[ 0 ];
		}

		bool IAbstractEntityImplAccessor< IImplBaseCatalogPumpData >.HasImpl( DurableId id )
		{
			return HasImpl( id );
		}

		bool IAbstractEntityImplAccessor< IImplModelItem >.HasImpl( DurableId id )
		{
			return HasImpl( id );
		}


		private void m_ImplRemoving( object sender, ImplDeletingEventArgs< IImplCompressorCatalogData > args )
		{
			CompressorCatalogData xf = Host.Admin.ToFacade< CompressorCatalogData >( args.Impl );
			var xfImplAccessor = (Accessor< CompressorCatalogData, IImplCompressorCatalogData >)Host.Admin.GetFacadeAccessor( args.Impl );

			// If there is no domain object created on the fly, there is no way nor reason to inform any client,
			// because no client was aware of the impl to be deleted.
			if( xf != null )
			{
				if( false == xfImplAccessor.OnFacadeDeleting( (CompressorCatalogData)xf ) )
				{
					args.SetCancelled();
				}
			}
		}

		/// <summary>Creates a new Impl of type CompressorCatalogDataSeabedImpl.</summary>
		protected override IImplCompressorCatalogData MakeNewImpl( Object[] initValuePairs )
		{
			return new CompressorCatalogDataSeabedImpl( Cache, this, DataSource, initValuePairs );
		}

		IImplBaseCatalogPumpData IAbstractEntityImplAccessor< IImplBaseCatalogPumpData >.MakeNewImpl( IDictionaryObjectEx rootPart )
		{
			return MakeNewImpl( rootPart );
		}

		IImplModelItem IAbstractEntityImplAccessor< IImplModelItem >.MakeNewImpl( IDictionaryObjectEx rootPart )
		{
			return MakeNewImpl( rootPart );
		}

		/// <summary>Creates a new Impl of type CompressorCatalogDataSeabedImpl.</summary>
		protected override IImplCompressorCatalogData MakeNewImpl( IDictionaryObjectEx rootPart )
		{
			IImplCompressorCatalogData newImpl = new CompressorCatalogDataSeabedImpl( Cache, this, DataSource, (DataObject)rootPart );
			ImplCache.Register( newImpl );
			Host.Admin.ToFacade< CompressorCatalogData >( newImpl );
			return newImpl;
		}

		/// <summary>Factory method, creates a new impl of type CompressorCatalogDataQueryProcessor.</summary>
		protected override AbstractQueryProcessor MakeQueryProcessor( IModel metaModel )
		{
			return new QueryProcessor( metaModel );
		}

		///<summary>Find and create all Impl's from database for this acessor.</summary> 
		private static ISelectQuery CreateSelectQuery_X_FindAllImpls( IModel model, IStructuredQueryFactory queryFactory )
		{
			if( CompressorCatalogDataSeabedImplAccessor_X_FindAllImpls_SelectQuery != null && model == CompressorCatalogDataSeabedImplAccessor_X_SelectQuery_Model )
			{
				return CompressorCatalogDataSeabedImplAccessor_X_FindAllImpls_SelectQuery;
			}

			// Model entity reference
			IEntityDefinition definition = model.GetEntity( "CompressorCatalogData" );

			// Table references to use
			ISimpleTableReference table = queryFactory.CreateSimpleTableReference( definition, "DATA" );

			// Output fields list
			IAttributeExpression selectedAttributes = queryFactory.CreateAttributeExpression( false, false,
				new[] { queryFactory.CreateAttributeOperand( definition.GetAttribute( "Object_ID" ), table ) } );

			CompressorCatalogDataSeabedImplAccessor_X_FindAllImpls_SelectQuery = queryFactory.CreateSelectQuery( selectedAttributes, table,
				queryFactory.CreateBinaryPredicate( queryFactory.CreateAttributeOperand( definition.GetAttribute( "ObjectType" ), table ), 
				PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand( 0, QueryDataTypes.VARCHAR, "ObjectType", 0 ) ), null );
			CompressorCatalogDataSeabedImplAccessor_X_SelectQuery_Model = model;

			return CompressorCatalogDataSeabedImplAccessor_X_FindAllImpls_SelectQuery;
		}

		///<summary>Creates the query that finds the Impl for a given root part.</summary> 
		private static ISelectQuery CreateSelectQuery_X_FindImplForRootPart_CompressorCatalogData( IModel model, IStructuredQueryFactory queryFactory )
		{
			if( CompressorCatalogDataSeabedImplAccessor_X_FindImplForRootPart_CompressorCatalogData_SelectQuery != null && model == CompressorCatalogDataSeabedImplAccessor_X_SelectQuery_Model )
			{
				return CompressorCatalogDataSeabedImplAccessor_X_FindImplForRootPart_CompressorCatalogData_SelectQuery;
			}

			// Model entity reference
			IEntityDefinition definition = model.GetEntity( "CompressorCatalogData" );

			// Table references to use
			ISimpleTableReference table = queryFactory.CreateSimpleTableReference( definition, "DATA" );

			// Output fields list
			IAttributeExpression selectedAttributes = queryFactory.CreateAttributeExpression( false, false,
				new[] { queryFactory.CreateAttributeOperand( definition.GetAttribute( "Object_ID" ), table ) } );

			CompressorCatalogDataSeabedImplAccessor_X_FindImplForRootPart_CompressorCatalogData_SelectQuery = queryFactory.CreateSelectQuery( selectedAttributes, table,
				queryFactory.CreateBinaryConditional(
				queryFactory.CreateBinaryPredicate( queryFactory.CreateAttributeOperand( definition.GetAttribute( "ObjectType" ), table ),
				PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand( 0, QueryDataTypes.VARCHAR, "ObjectType", 0 ) ),
				LogicalOperator.AND,
				queryFactory.CreateBinaryPredicate( queryFactory.CreateAttributeOperand( definition.GetAttribute( "Object_ID" ), table ),
				PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand( 1, QueryDataTypes.INTEGER, "OType", 0 ) ) ), null );
			CompressorCatalogDataSeabedImplAccessor_X_SelectQuery_Model = model;

			return CompressorCatalogDataSeabedImplAccessor_X_FindImplForRootPart_CompressorCatalogData_SelectQuery;
		}

		/// <summary>
		/// Deletes the object corresponding to impl from the underlying datastore.
		/// </summary>
		/// <param name="impl">The implementation object to be deleted.</param>
		/// <returns> True, if the delete was successful. False, otherwise.</returns>
		public override bool DeleteImpl( IImplCompressorCatalogData impl )
		{
			return impl.IsGood && ((CompressorCatalogDataSeabedImpl)impl).Delete() && base.DeleteImpl( impl );
		}

		/// <summary>Checks whether the given object is a compatible root part.</summary>
		public override bool IsCompatibleRootPart( IDictionaryObjectEx obj )
		{
			if( base.IsCompatibleRootPart( obj ) )
			{
				ISelectQuery query = CreateSelectQuery_X_FindImplForRootPart_CompressorCatalogData( OdtDataSource.StarfishMetaModel,
					StarfishQueryFactory );
				IList< IDictionaryObjectEx > listObj = OdtDataSource.Cache.FindObject( DataModelType, OdtDataSource, query,
					new[]
					{ StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( "CompressorCatalogData" ) ),
					StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( obj.GetInt( "Object_ID" ), QueryDataTypes.INTEGER, "OType" ) ) },
					Cardinality.ZERO_OR_ONE );
				return listObj.Contains( obj );
			}
			return false;
		}

		/// <summary>
		///  Inner part QueryProcessor class for the CompressorCatalogDataAccessor entity accessor.
		/// </summary>
		[ExcludeFromCodeCoverage]
		internal new class QueryProcessor : BaseCatalogPumpDataSeabedImplAccessor.QueryProcessor
		{
			private static string[] ms_ConcreteSubtypeNames = new [] { "CompressorCatalogData" };

			/// <summary>
			///   Constructor for QueryProcessor class.
			/// </summary>
			public QueryProcessor( IModel metaModel ) : base( metaModel )
			{
			}

			/// <summary>
			///   Specifies the root entity type name.
			/// </summary>
			protected override string RootEntityTypeName
			{
				get
				{
					return "CompressorCatalogData";
				}
			}

			/// <summary>
			///   Specifies the concrete subentity type names. 
			/// </summary>
			protected override string[] GetConcreteSubtypeNames()
			{
				return ms_ConcreteSubtypeNames;
			}

			/// <summary>
			/// Query Criteria matching for attribute: HeadFactor.
			/// </summary>
			protected IConditional GetHeadFactor( CompressorCatalogDataAccessor.QueryCriteria criteria, IList< IValueOperand > parameterBindings )
			{
				// Final conditional expression returned
				IConditional conditionResult = null;

				// Query table references
				ISimpleTableReference DATA = GetSimpleTableReference( "DATA", Model.GetEntity( "CompressorCatalogData" ) );

				if( criteria.HeadFactor.Operator == PredicateOperator.IS_NULL || criteria.HeadFactor.Operator == PredicateOperator.IS_NOT_NULL )
				{
					conditionResult = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand( DATA.QueryEntity.GetAttribute( "HEAD_FACTOR" ), DATA ),
						criteria.HeadFactor.Operator );
				}
				// BinaryPredicate HeadFactor
				else if( criteria.HeadFactor.Operator != PredicateOperator.BETWEEN && criteria.HeadFactor.Operator != PredicateOperator.NOT_BETWEEN )
				{
					conditionResult = StarfishQueryFactory.CreateBinaryPredicate( 
						StarfishQueryFactory.CreateAttributeOperand( DATA.QueryEntity.GetAttribute( "HEAD_FACTOR" ), DATA ), 
						criteria.HeadFactor.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "Param00025" ) );
							// attribute parameter
					if( criteria.HeadFactor.SetConstraintValues != null )
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (Double[])criteria.HeadFactor.SetConstraintValues ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.HeadFactor.SingletonConstraintValue ) ) );
					}
				}
				return conditionResult;
			}

			/// <summary>
			/// Query Criteria matching for attribute: MaxFlowRate.
			/// </summary>
			protected IConditional GetMaxFlowRate( CompressorCatalogDataAccessor.QueryCriteria criteria, IList< IValueOperand > parameterBindings )
			{
				// Final conditional expression returned
				IConditional conditionResult = null;

				// Query table references
				ISimpleTableReference DATA = GetSimpleTableReference( "DATA", Model.GetEntity( "CompressorCatalogData" ) );

				if( criteria.MaxFlowRate.Operator == PredicateOperator.IS_NULL || criteria.MaxFlowRate.Operator == PredicateOperator.IS_NOT_NULL )
				{
					conditionResult = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand( DATA.QueryEntity.GetAttribute( "MAX_FLOW_RATE" ), DATA ),
						criteria.MaxFlowRate.Operator );
				}
				// BinaryPredicate MaxFlowRate
				else if( criteria.MaxFlowRate.Operator != PredicateOperator.BETWEEN && criteria.MaxFlowRate.Operator != PredicateOperator.NOT_BETWEEN )
				{
					conditionResult = StarfishQueryFactory.CreateBinaryPredicate( 
						StarfishQueryFactory.CreateAttributeOperand( DATA.QueryEntity.GetAttribute( "MAX_FLOW_RATE" ), DATA ), 
						criteria.MaxFlowRate.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "Param00025" ) );
							// attribute parameter
					if( criteria.MaxFlowRate.SetConstraintValues != null )
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (Double[])criteria.MaxFlowRate.SetConstraintValues ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.MaxFlowRate.SingletonConstraintValue ) ) );
					}
				}
				return conditionResult;
			}

			/// <summary>
			/// Query Criteria matching for attribute: MinFlowRate.
			/// </summary>
			protected IConditional GetMinFlowRate( CompressorCatalogDataAccessor.QueryCriteria criteria, IList< IValueOperand > parameterBindings )
			{
				// Final conditional expression returned
				IConditional conditionResult = null;

				// Query table references
				ISimpleTableReference DATA = GetSimpleTableReference( "DATA", Model.GetEntity( "CompressorCatalogData" ) );

				if( criteria.MinFlowRate.Operator == PredicateOperator.IS_NULL || criteria.MinFlowRate.Operator == PredicateOperator.IS_NOT_NULL )
				{
					conditionResult = StarfishQueryFactory.CreatePredicate(
						StarfishQueryFactory.CreateAttributeOperand( DATA.QueryEntity.GetAttribute( "MIN_FLOW_RATE" ), DATA ),
						criteria.MinFlowRate.Operator );
				}
				// BinaryPredicate MinFlowRate
				else if( criteria.MinFlowRate.Operator != PredicateOperator.BETWEEN && criteria.MinFlowRate.Operator != PredicateOperator.NOT_BETWEEN )
				{
					conditionResult = StarfishQueryFactory.CreateBinaryPredicate( 
						StarfishQueryFactory.CreateAttributeOperand( DATA.QueryEntity.GetAttribute( "MIN_FLOW_RATE" ), DATA ), 
						criteria.MinFlowRate.Operator,
						StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "Param00025" ) );
							// attribute parameter
					if( criteria.MinFlowRate.SetConstraintValues != null )
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (Double[])criteria.MinFlowRate.SetConstraintValues ) ) );
					}
					else
					{
						parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.MinFlowRate.SingletonConstraintValue ) ) );
					}
				}
				return conditionResult;
			}

			/// <summary>
			/// Query Criteria matching for attribute: PerformanceCurve.
			/// </summary>
			protected IConditional GetPerformanceCurve( CompressorCatalogDataAccessor.QueryCriteria criteria, IList< IValueOperand > parameterBindings )
			{
				// Entity references from existential quantification
				IEntityDefinition DATA = Model.GetEntity( "CompressorCatalogData" );

				// Query table references
				ISimpleTableReference DATAtable = GetSimpleTableReference( "DATA", DATA );

				// PerformanceCurve matching not implemented.
				return null;
			}

			/// <summary>
			/// Returns the list of primary key attributes
			/// </summary>
			public override IOperand[] GetPrimaryKeyAttributes()
			{
				// Entity references from existential quantification
				IEntityDefinition DATA = Model.GetEntity( "CompressorCatalogData" );

				return new [] { StarfishQueryFactory.CreateAttributeOperand( DATA.GetAttribute( "Object_ID" ), GetSimpleTableReference( "DATA", DATA ) ) };
			}

			/// <summary>
			/// Creates a query and adds it to conditions and parameterBindings.
			/// </summary>
			public override bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria,
				IList< IConditional > conditions, IList< IValueOperand > parameterBindings )
			{
				// Cast to strongly-typed criteria
				CompressorCatalogDataAccessor.QueryCriteria criteria = (CompressorCatalogDataAccessor.QueryCriteria)xcriteria;

				// Final conditional expression ret
				bool conditionResult = true;

				if( criteria.MaxFlowRate != null )
				{
					if( criteria.MaxFlowRate.Operator != null )
					{
						AddIfNonNull( conditions, GetMaxFlowRate( criteria, parameterBindings ) );
					} 
					// Query table references
					ISimpleTableReference DATA = GetSimpleTableReference( "DATA", Model.GetEntity( "CompressorCatalogData" ) );
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( DATA.QueryEntity.GetAttribute( "MAX_FLOW_RATE" ), DATA ),
						criteria.MaxFlowRate.Ordering, criteria.MaxFlowRate.OrderRank );
				} 
				if( criteria.MinFlowRate != null )
				{
					if( criteria.MinFlowRate.Operator != null )
					{
						AddIfNonNull( conditions, GetMinFlowRate( criteria, parameterBindings ) );
					} 
					// Query table references
					ISimpleTableReference DATA = GetSimpleTableReference( "DATA", Model.GetEntity( "CompressorCatalogData" ) );
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( DATA.QueryEntity.GetAttribute( "MIN_FLOW_RATE" ), DATA ),
						criteria.MinFlowRate.Ordering, criteria.MinFlowRate.OrderRank );
				} 
				if( criteria.HeadFactor != null )
				{
					if( criteria.HeadFactor.Operator != null )
					{
						AddIfNonNull( conditions, GetHeadFactor( criteria, parameterBindings ) );
					} 
					// Query table references
					ISimpleTableReference DATA = GetSimpleTableReference( "DATA", Model.GetEntity( "CompressorCatalogData" ) );
					AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( DATA.QueryEntity.GetAttribute( "HEAD_FACTOR" ), DATA ),
						criteria.HeadFactor.Ordering, criteria.HeadFactor.OrderRank );
				} 
				if( criteria.PerformanceCurve != null )
				{
					if( criteria.PerformanceCurve.Operator != null )
					{
						AddIfNonNull( conditions, GetPerformanceCurve( criteria, parameterBindings ) );
					}
				} 
				
				conditionResult = base.MakeQueryFromCriteria( xcriteria, conditions, parameterBindings );
				TableReferences[ "DATA" ] =
				    StarfishQueryFactory.CreateSimpleTableReference(
				        Model.GetEntity( "CompressorCatalogData" ), "DATA" );
				// Entity definitions
				IEntityDefinition defEntity = Model.GetEntity( "CompressorCatalogData" );

				// Join conditions may be required
				ISimpleTableReference tableReference = GetSimpleTableReference( "DATA", defEntity );

				// Joint condition for entity
				conditions.Add( StarfishQueryFactory.CreateBinaryPredicate( 
					StarfishQueryFactory.CreateAttributeOperand( defEntity.GetAttribute( "ObjectType" ), tableReference ), 
					PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.VARCHAR, "ObjectType", 0 ) ) );
				parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( "CompressorCatalogData" ) ) );

				return conditionResult;
			}
		}
	}
}
