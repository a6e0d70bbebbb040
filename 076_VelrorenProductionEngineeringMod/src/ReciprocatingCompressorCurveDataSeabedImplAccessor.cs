/*
 * Maps reciprocating compressor curve data objects onto the Seabed data store. An accessor
 * creates, caches, deletes and describes impls, and a nested query processor turns query criteria
 * into Starfish query conditions. Instances are built through Create, and the constructor hooks
 * the removal event so that the facade layer can veto a pending removal. Property lookups resolve
 * each business property to one attribute on the root part. During a query, MakeQueryFromCriteria
 * calls one helper per criterion; each helper appends a condition and pushes bound values into the
 * shared parameter list, whose current count is the index of each new parameter operand.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    #region ReciprocatingCompressorCurveDataSeabedImplAccessor

    /// <summary>
    /// <b>ReciprocatingCompressorCurveDataSeabedImplAccessor</b> is the implementation accessor for IImplReciprocatingCompressorCurveData mapped to the Seabed data store.
    /// </summary>
    /// <design>
    /// This implementation relies on IAbstractEntityImplAccessor and its subcontracts. These subcontracts
    /// represent the actual queries we want the implementation to support.
    /// </design>
    [Description( "<b>ReciprocatingCompressorCurveDataSeabedImplAccessor</b> is the implementation accessor for IImplReciprocatingCompressorCurveData mapped to the Seabed data store." ), ExcludeFromCodeCoverage]
    public partial class ReciprocatingCompressorCurveDataSeabedImplAccessor
        : ImplAccessor<IImplReciprocatingCompressorCurveData>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Initializes instance of ImplAccessor class.
        /// </summary>
        /// <param name="dataSource">Seabed data source used by this object</param>
        /// <param name="host">The hosting context for domain objects (impls and facades) created by this implementation</param>
        /// <param name="associationService">Service to use for objects to associate to each other.</param>
        private ReciprocatingCompressorCurveDataSeabedImplAccessor( OdtDataSource dataSource, IDomainObjectHost host,
                                                IDomainObjectAssociationService<AbstractDOGObject> associationService )
            : base( dataSource, host, associationService )
        {
            // Subscribing here ties every instance to DoOnImplRemoving from the start, so any
            // removal raised through ImplRemoving passes the facade veto check defined below.
            this.ImplRemoving += DoOnImplRemoving;
        }
        /// <summary>
        /// One data model type instance, built from the root entity type name, is shared by all
        /// accessors of this class.
        /// </summary>
        private static readonly StringDataModelType m_StringType = new StringDataModelType( ROOT_ENTITY_TYPE_NAME );
        protected override StringDataModelType DataModelType { get { return m_StringType; } }
        /// <summary>
        ///  Internal API for removing an impl.
        /// </summary>
        internal bool InvokeOnImplRemoving( IImplReciprocatingCompressorCurveData impl )
        {
            // Exposes the protected removal hook to code in the same assembly; the returned flag
            // comes unchanged from OnImplRemoving.
            return OnImplRemoving( impl );
        }
        /// <summary>
        /// Creates the Seabed implAccessor for Model Object.
        /// </summary>
        /// <returns>Implementation for the IImplReciprocatingCompressorCurveData.</returns>
        internal static ReciprocatingCompressorCurveDataSeabedImplAccessor Create( OdtDataSource dataSource, IDomainObjectHost host, 
                                                IDomainObjectAssociationService<AbstractDOGObject> associationService )
        {
            // The constructor is private, so this factory is the only way to get an instance; it
            // passes all three arguments straight to the base accessor.
            return new ReciprocatingCompressorCurveDataSeabedImplAccessor( dataSource, host, associationService );
        }
        /// <summary>
        /// Cast method converts type.
        /// </summary>
        /// <param name="id">The durable id.</param>
        /// <returns>Converted interface implementation.</returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl( DurableId id )
        {
            // Forwards to the typed GetImpl so generic code that only knows IImplModelItem can
            // look up this entity's impls by durable id.
            return GetImpl( id );
        }
        /// <summary>
        /// For a given business property name, returns the hosting part and the business attributes.
        /// </summary>
        /// <param name="propertyName">A business property name.</param>
        /// <param name="partName">The name of the part to which this property is mapped.</param>
        /// <param name="attributeNames">The primary attributes of this property.</param>
        /// <returns><b>True</b> if this property name has business attributes in this implementation.</returns>
        protected override bool GetPartAndAttributeForProperty( string propertyName, out string partName, out IList<string> attributeNames )
        {
            // Each known property maps to a null part name, meaning the attribute lives on the
            // root part, and to exactly one attribute. For example, PROPERTY_PRESSURE yields part
            // null and a list holding only ATTR_PRESSURE, and the method returns true.
            if ( PROPERTY_PERFORMANCE_CURVE == propertyName )
            {
                partName = null;
                attributeNames = new[] { ATTR_PERFORMANCE_CURVE };
                return true;
            }
            if ( PROPERTY_PRESSURE == propertyName )
            {
                partName = null;
                attributeNames = new[] { ATTR_PRESSURE };
                return true;
            }
            if ( PROPERTY_RECIPROCATING_COMPRESSOR_CATALOG_DATA == propertyName )
            {
                partName = null;
                attributeNames = new[] { ATTR_RECIPROCATING_COMPRESSOR_CATALOG_DATA };
                return true;
            }

            // @formatter:off :-%
            if ( PROPERTY_INTERNAL_ID == propertyName )
            {
                partName = null;
                attributeNames = new[] { ATTR_INTERNAL_ID };
                return true;
            }
            // The two audit properties use literal attribute names rather than constants, so
            // renaming those stored attributes means editing these strings.
            if ( PROPERTY_DOM_CREATIONAUDIT == propertyName )
            {
                partName = null;
                attributeNames = new[] { "CreationAudit" };
                return true;
            }
            if ( PROPERTY_DOM_LASTMODIFICATIONAUDIT == propertyName )
            {
                partName = null;
                attributeNames = new[] { "LastModificationAudit" };
                return true;
            }
            // @formatter:on
            if ( PROPERTY_DOM_SYSTEMATTRIBUTES == propertyName )
            {
                partName = null;
                attributeNames = new[] { ATTR_DOM_SYSTEMATTRIBUTES };
                return true;
            }
            // Any property not matched above is resolved by the base accessor, which sets both out
            // values and the result.
            return base.GetPartAndAttributeForProperty( propertyName, out partName, out attributeNames );
        }
        /// <summary>
        /// Adds no conditions, joins or extra attributes for any part and returns an empty array;
        /// it only resolves the root entity and asks for its root table reference.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters( string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
                                                                    GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings,
                                                                    IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes )
        {
            IEntityDefinition entity = metaModel.GetEntity( ROOT_ENTITY_TYPE_NAME );
            var rootEntityTableReference = getSimpleTableReference.Invoke( PART_ROOT_PART_REFERENCE, entity );

            return new string[] { };
        }
        #region Member methods
        
        /// <summary>
        /// Internal API for checking if the implementation has the specified ID in its cache.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl( DurableId id )
        {
            // Forwards the cache check to the typed HasImpl for callers that hold this accessor as
            // IAbstractEntityImplAccessor.
            return HasImpl( id );
        }
        /// <summary>
        /// Runs before an impl is removed: it finds the impl's facade and facade accessor through
        /// the host admin and cancels the removal when OnFacadeDeleting returns false. When the
        /// impl has no facade, the removal is not cancelled.
        /// </summary>
        private void DoOnImplRemoving( object sender, ImplDeletingEventArgs<IImplReciprocatingCompressorCurveData> e )
        {
            var facade = Host.Admin.ToFacade<ReciprocatingCompressorCurveData>( e.Impl );
            var facadeAccessor = ( Accessor<ReciprocatingCompressorCurveData, IImplReciprocatingCompressorCurveData> )Host.Admin.GetFacadeAccessor( e.Impl );

            // Because of short-circuit evaluation, OnFacadeDeleting is only asked when a facade
            // was found.
            if ( facade != null && !facadeAccessor.OnFacadeDeleting( facade ) )
            {
                e.SetCancelled();
            }
        }
        /// <summary>
        /// Create a new impl.
        /// </summary>
        protected override IImplReciprocatingCompressorCurveData MakeNewImpl( object[] initValuePairs )
        {
            // Builds an impl from initial value pairs; unlike the root-part overload, this one
            // neither registers the impl in ImplCache nor creates a facade.
            return new ReciprocatingCompressorCurveDataSeabedImpl( Cache, this, this.DataSource, initValuePairs );
        }
        /// <summary>
        /// Create a new impl.
        /// </summary>
        protected override IImplReciprocatingCompressorCurveData MakeNewImpl( IDictionaryObjectEx rootPart )
        {
            // Wraps an existing root part in a new impl that shares this accessor's cache and data
            // source.
            var impl = new ReciprocatingCompressorCurveDataSeabedImpl( Cache, this, this.DataSource, ( IDictionaryObject )rootPart );

            // The new impl is registered in the cache first, then a facade is created for it
            // through the host; the facade returned by ToFacade is not kept here.
            ImplCache.Register( impl );
            this.Host.Admin.ToFacade<ReciprocatingCompressorCurveData>( impl );
            return impl;
        }
        /// <summary>
        /// Cast method converts type.
        /// </summary>
        /// <param name="rootPart">The root part.</param>
        /// <returns>Converted interface implementation.</returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl( IDictionaryObjectEx rootPart )
        {
            // Same forwarding pattern as GetImpl: the typed impl is returned as IImplModelItem.
            return MakeNewImpl( rootPart );
        }
        /// <summary>
        /// Make new query processor for Model.
        /// </summary>
        /// <param name="metaModel">The querry related Model info around MetaModel.</param>
        /// <returns>callout the new query processor managed only by its own instance.</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor( IModel metaModel )
        {
            // Each call creates a new processor bound to the given meta model.
            return new QueryProcessor( metaModel );
        }
        /// <summary>
        /// Deletes only when the impl is still good and the Seabed impl's own Delete succeeds; only
        /// then is base.DeleteImpl called, and otherwise false is returned without reaching the
        /// base. The cast requires the impl to be a ReciprocatingCompressorCurveDataSeabedImpl.
        /// </summary>
        public override bool DeleteImpl( IImplReciprocatingCompressorCurveData impl )
        {
            if ( impl.IsGood && ( ( ReciprocatingCompressorCurveDataSeabedImpl )impl ).Delete() )
            {
                return base.DeleteImpl( impl );
            }

            return false;
        }
        #endregion
        /// <summary>
        /// Internal class for translating criteria into queries.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// The meta model goes to the base processor and is read back as Model by the helpers
            /// below.
            /// </summary>
            public QueryProcessor( IModel metaModel )
                : base( metaModel )
            {
            }

            /// <inheritdoc/>
            protected override string RootEntityTypeName { get { return ROOT_ENTITY_TYPE_NAME; } }

            /// <summary>
            /// This entity has a single concrete type, so queries target only the root entity type
            /// name.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Helper method for GetQueryInfo.
            /// </summary>
            protected IConditional GetPerformanceCurve( ReciprocatingCompressorCurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IEntityDefinition rootEntityDefinition = Model.GetEntity( ROOT_ENTITY_TYPE_NAME );
                ISimpleTableReference rootEntityTableReference = GetSimpleTableReference( PART_ROOT_PART_REFERENCE, rootEntityDefinition );
                IModel metaModel = Model;
                return null;
                // Not implemented.
            }
            /// <summary>
            /// Helper method for GetQueryInfo.
            /// </summary>
            protected IConditional GetPressure( ReciprocatingCompressorCurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                // Builds the pressure filter on the pressure attribute of the root part. IS_NULL
                // and IS_NOT_NULL need no value, so they become a unary predicate and add no
                // binding.
                IConditional condition = null;
                var rootPartReference = GetSimpleTableReference( PART_ROOT_PART_REFERENCE, Model.GetEntity( ROOT_ENTITY_TYPE_NAME ) );
                if ( criteria.Pressure.Operator == PredicateOperator.IS_NULL
                     || criteria.Pressure.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    condition = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( rootPartReference.QueryEntity.GetAttribute( ATTR_PRESSURE ), rootPartReference ), criteria.Pressure.Operator );
                }
                else if ( criteria.Pressure.Operator != PredicateOperator.BETWEEN
                          && criteria.Pressure.Operator != PredicateOperator.NOT_BETWEEN )
                {
                    // Other operators, except BETWEEN and NOT_BETWEEN, compare against a double
                    // parameter whose index is the current binding count, and exactly one value is
                    // then appended at that index. With two bindings already present, the operand
                    // gets index 2 and the added value becomes element 2.
                    condition = StarfishQueryFactory.CreateBinaryPredicate( 
                        StarfishQueryFactory.CreateAttributeOperand( rootPartReference.QueryEntity.GetAttribute( ATTR_PRESSURE ), rootPartReference ), criteria.Pressure.Operator,
                        StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, CRITERIA_PARAM_NAME ) );
                    // A set of constraint values is bound as one double array; otherwise the
                    // single constraint value is bound.
                    if ( criteria.Pressure.SetConstraintValues != null )
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ( double[] )criteria.Pressure.SetConstraintValues ) ) );
                    }
                    else
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.Pressure.SingletonConstraintValue ) ) );
                    }
                }
                return condition;
            }
            /// <summary>
            /// Helper method for GetQueryInfo.
            /// </summary>
            protected IConditional GetReciprocatingCompressorCatalogData( ReciprocatingCompressorCurveDataAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                // Filters on the column that holds the catalog data's id rather than on an object
                // reference; the null checks need no binding.
                IEntityDefinition rootEntityDefinition = Model.GetEntity( ROOT_ENTITY_TYPE_NAME );
                ISimpleTableReference rootEntityTableReference = GetSimpleTableReference( PART_ROOT_PART_REFERENCE, rootEntityDefinition );
                IModel metaModel = Model;
                if ( criteria.ReciprocatingCompressorCatalogData.Operator == PredicateOperator.IS_NULL )
                {
                    return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( rootEntityDefinition.GetAttribute( ATTR_RECIPROCATING_COMPRESSOR_CATALOG_DATA_ID ), rootEntityTableReference ), PredicateOperator.IS_NULL );
                }
                else if ( criteria.ReciprocatingCompressorCatalogData.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( rootEntityDefinition.GetAttribute( ATTR_RECIPROCATING_COMPRESSOR_CATALOG_DATA_ID ), rootEntityTableReference ), PredicateOperator.IS_NOT_NULL );
                }
                // For EQUAL_TO and NOT_EQUAL_TO the constraint object is converted to its Seabed
                // impl, and the integer ID read from its root part is bound as the parameter
                // value.
                if ( criteria.ReciprocatingCompressorCatalogData.Operator == PredicateOperator.EQUAL_TO )
                {
                    IConditional binaryPredicateCondition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( rootEntityDefinition.GetAttribute( ATTR_RECIPROCATING_COMPRESSOR_CATALOG_DATA_ID ), rootEntityTableReference ), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, CRITERIA_PARAM_NAME, 0 ) );
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<ReciprocatingCompressorCatalogDataSeabedImpl>( criteria.ReciprocatingCompressorCatalogData.SingletonConstraintValue ).GetRootPart().GetInt( "ID" ) ) ) );
                    return binaryPredicateCondition;
                }
                else if ( criteria.ReciprocatingCompressorCatalogData.Operator == PredicateOperator.NOT_EQUAL_TO )
                {
                    IConditional binaryPredicateCondition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( rootEntityDefinition.GetAttribute( ATTR_RECIPROCATING_COMPRESSOR_CATALOG_DATA_ID ), rootEntityTableReference ), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, CRITERIA_PARAM_NAME, 0 ) );
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<ReciprocatingCompressorCatalogDataSeabedImpl>( criteria.ReciprocatingCompressorCatalogData.SingletonConstraintValue ).GetRootPart().GetInt( "ID" ) ) ) );
                    return binaryPredicateCondition;
                }
                else if ( criteria.ReciprocatingCompressorCatalogData.Operator == PredicateOperator.IN )
                {
                    // IN and NOT_IN bind all ids as one integer array under a single parameter
                    // index. For three catalog objects whose root parts hold IDs 4, 9 and 12, the
                    // one binding added is an array of those three numbers.
                    IConditional binaryPredicateCondition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( rootEntityDefinition.GetAttribute( ATTR_RECIPROCATING_COMPRESSOR_CATALOG_DATA_ID ), rootEntityTableReference ), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, CRITERIA_PARAM_NAME, 0 ) );
                    if ( criteria.ReciprocatingCompressorCatalogData.SetConstraintValues != null )
                    {
                        int[] dataArray = new int[criteria.ReciprocatingCompressorCatalogData.SetConstraintValues.Count];
                        for ( int i = 0; i < criteria.ReciprocatingCompressorCatalogData.SetConstraintValues.Count; i++ )
                        {
                            dataArray[i] = ToImpl<ReciprocatingCompressorCatalogDataSeabedImpl>( criteria.ReciprocatingCompressorCatalogData.SetConstraintValues[i] ).GetRootPart().GetInt( "ID" );

                        }
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( dataArray ) ) );
                    }
                    else
                    {
                        // Without a set, only the single constraint value's id is bound.
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<ReciprocatingCompressorCatalogDataSeabedImpl>( criteria.ReciprocatingCompressorCatalogData.SingletonConstraintValue ).GetRootPart().GetInt( "ID" ) ) ) );
                    }
                    return binaryPredicateCondition;
                }
                else if ( criteria.ReciprocatingCompressorCatalogData.Operator == PredicateOperator.NOT_IN )
                {
                    IConditional binaryPredicateCondition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( rootEntityDefinition.GetAttribute( ATTR_RECIPROCATING_COMPRESSOR_CATALOG_DATA_ID ), rootEntityTableReference ), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, CRITERIA_PARAM_NAME, 0 ) );
                    if ( criteria.ReciprocatingCompressorCatalogData.SetConstraintValues != null )
                    {
                        int[] dataArray = new int[criteria.ReciprocatingCompressorCatalogData.SetConstraintValues.Count];
                        for ( int i = 0; i < criteria.ReciprocatingCompressorCatalogData.SetConstraintValues.Count; i++ )
                        {
                            dataArray[i] = ToImpl<ReciprocatingCompressorCatalogDataSeabedImpl>( criteria.ReciprocatingCompressorCatalogData.SetConstraintValues[i] ).GetRootPart().GetInt( "ID" );

                        }
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( dataArray ) ) );
                    }
                    else
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<ReciprocatingCompressorCatalogDataSeabedImpl>( criteria.ReciprocatingCompressorCatalogData.SingletonConstraintValue ).GetRootPart().GetInt( "ID" ) ) ) );
                    }
                    return binaryPredicateCondition;
                }
                // Any other operator, including none at all, yields null, which makes
                // MakeQueryFromCriteria return false for the whole criteria.
                return null;
            }
            /// <summary>
            /// The internal id attribute on the root table is the only primary key operand.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = Model.GetEntity( ROOT_ENTITY_TYPE_NAME );

                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( ATTR_INTERNAL_ID ), GetSimpleTableReference( PART_ROOT_PART_REFERENCE, entity ) ) };
            }
            /// <summary>
            /// Casts the generic criteria to this entity's criteria type, so any other criteria
            /// type throws InvalidCastException. Criteria are handled in a fixed order (pressure,
            /// catalog data, performance curve, then the base processor), and parameter indexes
            /// follow that order.
            /// </summary>
            public override bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings )
            {
                IStructuredQueryFactory structuredQueryFactory = new StructuredQueryFactory();
                ReciprocatingCompressorCurveDataAccessor.QueryCriteria criteria = ( ReciprocatingCompressorCurveDataAccessor.QueryCriteria )xcriteria;
                bool isValid = true;
                IEntityDefinition rootEntityDefinition;
                ISimpleTableReference rootEntityTableReference;
                if ( criteria.Pressure != null )
                {
                    if ( criteria.Pressure.Operator != null )
                    {
                        // A null operator adds no filter, but the ordering call below still runs
                        // with the criterion's ordering and rank, so pressure can be used for
                        // sorting alone.
                        AddIfNonNull( conditions, GetPressure( criteria, parameterBindings ) );
                    }
                    var rootPartReference = GetSimpleTableReference( PART_ROOT_PART_REFERENCE, Model.GetEntity( ROOT_ENTITY_TYPE_NAME ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( rootPartReference.QueryEntity.GetAttribute( ATTR_PRESSURE ), rootPartReference ), criteria.Pressure.Ordering, criteria.Pressure.OrderRank );
                }
                if ( criteria.ReciprocatingCompressorCatalogData != null )
                {
                    // Unlike pressure, this helper is called even with no operator set; a null
                    // result stops translation at once with false, before the performance curve
                    // and base criteria are considered.
                    IConditional condition = GetReciprocatingCompressorCatalogData( criteria, parameterBindings );
                    if ( condition != null )
                    {
                        AddIfNonNull( conditions, condition );
                    }
                    else
                    {
                        return false;
                    }
                    if ( criteria.ReciprocatingCompressorCatalogData.Ordering != Ordering.NONE )
                    {
                        throw new NotImplementedException();
                    }
                }
                if ( criteria.PerformanceCurve != null )
                {
                    if ( criteria.PerformanceCurve.Operator != null )
                    {
                        AddIfNonNull( conditions, GetPerformanceCurve( criteria, parameterBindings ) );
                    }
                    if ( criteria.PerformanceCurve.Ordering != Ordering.NONE )
                    {
                        throw new NotImplementedException();
                    }
                }

                // The base processor adds the inherited criteria to the same conditions and
                // bindings, and its result replaces the initial true as the return value.
                isValid = base.MakeQueryFromCriteria( xcriteria, conditions, parameterBindings );

                // After all conditions are built, the root part key in TableReferences is set to a
                // new simple table reference for the root entity, replacing any earlier entry.
                TableReferences[PART_ROOT_PART_REFERENCE] = StarfishQueryFactory.CreateSimpleTableReference( Model.GetEntity( ROOT_ENTITY_TYPE_NAME ), PART_ROOT_PART_REFERENCE );

                rootEntityDefinition = Model.GetEntity( ROOT_ENTITY_TYPE_NAME );
                rootEntityTableReference = GetSimpleTableReference( PART_ROOT_PART_REFERENCE, rootEntityDefinition );
                return isValid;
            }
            /// <summary>
            /// Static and shared by all processors; GetConcreteSubtypeNames returns this same array
            /// instance on every call.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new[] { ROOT_ENTITY_TYPE_NAME };
        }
        #endregion
    }
}
