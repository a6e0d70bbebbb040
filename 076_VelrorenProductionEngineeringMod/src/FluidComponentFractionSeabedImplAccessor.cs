/*
 * Connects fluid-component-fraction model items to a dictionary-backed data store. The outer
 * accessor creates, caches, deletes and looks up implementation objects for that entity. Its
 * nested QueryProcessor turns typed query criteria into predicates, parameter bindings and
 * orderings. Instances come only from the static Create factory, and the constructor hooks a
 * removal handler so the façade accessor can veto a deletion before it happens. Query building
 * shares one parameterBindings list: each predicate's parameter operand takes the list's current
 * Count as its index, and the matching value is appended right after, so each operand lines up
 * with its binding by position.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System; 
    using System.ComponentModel; 
    using System.Collections; 
    using System.Collections.Generic; 
    using System.Diagnostics.CodeAnalysis; 
    using System.Linq;
    using System.Transactions; 
    using Velroren.Production.Common.Diagnostics; 
    using Velroren.Production.Engineering.Model.Infrastructure; 
    using Velroren.Production.Engineering.Model.Infrastructure.Data; 
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting; 
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge; 
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit; 
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common; 
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query; 
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl; 

    using JetBrains.Annotations;
    using Actual = global::Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using ComponentModel = global::System.ComponentModel;


    /// <summary>
    /// Typed accessor for IImplFluidComponentFraction that can also be used as an
    /// IAbstractEntityImplAccessor&lt;IImplModelItem&gt;. The explicit interface members below only
    /// forward to the typed members, so behaviour is defined in one place and both views return the
    /// same instances.
    /// </summary>
    [Description( "<b>FluidComponentFractionSeabedImplAccessor</b> is the implementation accessor for IImplFluidComponentFraction mapped to the Seabed data store." )]
    [ExcludeFromCodeCoverage]
    public class FluidComponentFractionSeabedImplAccessor : ImplAccessor<IImplFluidComponentFraction>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Constructors and Finalizers
        /// <summary>
        /// Private so that construction goes only through Create. Subscribing in the constructor
        /// means every instance sends removals through OnImplRemovingHandler before any impl is
        /// removed.
        /// </summary>
        private FluidComponentFractionSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        { 
            // Attached once per instance. Without this subscription, impls could be removed
            // without the façade accessor being asked whether the deletion may proceed.
            this.ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplFluidComponentFraction>>(this.OnImplRemovingHandler); 
        } 
        #endregion
        #region Properties and Indexers
        /// <summary>
        /// Entity type name handed to the base accessor. It comes from a static field built once
        /// from StandardEntityNames.FluidComponentFraction and is shared by all instances.
        /// </summary>
        protected override StringDataModelType DataModelType { get { return ms_FluidComponentFractionTypeName; } }
        #endregion
        #region Methods and Operators
        /// <summary>
        /// Raise the OnImplRemoving event
        /// </summary>
        /// <param name="impl">The concrete impl base OfValues for which to raise the event</param>
        /// <returns>Flag indicating whether the impl remove action has been canceled</returns>
        internal bool PerformOnImplRemoving(IImplFluidComponentFraction impl) 
        { 
            // Makes the protected OnImplRemoving callable from within the assembly and passes back
            // its result unchanged; per the summary above, that result is the cancellation flag.
            return this.OnImplRemoving( impl ); 
        }
        #endregion
        #region Methods and Operators
        /// <summary>
        /// Sole way to get an instance; the three arguments go straight to the private constructor
        /// and then to the base accessor.
        /// </summary>
        internal static FluidComponentFractionSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new FluidComponentFractionSeabedImplAccessor(dataSource, host, associationService);
        } 
        /// <summary>
        /// Explicit interface form of lookup by DurableId; it returns the typed impl from the base
        /// GetImpl, viewed as IImplModelItem.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl( DurableId id )
        {
            return this.GetImpl( id );
        } 
        /// <summary>
        /// Maps a model property name to its store attributes. Each recognised name maps to a
        /// single attribute of the same name with a null part name, and the method returns true.
        /// Comparison uses string ==, so it is ordinal and case-sensitive. For example, a
        /// propertyName equal to StandardAttributeNames.CDUZ yields partName null, attributeNames {
        /// CDUZ } and true. Any other name, including null, falls through to the base class.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Each branch allocates its own single-element array, so callers never share one
            // attributeNames list between calls.
            if (StandardAttributeNames.FractionValue == propertyName)
            {
                partName = null;
                attributeNames = new[] { StandardAttributeNames.FractionValue };
                return true;
            }
            if (StandardAttributeNames.OriginalFractionValue == propertyName)
            {
                partName = null;
                attributeNames = new[] { StandardAttributeNames.OriginalFractionValue };
                return true;
            }
            if (StandardAttributeNames.FractionValueIsActive == propertyName)
            {
                partName = null;
                attributeNames = new[] { StandardAttributeNames.FractionValueIsActive };
                return true;
            }
            if (StandardAttributeNames.FractionValueId == propertyName)
            {
                partName = null;
                attributeNames = new[] { StandardAttributeNames.FractionValueId };
                return true;
            }
            if ( StandardAttributeNames.FractionValueIsOriginal == propertyName )
            {
                partName = null;
                attributeNames = new[] { StandardAttributeNames.FractionValueIsOriginal };
                return true;
            }
            if ( StandardAttributeNames.RefComponent == propertyName )
            {
                partName = null;
                attributeNames = new[] { StandardAttributeNames.RefComponent };
                return true;
            }
            if ( StandardAttributeNames.CDUZ == propertyName )
            {
                partName = null;
                attributeNames = new[] { StandardAttributeNames.CDUZ };
                return true;
            }
            if ( StandardAttributeNames.CDVR == propertyName )
            {
                partName = null;
                attributeNames = new[] { StandardAttributeNames.CDVR };
                return true;
            }
            if ( StandardAttributeNames.object_actual_instance == propertyName )
            {
                partName = null;
                attributeNames = new[] { StandardAttributeNames.object_actual_instance };
                return true;
            }
            if ( StandardAttributeNames.object_full_type == propertyName )
            {
                partName = null;
                attributeNames = new[] { StandardAttributeNames.object_full_type };
                return true;
            }
            // Names not listed above, such as the inherited model-item properties, are resolved by
            // the base accessor, which also decides the return value.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        } 
        /// <summary>
        /// Adds no extra part conditions for this entity. Both paths return an empty array, so
        /// callers get nothing to append for any partName, whether null, empty or named.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters( string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes )
        {
            var entity = metaModel.GetEntity( StandardEntityNames.FluidComponentFraction );
            var root = getSimpleTableReference( StarfishCacheImpl.RootPartName, entity );
            
            if ( string.IsNullOrEmpty( partName ) )
            {
                return new string[0];
            }
            
            return new string[0];
        } 
        /// <summary>
        /// Explicit interface form of the existence check; forwards to the typed HasImpl with the
        /// same id.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl( DurableId id )
        {
            return this.HasImpl( id );
        } 
        /// <summary>
        /// Runs before an impl is removed. It converts the impl to its façade and fetches the
        /// façade accessor. The accessor is cast to the typed Accessor, and that cast throws
        /// InvalidCastException if the host returns a different accessor type. If a façade exists
        /// and OnFacadeDeleting returns false, the event is marked cancelled. If there is no
        /// façade, the removal goes ahead.
        /// </summary>
        private void OnImplRemovingHandler( object sender, ImplDeletingEventArgs<IImplFluidComponentFraction> e )
        {
            var facade = Host.Admin.ToFacade<Actual.FluidComponentFraction>( e.Impl ); 
            var facadeAccessor = (Accessor<Actual.FluidComponentFraction, IImplFluidComponentFraction>)Host.Admin.GetFacadeAccessor( e.Impl ); 
            // The && short-circuit means OnFacadeDeleting is called only when a façade exists, so
            // it never receives null.
            if ( facade != null && ! facadeAccessor.OnFacadeDeleting( facade ) ) 
                e.SetCancelled();
        }
        /// <summary>
        /// Builds a fresh impl from initial value pairs and gives it this accessor's cache and data
        /// source. Unlike the root-part overload, it does not register the impl in ImplCache here.
        /// </summary>
        protected override IImplFluidComponentFraction MakeNewImpl(object[] initValuePairs)
        {
            return new FluidComponentFractionSeabedImpl(this.Cache, this, DataSource, initValuePairs); 
        }
        /// <summary>
        /// Wraps an existing root part loaded from the store in a new impl. The impl is registered
        /// in ImplCache so that later lookups by id find this same instance, and a façade is
        /// requested from the host admin before the impl is returned.
        /// </summary>
        protected override IImplFluidComponentFraction MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The explicit cast to IDictionaryObject throws InvalidCastException if the supplied
            // root part does not also implement that interface.
            var newImpl = new FluidComponentFractionSeabedImpl( Cache, this, DataSource, (IDictionaryObject)rootPart ); 
            ImplCache.Register(newImpl); 
            var facade = this.Host.Admin.ToFacade<Actual.FluidComponentFraction>(newImpl); 
            return newImpl;
        } 
        /// <summary>
        /// Explicit interface form of impl creation from a root part; it goes through the typed
        /// overload, so the impl is registered in the cache the same way.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl( IDictionaryObjectEx rootPart )
        {
            return MakeNewImpl(rootPart);
        } 
        /// <summary>
        /// Each call builds a new QueryProcessor bound to the given meta model; the processor keeps
        /// that model for its entity and attribute lookups.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        } 
        /// <summary>
        /// Deletion runs in a fixed order, and &amp;&amp; stops at the first false. An impl that is
        /// not IsGood returns false and is never touched. Next, the store-level Delete on the
        /// concrete impl runs. The base accessor removes the impl only if that store delete
        /// succeeded. The cast throws InvalidCastException for an impl of any other concrete type.
        /// </summary>
        public override bool DeleteImpl(IImplFluidComponentFraction impl)
        {
            return impl.IsGood && ((FluidComponentFractionSeabedImpl)impl).Delete() && base.DeleteImpl( impl );
        } 
        #endregion
        #region Constants
        /// <summary>
        /// Static and shared; created once per type load from the entity name, and returned by
        /// DataModelType for every instance.
        /// </summary>
        private static StringDataModelType ms_FluidComponentFractionTypeName = new StringDataModelType(StandardEntityNames.FluidComponentFraction);
        #endregion
        /// <summary>
        /// Query processor for this entity. It inherits the generic model-item query handling and
        /// adds this entity's criteria: two reference filters (Fluid, Component) and three value
        /// filters (SpecifiedFraction, TunedFraction, IsActive). The root entity name and the
        /// subtype list both name only FluidComponentFraction.
        /// </summary>
        [ExcludeFromCodeCoverage] 
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            #region Constructors and Finalizers
            /// <summary>
            /// Passes the meta model to the base class; the base exposes it as Model, which every
            /// predicate builder below uses.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }
            #endregion
            #region Properties and Indexers
            /// <summary>
            /// Entity name the base processor treats as the query root.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get
                {
                    return StandardEntityNames.FluidComponentFraction;
                }
            }
            #endregion
            #region Methods
            /// <summary>
            /// Builds the predicate on the RefComponent attribute of the root table reference.
            /// IS_NULL and IS_NOT_NULL need no parameter. The comparison operators add one integer
            /// parameter, read with GetInt from the referenced component's root part; GetRootPart
            /// is called with EntityCreateOption.Create. Any other operator returns null, which
            /// MakeQueryFromCriteria treats as a failed query.
            /// </summary>
            protected IConditional GetComponent( FluidComponentFractionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                var entity = Model.GetEntity( StandardEntityNames.FluidComponentFraction ); 
                var root = GetSimpleTableReference( StarfishCacheImpl.RootPartName, entity ); 
                var metaModel = Model; 
                if ( criteria.Component.Operator == PredicateOperator.IS_NULL )
                {
                    return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( StandardAttributeNames.RefComponent ), root ), PredicateOperator.IS_NULL );
                }
                if ( criteria.Component.Operator == PredicateOperator.IS_NOT_NULL ) 
                {
                    return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( StandardAttributeNames.RefComponent ), root ), PredicateOperator.IS_NOT_NULL );
                }
                if ( criteria.Component.Operator == PredicateOperator.EQUAL_TO ) 
                {
                    // The parameter operand is created with parameterBindings.Count before the
                    // value is added, so its index points at the binding appended on the next
                    // line. For example, with two bindings already present, the operand gets index
                    // 2 and the new value becomes element 2.
                    var predEqualTo = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( StandardAttributeNames.RefComponent ), root ), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "IssSparseData[{0}].AsID", 0 ) );
                    // ToImpl resolves the façade value to its concrete impl, and the impl's root
                    // part supplies the integer that is compared with RefComponent.
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<FluidComponentSeabedImpl>( criteria.Component.SingletonConstraintValue ).GetRootPart( EntityCreateOption.Create ).GetInt( StandardAttributeNames.FractionValueId ) ) ) );
                    return predEqualTo;
                }
                if ( criteria.Component.Operator == PredicateOperator.NOT_EQUAL_TO ) 
                {
                    var predNotEqualTo = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( StandardAttributeNames.RefComponent ), root ), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "IssSparseData[{0}].AsID", 0 ) );
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<FluidComponentSeabedImpl>( criteria.Component.SingletonConstraintValue ).GetRootPart( EntityCreateOption.Create ).GetInt( StandardAttributeNames.FractionValueId ) ) ) );
                    return predNotEqualTo;
                }
                if ( criteria.Component.Operator == PredicateOperator.IN ) 
                {
                    // For IN, a whole set is bound as a single int[] value at one parameter index;
                    // when no set is given, the singleton value is bound instead.
                    var predIn = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( StandardAttributeNames.RefComponent  ), root ), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "IssSparseData[{0}].AsID", 0 ) ); 
                    if ( criteria.Component.SetConstraintValues != null )
                    {
                        // The array is sized to the set. A set of three components gives an int[3]
                        // built in order, and that array is added as one binding.
                        var values = new int[criteria.Component.SetConstraintValues.Count]; 
                        for ( var i = 0; i < criteria.Component.SetConstraintValues.Count; i++ )
                        {
                            // Each element is read through a cast to IList<FluidComponent>; that
                            // cast throws InvalidCastException if the set is stored in a
                            // collection that does not implement it.
                            values[i] = ToImpl<FluidComponentSeabedImpl>(((IList<FluidComponent>)criteria.Component.SetConstraintValues)[i]).GetRootPart( EntityCreateOption.Create ).GetInt( StandardAttributeNames.FractionValueId ); 
                        } 
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( values ) ) );
                    }
                    else 
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<FluidComponentSeabedImpl>( criteria.Component.SingletonConstraintValue ).GetRootPart( EntityCreateOption.Create ).GetInt( StandardAttributeNames.FractionValueId ) ) ) ); 
                    }
                    return predIn; 
                }
                if ( criteria.Component.Operator == PredicateOperator.NOT_IN ) 
                {
                    // NOT_IN follows the same binding rules as IN: one parameter index that holds
                    // either an int[] for a set or a single integer.
                    var predNotIn = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( StandardAttributeNames.RefComponent  ), root ), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "IssSparseData[{0}].AsID", 0 ) ); 
                    if ( criteria.Component.SetConstraintValues != null )
                    {
                        var values = new int[criteria.Component.SetConstraintValues.Count]; 
                        for ( var i = 0; i < criteria.Component.SetConstraintValues.Count; i++ )
                        {
                            values[i] = ToImpl<FluidComponentSeabedImpl>(((IList<FluidComponent>)criteria.Component.SetConstraintValues)[i]).GetRootPart( EntityCreateOption.Create ).GetInt( StandardAttributeNames.FractionValueId ); 
                        } 
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( values ) ) );
                    }
                    else 
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<FluidComponentSeabedImpl>( criteria.Component.SingletonConstraintValue ).GetRootPart( EntityCreateOption.Create ).GetInt( StandardAttributeNames.FractionValueId ) ) ) ); 
                    }
                    return predNotIn; 
                }
                // Any operator not handled above, such as BETWEEN, produces no predicate.
                return null;
            }
            /// <summary>
            /// Only the FluidComponentFraction entity counts as a concrete subtype for queries
            /// built by this processor.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
            /// <summary>
            /// Same shape as GetComponent, but the predicate is on the Refowner attribute, and
            /// values resolve through CompositionalFluidSeabedImpl. Null and not-null checks need
            /// no parameter. Comparisons add one integer binding at index Count. Unhandled
            /// operators return null, which makes MakeQueryFromCriteria return false.
            /// </summary>
            protected IConditional GetFluid( FluidComponentFractionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                var entity = Model.GetEntity( StandardEntityNames.FluidComponentFraction ); 
                var root = GetSimpleTableReference( StarfishCacheImpl.RootPartName, entity ); 
                var metaModel = Model; 
                if ( criteria.Fluid.Operator == PredicateOperator.IS_NULL )
                {
                    return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( StandardAttributeNames.Refowner ), root ), PredicateOperator.IS_NULL );
                }
                if ( criteria.Fluid.Operator == PredicateOperator.IS_NOT_NULL ) 
                {
                    return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( StandardAttributeNames.Refowner ), root ), PredicateOperator.IS_NOT_NULL );
                }
                if ( criteria.Fluid.Operator == PredicateOperator.EQUAL_TO ) 
                {
                    // The operand index is captured before the Add on the next line, which keeps
                    // this predicate paired with its fluid's integer.
                    var predEqualTo = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( StandardAttributeNames.Refowner ), root ), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "IssSparseData[{0}].AsID", 0 ) );
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<CompositionalFluidSeabedImpl>( criteria.Fluid.SingletonConstraintValue ).GetRootPart( EntityCreateOption.Create ).GetInt( StandardAttributeNames.FractionValueId ) ) ) );
                    return predEqualTo;
                }
                if ( criteria.Fluid.Operator == PredicateOperator.NOT_EQUAL_TO ) 
                {
                    var predNotEqualTo = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( StandardAttributeNames.Refowner ), root ), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "IssSparseData[{0}].AsID", 0 ) );
                    parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<CompositionalFluidSeabedImpl>( criteria.Fluid.SingletonConstraintValue ).GetRootPart( EntityCreateOption.Create ).GetInt( StandardAttributeNames.FractionValueId ) ) ) );
                    return predNotEqualTo;
                }
                if ( criteria.Fluid.Operator == PredicateOperator.IN ) 
                {
                    // For IN, a set becomes one int[] binding; otherwise the single fluid's
                    // integer is bound.
                    var predIn = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( StandardAttributeNames.Refowner  ), root ), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "IssSparseData[{0}].AsID", 0 ) ); 
                    if ( criteria.Fluid.SetConstraintValues != null )
                    {
                        var values = new int[criteria.Fluid.SetConstraintValues.Count]; 
                        for ( var i = 0; i < criteria.Fluid.SetConstraintValues.Count; i++ )
                        {
                            // Each set element is read through a cast to
                            // IList<CompositionalFluid>, which throws InvalidCastException if the
                            // set's collection does not implement it.
                            values[i] = ToImpl<CompositionalFluidSeabedImpl>(((IList<CompositionalFluid>)criteria.Fluid.SetConstraintValues)[i]).GetRootPart( EntityCreateOption.Create ).GetInt( StandardAttributeNames.FractionValueId ); 
                        } 
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( values ) ) );
                    }
                    else 
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<CompositionalFluidSeabedImpl>( criteria.Fluid.SingletonConstraintValue ).GetRootPart( EntityCreateOption.Create ).GetInt( StandardAttributeNames.FractionValueId ) ) ) ); 
                    }
                    return predIn; 
                }
                if ( criteria.Fluid.Operator == PredicateOperator.NOT_IN ) 
                {
                    // NOT_IN mirrors IN: one parameter index, holding either an array or a single
                    // value.
                    var predNotIn = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( StandardAttributeNames.Refowner  ), root ), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "IssSparseData[{0}].AsID", 0 ) ); 
                    if ( criteria.Fluid.SetConstraintValues != null )
                    {
                        var values = new int[criteria.Fluid.SetConstraintValues.Count]; 
                        for ( var i = 0; i < criteria.Fluid.SetConstraintValues.Count; i++ )
                        {
                            values[i] = ToImpl<CompositionalFluidSeabedImpl>(((IList<CompositionalFluid>)criteria.Fluid.SetConstraintValues)[i]).GetRootPart( EntityCreateOption.Create ).GetInt( StandardAttributeNames.FractionValueId ); 
                        } 
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( values ) ) );
                    }
                    else 
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( ToImpl<CompositionalFluidSeabedImpl>( criteria.Fluid.SingletonConstraintValue ).GetRootPart( EntityCreateOption.Create ).GetInt( StandardAttributeNames.FractionValueId ) ) ) ); 
                    }
                    return predNotIn; 
                }
                // Returns null for unsupported operators, which stops query building in
                // MakeQueryFromCriteria.
                return null;
            }
            /// <summary>
            /// Builds the predicate on the FractionValueIsActive attribute. IS_NULL and IS_NOT_NULL
            /// pass the criterion's own operator through with no parameter. Every other operator
            /// except BETWEEN and NOT_BETWEEN becomes a binary predicate with one integer
            /// parameter. BETWEEN and NOT_BETWEEN return null.
            /// </summary>
            protected IConditional GetIsActive( FluidComponentFractionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional pred = null; 
                var root = GetSimpleTableReference( StarfishCacheImpl.RootPartName, Model.GetEntity( StandardEntityNames.FluidComponentFraction ) ); 
                if ( criteria.IsActive.Operator == PredicateOperator.IS_NULL || criteria.IsActive.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    pred = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( root.QueryEntity.GetAttribute( StandardAttributeNames.FractionValueIsActive ), root ), criteria.IsActive.Operator ); 
                    return pred;
                }
                if ( criteria.IsActive.Operator != PredicateOperator.BETWEEN && criteria.IsActive.Operator != PredicateOperator.NOT_BETWEEN ) 
                {
                    // The attribute is stored as an integer, so the comparison parameter is typed
                    // INTEGER and the booleans are converted before binding.
                    pred = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( root.QueryEntity.GetAttribute( StandardAttributeNames.FractionValueIsActive ), root ), criteria.IsActive.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "IssSparseData[{0}].AsID" ) ); 
                    if ( criteria.IsActive.SetConstraintValues != null )
                    {
                        var values = new int[criteria.IsActive.SetConstraintValues.Count]; 
                        // The set is cast to List<bool>, which throws InvalidCastException for any
                        // other collection type. Each flag is converted with
                        // ConvertToInt32Internal, so a set of two flags becomes an int[2] bound at
                        // one parameter index.
                        var setValues = (List<bool>)criteria.IsActive.SetConstraintValues; 
                        for ( var i = 0; i < criteria.IsActive.SetConstraintValues.Count; i++ )
                        {
                            values[i] = FluidComponentFractionSeabedImpl.ConvertToInt32Internal( setValues[i] ); 
                        } 
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( values ) ) );
                    }
                    else 
                    {
                        // For a single flag, the converted integer is bound at the index the
                        // predicate already took.
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( FluidComponentFractionSeabedImpl.ConvertToInt32Internal( criteria.IsActive.SingletonConstraintValue ) ) ) ); 
                    }
                    return pred; 
                } 
                return pred;
            }
            /// <summary>
            /// Builds the predicate on the FractionValue attribute, using double parameters. The
            /// null checks need no parameter. Other operators, apart from BETWEEN and NOT_BETWEEN,
            /// bind one value. The two range operators return null.
            /// </summary>
            protected IConditional GetSpecifiedFraction( FluidComponentFractionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional pred = null; 
                var root = GetSimpleTableReference( StarfishCacheImpl.RootPartName, Model.GetEntity( StandardEntityNames.FluidComponentFraction ) ); 
                if ( criteria.SpecifiedFraction.Operator == PredicateOperator.IS_NULL || criteria.SpecifiedFraction.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    pred = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( root.QueryEntity.GetAttribute( StandardAttributeNames.FractionValue ), root ), criteria.SpecifiedFraction.Operator ); 
                    return pred;
                }
                if ( criteria.SpecifiedFraction.Operator != PredicateOperator.BETWEEN && criteria.SpecifiedFraction.Operator != PredicateOperator.NOT_BETWEEN ) 
                {
                    // The parameter operand is typed DOUBLE and indexed at the current binding
                    // count, which matches the value appended below.
                    pred = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( root.QueryEntity.GetAttribute( StandardAttributeNames.FractionValue ), root ), criteria.SpecifiedFraction.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "IssSparseData[{0}].Value0" ) ); 
                    if ( criteria.SpecifiedFraction.SetConstraintValues != null )
                    {
                        // The set is bound as it is through a cast to double[], so it must already
                        // be stored as a double array; any other collection throws
                        // InvalidCastException.
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (double[])criteria.SpecifiedFraction.SetConstraintValues ) ) ); 
                    }
                    else 
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.SpecifiedFraction.SingletonConstraintValue ) ) ); 
                    }
                    return pred; 
                } 
                return pred;
            }
            /// <summary>
            /// Filters TunedFraction against the OriginalFractionValue attribute, with the same
            /// operator handling and double binding as GetSpecifiedFraction.
            /// </summary>
            protected IConditional GetTunedFraction( FluidComponentFractionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional pred = null; 
                var root = GetSimpleTableReference( StarfishCacheImpl.RootPartName, Model.GetEntity( StandardEntityNames.FluidComponentFraction ) ); 
                if ( criteria.TunedFraction.Operator == PredicateOperator.IS_NULL || criteria.TunedFraction.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    pred = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand( root.QueryEntity.GetAttribute( StandardAttributeNames.OriginalFractionValue ), root ), criteria.TunedFraction.Operator ); 
                    return pred;
                }
                if ( criteria.TunedFraction.Operator != PredicateOperator.BETWEEN && criteria.TunedFraction.Operator != PredicateOperator.NOT_BETWEEN ) 
                {
                    pred = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand( root.QueryEntity.GetAttribute( StandardAttributeNames.OriginalFractionValue ), root ), criteria.TunedFraction.Operator, StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "IssSparseData[{0}].Value0" ) ); 
                    if ( criteria.TunedFraction.SetConstraintValues != null )
                    {
                        // As with SpecifiedFraction, a set must already be a double[]; otherwise
                        // the cast throws InvalidCastException.
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( (double[])criteria.TunedFraction.SetConstraintValues ) ) ); 
                    }
                    else 
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand( StarfishQueryFactory.CreateDataValue( criteria.TunedFraction.SingletonConstraintValue ) ) ); 
                    }
                    return pred; 
                } 
                return pred;
            }
        #endregion
            #region Methods and Operators
            /// <summary>
            /// The primary key is one operand: the FractionValueId attribute on the root table
            /// reference of this entity.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes() 
            {
                var entity = Model.GetEntity( StandardEntityNames.FluidComponentFraction ); 
                return new[] { StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( StandardAttributeNames.FractionValueId ), GetSimpleTableReference( StarfishCacheImpl.RootPartName, entity ) ) }; 
            }
            /// <summary>
            /// Translates typed criteria into conditions and orderings. Criteria are handled in a
            /// fixed order: SpecifiedFraction, TunedFraction, IsActive, Fluid, Component, then the
            /// base class. Because each builder appends to parameterBindings, this order sets the
            /// parameter indices. With an empty list, a SpecifiedFraction EQUAL_TO and a Fluid
            /// EQUAL_TO get indices 0 and 1. A false return leaves in place any conditions and
            /// bindings added before it.
            /// </summary>
            public override bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings ) 
            {
                var queryFactory = new StructuredQueryFactory();
                // The cast throws InvalidCastException if criteria built for another entity are
                // passed in.
                var criteria = (FluidComponentFractionAccessor.QueryCriteria)xcriteria;
                var result = true; 
                IEntityDefinition entity; 
                ISimpleTableReference root;
                // A null criterion adds neither a filter nor an ordering. A criterion with a null
                // Operator still registers its ordering.
                if ( criteria.SpecifiedFraction != null ) 
                {
                    if ( criteria.SpecifiedFraction.Operator != null )
                    {
                        AddIfNonNull( conditions, GetSpecifiedFraction( criteria, parameterBindings ) ); 
                    }
                    var root_SpecifiedFraction = GetSimpleTableReference( StarfishCacheImpl.RootPartName, Model.GetEntity( StandardEntityNames.FluidComponentFraction ) ); 
                    // The ordering is keyed on the same FractionValue attribute as the filter; the
                    // criterion's Ordering and OrderRank decide whether and where it applies.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand( root_SpecifiedFraction.QueryEntity.GetAttribute( StandardAttributeNames.FractionValue ), root_SpecifiedFraction ), criteria.SpecifiedFraction.Ordering, criteria.SpecifiedFraction.OrderRank);
                }
                if ( criteria.TunedFraction != null ) 
                {
                    if ( criteria.TunedFraction.Operator != null )
                    {
                        AddIfNonNull( conditions, GetTunedFraction( criteria, parameterBindings ) ); 
                    }
                    var root_TunedFraction = GetSimpleTableReference( StarfishCacheImpl.RootPartName, Model.GetEntity( StandardEntityNames.FluidComponentFraction ) ); 
                    // TunedFraction orders by OriginalFractionValue, the same attribute its filter
                    // uses.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand( root_TunedFraction.QueryEntity.GetAttribute( StandardAttributeNames.OriginalFractionValue ), root_TunedFraction ), criteria.TunedFraction.Ordering, criteria.TunedFraction.OrderRank);
                }
                if ( criteria.IsActive != null ) 
                {
                    if ( criteria.IsActive.Operator != null )
                    {
                        AddIfNonNull( conditions, GetIsActive( criteria, parameterBindings ) ); 
                    }
                    var root_IsActive = GetSimpleTableReference( StarfishCacheImpl.RootPartName, Model.GetEntity( StandardEntityNames.FluidComponentFraction ) ); 
                    // IsActive orders by the stored integer attribute FractionValueIsActive.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand( root_IsActive.QueryEntity.GetAttribute( StandardAttributeNames.FractionValueIsActive ), root_IsActive ), criteria.IsActive.Ordering, criteria.IsActive.OrderRank);
                }
                // For reference criteria, a null predicate means the operator was not handled. The
                // method then returns false before the base class adds its conditions.
                if ( criteria.Fluid != null )
                {
                    var fluid = GetFluid( criteria, parameterBindings ); 
                    if ( fluid != null ) 
                    {
                        AddIfNonNull( conditions, fluid ); 
                    }
                    else 
                    {
                        return false; 
                    }
                    if ( criteria.Fluid.Ordering != Ordering.None )
                    {
                        throw new NotImplementedException(); 
                    }
                }
                if ( criteria.Component != null )
                {
                    // Same handling as Fluid. Because Component runs after Fluid, its parameter
                    // binding follows Fluid's in parameterBindings.
                    var component = GetComponent( criteria, parameterBindings ); 
                    if ( component != null ) 
                    {
                        AddIfNonNull( conditions, component ); 
                    }
                    else 
                    {
                        return false; 
                    }
                    if ( criteria.Component.Ordering != Ordering.None )
                    {
                        throw new NotImplementedException(); 
                    }
                }
                // Base conditions come after this entity's, so any parameters the base binds take
                // the indices that follow these. The base result becomes this method's result.
                result = base.MakeQueryFromCriteria( xcriteria, conditions, parameterBindings ); 
                // Runs after the base call, so the root entry in TableReferences always ends up as
                // a fresh table reference for this entity, whatever the base stored under that
                // name.
                TableReferences[StarfishCacheImpl.RootPartName] = StarfishQueryFactory.CreateSimpleTableReference( Model.GetEntity( StandardEntityNames.FluidComponentFraction ), StarfishCacheImpl.RootPartName ); 
                entity = Model.GetEntity( StandardEntityNames.FluidComponentFraction ); 
                root = GetSimpleTableReference(StarfishCacheImpl.RootPartName, entity); 
                return result; 
            }
            #endregion
            #region Constants
            /// <summary>
            /// A one-element list: queries built here cover FluidComponentFraction only.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new[] { StandardEntityNames.FluidComponentFraction };
            #endregion
        }
    }
}
