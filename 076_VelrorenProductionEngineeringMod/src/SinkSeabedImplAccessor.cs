/*
 * Maps the Sink entity onto the Seabed data store and creates its implementation objects in one of
 * two ways: from a stored root data object, in which case the object is registered in the impl
 * cache, or from initial value pairs. The equipment, named-item and model-item accessor interfaces
 * are answered by forwarding to this class's own typed methods. Removal is guarded twice: the
 * handler subscribed in the constructor lets the Sink facade accessor cancel it, and DeleteImpl
 * needs a good impl and a successful store delete before the base removal runs. The nested
 * QueryProcessor turns Sink query criteria into conditions, parameter bindings and orderings on
 * the Sink table, then passes the same lists to the equipment query processor.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///    <b>SinkSeabedImplAccessor</b> is the implementation accessor for IImplSink mapped to the Seabed data store.
    /// </summary>
    [Description("<b>SinkSeabedImplAccessor</b> is the implementation accessor for IImplSink mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class SinkSeabedImplAccessor : ImplAccessor<IImplSink>
                                             , IAbstractEntityImplAccessor<IImplEquipment>
                                             , IAbstractEntityImplAccessor<IImplNamedItem>
                                             , IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Private so that instances come only from Create. The handler is subscribed here, before
        /// any removal can be requested, so every removal raised by the base accessor passes
        /// through the facade veto in OnImplRemoving.
        /// </summary>
        private SinkSeabedImplAccessor( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService )
            : base( dataSource, host, associationService )
        {
            // (Handler for ImplRemoving event that is fired by ImplAccessor) 
            ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplSink>>( OnImplRemoving );
        }

        /// <summary>
        /// Lets other types in the assembly raise the protected base removal notification for an
        /// impl and returns whatever result the base produces.
        /// </summary>
        internal bool NotifyOnImplRemoving(IImplSink impl) => base.OnImplRemoving(impl);

        /// <summary>
        /// Every instance returns the same static "Sink" model type instead of building a new one
        /// per call.
        /// </summary>
        protected override StringDataModelType DataModelType => _stringDataModelType;

        /// <summary>
        /// The only way to obtain an accessor, because the constructor is private; the three
        /// services are handed unchanged to the base accessor.
        /// </summary>
        internal static SinkSeabedImplAccessor Create( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService ) =>
            new SinkSeabedImplAccessor( dataSource, host, associationService );

        /// <summary>
        /// The explicit interface versions of GetImpl return the IImplSink found by the typed
        /// GetImpl; this compiles only because IImplSink converts to each of the three interface
        /// types.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl( DurableId id ) => this.GetImpl( id );

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl( DurableId id ) => this.GetImpl( id );

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl( DurableId id ) => this.GetImpl( id );

        /// <summary>
        /// Each Sink property listed here maps to one attribute of the same name, with a null part
        /// name, and the method returns true. For example "Pressure_KPA" yields partName null,
        /// attributeNames ["Pressure_KPA"] and true. The string comparison is exact and
        /// case-sensitive, so "pressure_kpa" is not matched here and is passed to the base
        /// implementation.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ( "AveVMLiqPropsAvgTemp_Deg_C" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "AveVMLiqPropsAvgTemp_Deg_C" };
                return true;
            }
            if ( "AveVMLiqPropsBubblePoint_KPA" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "AveVMLiqPropsBubblePoint_KPA" };
                return true;
            }
            if ( "AveVMLiqPropsDensity_kg_per_m3" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "AveVMLiqPropsDensity_kg_per_m3" };
                return true;
            }
            if ( "BaseBasicInfoCalculateTemp_C" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "BaseBasicInfoCalculateTemp_C" };
                return true;
            }
            if ( "BaseBasicInfoDensity_kg_per_m3" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "BaseBasicInfoDensity_kg_per_m3" };
                return true;
            }
            if ( "BaseBasicInfoFlowrateType_s" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "BaseBasicInfoFlowrateType_s" };
                return true;
            }
            if ( "BaseBasicInfoPressure_KPA" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "BaseBasicInfoPressure_KPA" };
                return true;
            }
            if ( "BaseBasicInfoSimuType" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "BaseBasicInfoSimuType" };
                return true;
            }
            if ( "BaseBasicInfoTypeOfUnit" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "BaseBasicInfoTypeOfUnit" };
                return true;
            }
            if ( "FKGasProdURI" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "FKGasProdURI" };
                return true;
            }
            if ( "FKInjGasSpecInfoURI" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "FKInjGasSpecInfoURI" };
                return true;
            }
            if ( "FKLiquidProdURI" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "FKLiquidProdURI" };
                return true;
            }
            if ( "FKOilProdURI" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "FKOilProdURI" };
                return true;
            }
            if ( "FKPVTNamedPropSpecInfoListURI" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "FKPVTNamedPropSpecInfoListURI" };
                return true;
            }
            if ( "GasFlowRate_mmcfd" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "GasFlowRate_mmcfd" };
                return true;
            }
            if ( "GasLiftFlowRate_mmscfd" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "GasLiftFlowRate_mmscfd" };
                return true;
            }
            if ( "LiquidFlowRate_bpd" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "LiquidFlowRate_bpd" };
                return true;
            }
            if ( "MassFlowRate_kgph" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "MassFlowRate_kgph" };
                return true;
            }
            if ( "Pressure_KPA" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "Pressure_KPA" };
                return true;
            }
            if ( "PVTPropertyGatheringProfileURI" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "PVTPropertyGatheringProfileURI" };
                return true;
            }
            if ( "URI" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "URI" };
                return true;
            }

            // Any name not listed above, such as the inherited equipment properties, is resolved
            // by the base accessor, which sets both out values and the result.
            return base.GetPartAndAttributeForProperty( propertyName, out partName, out attributeNames );
        }

        /// <summary>
        /// Looks up the Sink entity and asks the supplied delegate for its table reference. It then
        /// returns an empty array for every partName and adds no conditions, joins, parameters or
        /// attributes to the passed lists itself.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters( string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string,ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes )
        {
            var entity = metaModel.GetEntity( "Sink" );
            var tableRef = getSimpleTableReference.Invoke( "Sink", entity);
#pragma warning disable 168
            var isPartEmpty = string.IsNullOrEmpty( partName );
#pragma warning restore 168
            return new string[0];
        }

        /// <summary>
        /// The three HasImpl interface versions report exactly what the typed HasImpl reports for
        /// the same id.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl( DurableId id ) => this.HasImpl( id );

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl( DurableId id ) => this.HasImpl( id );

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl( DurableId id ) => this.HasImpl( id );
        /// <summary>
        /// Runs for each removal raised by the base accessor. The impl is converted to its Sink
        /// facade, and the facade accessor is fetched and cast to the Sink accessor type before the
        /// null check, so an accessor of another type throws InvalidCastException. Removal is
        /// cancelled only when a facade exists and its accessor's OnFacadeDeleting returns false;
        /// with no facade, removal goes ahead.
        /// </summary>
        private void OnImplRemoving( object sender, ImplDeletingEventArgs<IImplSink> e )
        {
            var host = this.Host;
            var facade = host.Admin.ToFacade<Sink>( e.Impl );
            var acc = (Accessor<Sink,IImplSink>)host.Admin.GetFacadeAccessor( e.Impl );
            if ( facade != null && !acc.OnFacadeDeleting( facade ) )
            {
                e.SetCancelled();
            }
        }

        /// <summary>
        /// The root part must be a DataObject, or the cast throws InvalidCastException. The new
        /// impl is registered in the impl cache before its facade is requested, and the impl
        /// itself, not the facade, is returned.
        /// </summary>
        protected override IImplSink MakeNewImpl( IDictionaryObjectEx rootPart )
        {
            IImplSink newImpl = new SinkSeabedImpl( this.Cache, this, this.DataSource, (DataObject)rootPart );
            this.ImplCache.Register( newImpl );
            var facade = this.Host.Admin.ToFacade<Sink>( newImpl );
            return newImpl;
        }
        /// <summary>
        /// The interface MakeNewImpl versions forward to the root-part overload, so impls made
        /// through them are registered in the impl cache as well.
        /// </summary>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl( IDictionaryObjectEx rootPart ) => this.MakeNewImpl( rootPart );

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl( IDictionaryObjectEx rootPart ) => this.MakeNewImpl( rootPart );

        /// <summary>
        /// Static, so one model type instance is shared by all accessors of this class.
        /// </summary>
        private static StringDataModelType _stringDataModelType = new StringDataModelType( "Sink" );

        /// <summary>
        /// Builds the impl from the initial value pairs. Unlike the root-part overload, this path
        /// does not register the impl in the impl cache or request a facade.
        /// </summary>
        protected override IImplSink MakeNewImpl( object[] initValuePairs ) => new SinkSeabedImpl( this.Cache, this, this.DataSource, initValuePairs );

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl( IDictionaryObjectEx rootPart ) => this.MakeNewImpl( rootPart );

        /// <summary>
        /// Every call returns a new Sink query processor bound to the given meta model.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor( IModel metaModel ) => new QueryProcessor( metaModel );

        /// <summary>
        /// Short-circuit order matters here. An impl that is not good returns false at once.
        /// Otherwise the impl is cast to SinkSeabedImpl, which throws for any other IImplSink, and
        /// deleted from the store. The base removal runs only if that store delete returned true.
        /// </summary>
        public override bool DeleteImpl( IImplSink impl ) => impl.IsGood && ( (SinkSeabedImpl)impl ).Delete() && base.DeleteImpl( impl );
        /// <summary>
        /// Query processor for Sink, built on the equipment query processor. It roots queries at
        /// the Sink entity, adds conditions and orderings for the Sink-specific criteria, then lets
        /// the base class handle the inherited criteria.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor( IModel metaModel ) : base( metaModel ) { }

            /// <summary>
            /// Every table reference and attribute lookup in this processor uses this entity name.
            /// </summary>
            protected override string RootEntityTypeName => "Sink";

            /// <summary>
            /// Sink is the only concrete subtype reported, so queries are not widened to other
            /// entity types.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames() => ms_ConcreteSubtypeNames; 
            /// <summary>
            /// Builds the condition for the flow-rate type criterion against the
            /// BaseBasicInfoFlowrateType_s column. IS_NULL and IS_NOT_NULL give a unary predicate
            /// and bind no parameter. BETWEEN and NOT_BETWEEN give null and bind nothing, so the
            /// caller's AddIfNonNull adds no condition. Any other operator gives a binary predicate
            /// with an NVARCHAR parameter whose index is parameterBindings.Count taken before the
            /// value is appended. For example, with two existing bindings the parameter index is 2,
            /// and the value is then added at position 2.
            /// </summary>
            protected IConditional GetFlowrateType( SinkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional conditional = null;
                var tableRef = GetSimpleTableReference( "Sink", Model.GetEntity( "Sink" ) );
                if ( criteria.FlowrateType.Operator == PredicateOperator.IS_NULL || criteria.FlowrateType.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    conditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableRef.QueryEntity.GetAttribute( "BaseBasicInfoFlowrateType_s" ), tableRef ), criteria.FlowrateType.Operator );
                    return conditional;
                }
                if ( !( criteria.FlowrateType.Operator == PredicateOperator.BETWEEN || criteria.FlowrateType.Operator == PredicateOperator.NOT_BETWEEN) )
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableRef.QueryEntity.GetAttribute( "BaseBasicInfoFlowrateType_s" ), tableRef ),
                        criteria.FlowrateType.Operator,
                        StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "FlowRateTypeValue" ));

                    // For a set constraint, each enum value is turned into its ToString text so
                    // that the bound values are strings and match the NVARCHAR parameter type.
                    if(criteria.FlowrateType.SetConstraintValues != null)
                    {
                        var convertedSet = new string[criteria.FlowrateType.SetConstraintValues.Count];
                        // The set must be a List<FlowRateType> at run time; any other IList
                        // implementation makes this cast throw InvalidCastException.
                        var ls = (List<FlowRateType>)criteria.FlowrateType.SetConstraintValues;
                        for(var i = 0; i < criteria.FlowrateType.SetConstraintValues.Count; ++i)
                        {
                            convertedSet[i] = ls[i].ToString();
                        }

                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( convertedSet)));
                    }
                    else
                    {
                        // A single constraint is bound as the ToString text of the FlowRateType
                        // value.
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.FlowrateType.SingletonConstraintValue.ToString() )));
                    }
                    return conditional;
                }
                return conditional;
            }

            /// <summary>
            /// Follows the same three-way pattern as GetFlowrateType, but against GasFlowRate_mmcfd
            /// with a DOUBLE parameter. Null tests bind nothing, BETWEEN and NOT_BETWEEN return
            /// null, and any other operator binds one value at index parameterBindings.Count.
            /// </summary>
            protected IConditional GetGasFlowRate( SinkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional conditional = null;
                var tableRef = GetSimpleTableReference( "Sink", Model.GetEntity( "Sink" ) );
                if ( criteria.GasFlowRate.Operator == PredicateOperator.IS_NULL || criteria.GasFlowRate.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    conditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableRef.QueryEntity.GetAttribute( "GasFlowRate_mmcfd" ), tableRef ), criteria.GasFlowRate.Operator );
                    return conditional;
                }
                if ( !( criteria.GasFlowRate.Operator == PredicateOperator.BETWEEN || criteria.GasFlowRate.Operator == PredicateOperator.NOT_BETWEEN) )
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableRef.QueryEntity.GetAttribute( "GasFlowRate_mmcfd" ), tableRef ),
                        criteria.GasFlowRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "GasFlowRate_mmcfd" ) );

                    if ( criteria.GasFlowRate.SetConstraintValues != null )
                    {
                        // The set constraint must be a double[] at run time, or this cast throws;
                        // the array is bound as one value.
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (double[])criteria.GasFlowRate.SetConstraintValues ) ) );
                    }
                    else
                    {
                        // A single numeric constraint is bound as it is, with no conversion.
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.GasFlowRate.SingletonConstraintValue ) ) );
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// Same pattern as GetGasFlowRate, applied to the LiquidFlowRate_bpd column with a
            /// DOUBLE parameter. Its set values likewise must be a double[].
            /// </summary>
            protected IConditional GetLiquidFlowRate( SinkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional conditional = null;
                var tableRef = GetSimpleTableReference( "Sink", Model.GetEntity( "Sink" ) );
                if ( criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NULL || criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    conditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableRef.QueryEntity.GetAttribute( "LiquidFlowRate_bpd" ), tableRef ), criteria.LiquidFlowRate.Operator );
                    return conditional;
                }
                if ( !( criteria.LiquidFlowRate.Operator == PredicateOperator.BETWEEN || criteria.LiquidFlowRate.Operator == PredicateOperator.NOT_BETWEEN) )
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableRef.QueryEntity.GetAttribute( "LiquidFlowRate_bpd" ), tableRef ),
                        criteria.LiquidFlowRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "LiquidFlowRate_bpd" ) );

                    if ( criteria.LiquidFlowRate.SetConstraintValues != null )
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (double[])criteria.LiquidFlowRate.SetConstraintValues ) ) );
                    }
                    else
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.LiquidFlowRate.SingletonConstraintValue ) ) );
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// Same pattern as GetGasFlowRate, applied to the MassFlowRate_kgph column with a
            /// DOUBLE parameter. Its set values likewise must be a double[].
            /// </summary>
            protected IConditional GetMassFlowRate( SinkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional conditional = null;
                var tableRef = GetSimpleTableReference( "Sink", Model.GetEntity( "Sink" ) );
                if ( criteria.MassFlowRate.Operator == PredicateOperator.IS_NULL || criteria.MassFlowRate.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    conditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableRef.QueryEntity.GetAttribute( "MassFlowRate_kgph" ), tableRef ), criteria.MassFlowRate.Operator );
                    return conditional;
                }
                if ( !( criteria.MassFlowRate.Operator == PredicateOperator.BETWEEN || criteria.MassFlowRate.Operator == PredicateOperator.NOT_BETWEEN) )
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableRef.QueryEntity.GetAttribute( "MassFlowRate_kgph" ), tableRef ),
                        criteria.MassFlowRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "MassFlowRate_kgph" ) );

                    if ( criteria.MassFlowRate.SetConstraintValues != null )
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (double[])criteria.MassFlowRate.SetConstraintValues ) ) );
                    }
                    else
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.MassFlowRate.SingletonConstraintValue ) ) );
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// Same pattern as GetGasFlowRate, applied to the Pressure_KPA column with a DOUBLE
            /// parameter. Its set values likewise must be a double[].
            /// </summary>
            protected IConditional GetPressure( SinkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional conditional = null;
                var tableRef = GetSimpleTableReference( "Sink", Model.GetEntity( "Sink" ) );
                if ( criteria.Pressure.Operator == PredicateOperator.IS_NULL || criteria.Pressure.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    conditional = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( tableRef.QueryEntity.GetAttribute( "Pressure_KPA" ), tableRef ), criteria.Pressure.Operator );
                    return conditional;
                }
                if ( !( criteria.Pressure.Operator == PredicateOperator.BETWEEN || criteria.Pressure.Operator == PredicateOperator.NOT_BETWEEN) )
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( tableRef.QueryEntity.GetAttribute( "Pressure_KPA" ), tableRef ),
                        criteria.Pressure.Operator,
                        StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "Pressure_KPA" ) );

                    if ( criteria.Pressure.SetConstraintValues != null )
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (double[])criteria.Pressure.SetConstraintValues ) ) );
                    }
                    else
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.Pressure.SingletonConstraintValue ) ) );
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// The primary key is the single URI attribute of the Sink table reference, so rows are
            /// identified by URI alone.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var entity = Model.GetEntity( "Sink" );
                return new IOperand[] { 
                StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( "URI" ), GetSimpleTableReference( "Sink", entity ) )
                 };
            }
            /// <summary>
            /// The criteria must be SinkAccessor.QueryCriteria, or the cast throws. Criteria are
            /// processed in a fixed order: gas flow, liquid flow, mass flow, pressure, flow-rate
            /// type, then the base class. That order fixes the parameter indexes. For example, if
            /// the bindings list starts empty and only gas flow and pressure use comparison
            /// operators, gas flow is bound at index 0 and pressure at index 1. For each present
            /// numeric criterion, a condition is added only when an operator is set, while its
            /// ordering and rank are passed on whenever the criterion is present.
            /// </summary>
            public override bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings )
            {
                var factory = new StructuredQueryFactory();
                var criteria = (SinkAccessor.QueryCriteria)xcriteria;
                var retVal = true;

                if ( criteria.GasFlowRate != null )
                {
                    if ( criteria.GasFlowRate.Operator != null )
                    {
                        AddIfNonNull( conditions, GetGasFlowRate( criteria, parameterBindings ) );
                    }

                    var sta = GetSimpleTableReference( "Sink", Model.GetEntity( "Sink" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( sta.QueryEntity.GetAttribute( "GasFlowRate_mmcfd" ), sta ), criteria.GasFlowRate.Ordering, criteria.GasFlowRate.OrderRank );
                }
                if ( criteria.LiquidFlowRate != null )
                {
                    if ( criteria.LiquidFlowRate.Operator != null )
                    {
                        AddIfNonNull( conditions, GetLiquidFlowRate( criteria, parameterBindings ) );
                    }

                    var sta = GetSimpleTableReference( "Sink", Model.GetEntity( "Sink" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( sta.QueryEntity.GetAttribute( "LiquidFlowRate_bpd" ), sta ), criteria.LiquidFlowRate.Ordering, criteria.LiquidFlowRate.OrderRank );
                }
                if ( criteria.MassFlowRate != null )
                {
                    if ( criteria.MassFlowRate.Operator != null )
                    {
                        AddIfNonNull( conditions, GetMassFlowRate( criteria, parameterBindings ) );
                    }

                    var sta = GetSimpleTableReference( "Sink", Model.GetEntity( "Sink" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( sta.QueryEntity.GetAttribute( "MassFlowRate_kgph" ), sta ), criteria.MassFlowRate.Ordering, criteria.MassFlowRate.OrderRank );
                }
                if ( criteria.Pressure != null )
                {
                    if ( criteria.Pressure.Operator != null )
                    {
                        AddIfNonNull( conditions, GetPressure( criteria, parameterBindings ) );
                    }

                    var sta = GetSimpleTableReference( "Sink", Model.GetEntity( "Sink" ) );
                    AddOrderingIfNotNone( StarfishQueryFactory.CreateAttributeOperand( sta.QueryEntity.GetAttribute( "Pressure_KPA" ), sta ), criteria.Pressure.Ordering, criteria.Pressure.OrderRank );
                }
                if ( criteria.FlowrateType != null )
                {
                    if ( criteria.FlowrateType.Operator != null )
                    {
                        AddIfNonNull( conditions, GetFlowrateType( criteria, parameterBindings ) );
                    }
                    // Ordering by flow-rate type is not supported and throws. This happens after
                    // any flow-rate type condition has already been appended, so the conditions
                    // and bindings lists are left partly filled.
                    if ( criteria.FlowrateType.Ordering != Ordering.None )
                    {
                        throw new NotImplementedException();
                    }
                }


                // The base processor appends its own conditions and bindings after the Sink ones,
                // and its result becomes this method's return value.
                retVal = base.MakeQueryFromCriteria( xcriteria, conditions, parameterBindings );

                // After the base call, the "Sink" entry in TableReferences is replaced with a new
                // simple table reference for the Sink entity.
                TableReferences["Sink"] = StarfishQueryFactory.CreateSimpleTableReference( Model.GetEntity( "Sink" ), "Sink" );

                var entity = this.Model.GetEntity( "Sink" );
                var tableRef = this.GetSimpleTableReference( "Sink", entity );

                return retVal;
            }
            /// <summary>
            /// Single-entry list shared by all processors and returned by GetConcreteSubtypeNames.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = { "Sink" };
        } // End of class QueryProcessor
    }
}
