/*
 * Finds, creates, deletes and queries Operation domain objects in the data source, and hands each
 * request to one of nineteen concrete operation accessors. The accessor is chosen by the type name
 * carried in a root part or a durable id. The outer accessor builds, on first use, one map from
 * root-part type names to those accessors, and every instance call reads that same map. The nested
 * QueryProcessor turns Operation query criteria into conditionals, orderings and positional
 * parameter bindings. MakeQueryFromCriteria visits the criteria properties in a fixed order, and
 * each helper appends its bound value right after it creates the placeholder that points at it.
 * Once the Operation-specific conditions are added, the base processor completes the query with
 * the same lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <para>
    /// <b>OperationSeabedImplAccessor</b> is the implementation accessor for IImplOperation mapped to the Seabed data store.
    /// </para>
    /// </summary>
    [Description( "<b>OperationSeabedImplAccessor</b> is the implementation accessor for IImplOperation mapped to the Seabed data store." )]
    [ExcludeFromCodeCoverage]
    public partial class OperationSeabedImplAccessor
        : ImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Ctors

        /// <summary>
        /// Private, so instances come only from Create. The data source and host passed to the base
        /// are the same ones TypedImplAccessors later reads back through DataSource and Host.Admin
        /// when it looks up the subtype accessors.
        /// </summary>
        private OperationSeabedImplAccessor( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService )
            : base( dataSource, host, associationService )
        { }

        /// <summary>
        /// Factory used inside the assembly. It wraps the private constructor and takes the three
        /// dependencies exactly as the base accessor expects them.
        /// </summary>
        internal static OperationSeabedImplAccessor Create( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService )
            => new OperationSeabedImplAccessor( dataSource, host, associationService );
        #endregion

        #region Overridables
        /// <summary>
        /// One static instance shared by every accessor of this class and returned by
        /// DataModelType. GetPartConditionsAndParameters looks up the root entity with the same
        /// literal written out again, so a rename must change both places.
        /// </summary>
        static StringDataModelType ms_rootPart = new StringDataModelType( "CEDM.Operation" );
        /// <summary>
        /// Tells the base accessor which root-part data model type this accessor serves. It always
        /// returns the shared static instance, so no allocation happens per call.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return ms_rootPart; }
        }

        #region Fields

        /// <summary>
        /// Stays null until TypedImplAccessors is first read. After that it holds the one
        /// dictionary that all dispatch methods share. Nothing in this class writes it again or
        /// clears it.
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplOperation>>> m_TypedImplAccessors;
        #endregion

        /// <summary>
        /// Gets the IAbstractEntityImplAccessor for each class that is a subclass of "Operation".
        /// </summary>
        private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplOperation>>> TypedImplAccessors
        {
            // Lazy, lock-free initialisation. The dictionary can only be built on first access
            // because it needs Host and DataSource, which come from the base constructor.
            get
            {
                // This null test is only a fast path. Two threads can both see null and both build
                // a dictionary, and CompareExchange then decides which one is kept.
                if ( m_TypedImplAccessors == null )
                {
                    // CompareExchange stores the new dictionary only if the field is still null.
                    // If another thread stored one first, this freshly built dictionary is
                    // discarded and the earlier one is returned. Every racing thread still calls
                    // Host.Admin.GetImplAccessor nineteen times before the exchange. Each cast
                    // throws InvalidCastException if the host returns an accessor that does not
                    // implement IAbstractEntityImplAccessor<IImplOperation>. If two ms_rootPart
                    // values were equal, the initializer's Add would throw ArgumentException. Each
                    // value is a one-element array, so every dispatch loop runs exactly once per
                    // type.
                    Interlocked.CompareExchange( ref m_TypedImplAccessors, new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplOperation>>>
                    {
                        { IImplFluidFlashOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplFluidFlashOperation) ) } },
                        { IImplCompositionalFluidTuningOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplCompositionalFluidTuningOperation) ) } },
                        { IImplNetworkSimOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplNetworkSimOperation) ) } },
                        { IImplWellOptimizerOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplWellOptimizerOperation) ) } },
                        { IImplSystemPerformanceOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplSystemPerformanceOperation) ) } },
                        { IImplESPDesignOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplESPDesignOperation) ) } },
                        { IImplWellCalibrationOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplWellCalibrationOperation) ) } },
                        { IImplNodalAnalysisOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplNodalAnalysisOperation) ) } },
                        { IImplPerforationAnalysisOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplPerforationAnalysisOperation) ) } },
                        { IImplPressureTempProfileOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplPressureTempProfileOperation) ) } },
                        { IImplSystemAnalysisOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplSystemAnalysisOperation) ) } },
                        { IImplVFPTablesOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplVFPTablesOperation) ) } },
                        { IImplGLDiagnosticsOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplGLDiagnosticsOperation) ) } },
                        { IImplGLDipOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplGLDipOperation) ) } },
                        { IImplGLResponseOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplGLResponseOperation) ) } },
                        { IImplGLDesignOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplGLDesignOperation) ) } },
                        { IImplWellCurvesOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplWellCurvesOperation) ) } },
                        { IImplDataComparisonOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplDataComparisonOperation) ) } },
                        { IImplDataMatchingOperationAccessor.ms_rootPart, new IAbstractEntityImplAccessor<IImplOperation>[] { (IAbstractEntityImplAccessor<IImplOperation>) Host.Admin.GetImplAccessor( DataSource, typeof (IImplDataMatchingOperation) ) } },
                    }, null );
                }
                // Reads the field rather than the local built above. That way a thread that lost
                // the race still returns the dictionary that actually won.
                return m_TypedImplAccessors;
            }
        }
        #endregion

        /// <summary>
        /// Calls the base class's OnImplRemoving directly for the given impl, so any override of
        /// OnImplRemoving lower in the chain is skipped. It returns the base result unchanged.
        /// </summary>
        internal bool CallBaseOnImplRemoving( IImplOperation impl )
            => base.OnImplRemoving( impl );

        #region IAbstractEntityImplAccessor<IImplOperation>
        #region IEntityImplAccessor<IImplOperation>
        /// <summary>
        /// Explicit implementation for the model-item view of this accessor. It forwards to the
        /// public GetImpl so both interfaces share one dispatch path. The returned IImplOperation
        /// converts implicitly to IImplModelItem.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl( DurableId durableId )
            => GetImpl( durableId );
        /// <summary>
        /// Explicit implementation for the operation view. It forwards to the same public GetImpl,
        /// so both interface views resolve a durable id the same way.
        /// </summary>
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl( DurableId durableId )
            => GetImpl( durableId );
        /// <summary>
        /// Maps a property name to its storage location by exact, case-sensitive string equality,
        /// and the first matching branch wins. Every name handled here sets partName to null and
        /// returns a single attribute name with true. For example, "Flowsheet" yields
        /// attributeNames = { "TAB_1.ATTR_1" }. A name matching no branch, such as "flowsheet" in
        /// lower case, goes to the base implementation, which fills the out parameters itself.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty( string propertyName, out string partName, out IList<string> attributeNames )
        {
            if ( "CEDMID" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "CEDMID" };
                return true;
            }
            if ( "CEDMName" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "CEDMName" };
                return true;
            }
            if ( "CEDMDescription" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "CEDMDescription" };
                return true;
            }
            if ( "CEDMUsePhaseRatio" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "CEDMUsePhaseRatio" };
                return true;
            }
            if ( "CEDMFlowRateCondition" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "CEDMFlowRateCondition" };
                return true;
            }
            if ( "CEDMFlowRateConditionTemperature" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "CEDMFlowRateConditionTemperature" };
                return true;
            }
            if ( "CEDMFlowRateConditionPressure" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "CEDMFlowRateConditionPressure" };
                return true;
            }
            if ( "CEDMID" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "CEDMID" };
                return true;
            }
            // The display name "Operation ID" maps to an attribute whose name differs from the
            // property name. Callers that pass "Operation ID" get "ND.ATTR_1" back, not "CEDMID".
            if ( "Operation ID" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "ND.ATTR_1" };
                return true;
            }
            if ( "Flowsheet" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "TAB_1.ATTR_1" };
                return true;
            }
            if ( "Output Directory" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "TAB_1.ATTR_2" };
                return true;
            }
            if ( "Configuration File" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "TAB_1.ATTR_3" };
                return true;
            }
            // The four reference properties Model, Context, Study and Options map to attributes
            // spelled exactly like the property. Their query helpers further down compare integer
            // id columns instead.
            if ( "Model" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "Model" };
                return true;
            }
            if ( "Context" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "Context" };
                return true;
            }
            if ( "Study" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "Study" };
                return true;
            }
            if ( "Options" == propertyName )
            {
                partName = null;
                attributeNames = new[] { "Options" };
                return true;
            }
            // Only reached when no branch above matched. The base call must assign both out
            // parameters, because this method leaves them unassigned on this path.
            return base.GetPartAndAttributeForProperty( propertyName, out partName, out attributeNames );
        }

        /// <summary>
        /// Gives the base query builder any extra condition strings for a named part of an
        /// Operation. Whatever part name is passed in, this override returns an empty array. It
        /// also does not touch the conditions, joins or parameterBindings lists it receives.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters
        (
            string partName,
            IModel metaModel,
            IStructuredQueryFactory queryFactory,
            GetSimpleTableReference getSimpleTableReference,
            IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings,
            IList<IConditional> conditions,
            IList<IJoinedTableReference> joins,
            IList<string> otherAttributes
        )
        {
            // Uses the same literal that ms_rootPart wraps. If that literal changes, this lookup
            // must change with it, or the metamodel lookup will look for a different entity.
            IEntityDefinition rootPartEntity = metaModel.GetEntity( "CEDM.Operation" );
            ISimpleTableReference rootPart = getSimpleTableReference( AbstractQueryProcessor.RootPartName, rootPartEntity );
            // A zero-length array means no extra conditions, so the base builder adds nothing for
            // the part.
            return new string[0];
        }
        #endregion

        /// <summary>
        /// Forwards to the public HasImpl, so the Operation interface view checks for existence
        /// through the same type-keyed dispatch as everything else.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl( DurableId durableId )
            => HasImpl( durableId );
        /// <summary>
        /// The model-item view shares the same existence check. Both interfaces therefore agree on
        /// which durable ids exist.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl( DurableId durableId )
            => HasImpl( durableId );

        /// <summary>
        /// Builds a new impl from an existing root part. It looks up the accessor list by the
        /// part's type name, asks each accessor whether it accepts the part, and returns the first
        /// non-null result. For example, a part whose type string equals
        /// IImplGLDipOperationAccessor.ms_rootPart selects the one-element GLDip list, and that
        /// accessor's MakeNewImpl result is returned. The method returns null when no accessor in
        /// the list both accepts the part and produces an impl.
        /// </summary>
        protected override IImplOperation MakeNewImpl( IDictionaryObjectEx rootPart )
        {
            // The dictionary indexer throws KeyNotFoundException for a type name that is not one
            // of the nineteen keys. By contrast, IsCompatibleRootPart returns false for such a
            // name, so callers can test a part before dispatching it here.
            IList<IAbstractEntityImplAccessor<IImplOperation>> typedImplAccessors = TypedImplAccessors[ rootPart.Type.ToString() ];
            for ( int counter = 0; counter < typedImplAccessors.Count; ++counter )
            {
                IAbstractEntityImplAccessor<IImplOperation> iae = typedImplAccessors[ counter ];
                // Checks compatibility before building, so an accessor is never asked to build
                // from a root part it rejects. An incompatible accessor is skipped and the loop
                // moves on.
                if ( iae.IsCompatibleRootPart( rootPart ) )
                {
                    IImplOperation impl = iae.MakeNewImpl( rootPart );
                    // A null result from an accessor is not treated as final. The loop keeps
                    // trying the remaining accessors registered under the same type name.
                    if ( impl != null )
                    {
                        return impl;
                    }
                }
            }
            // Reached when the list is exhausted without a result. Callers must handle the null;
            // no exception is raised here.
            return null;
        }
        #region IEntityImplAccessor<IImplOperation>
        /// <summary>
        /// Operation-interface entry point for building from a root part. It runs through the
        /// protected override above, so the dispatch rules are the same.
        /// </summary>
        IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl( IDictionaryObjectEx rootPart )
            => MakeNewImpl( rootPart );
        /// <summary>
        /// Building an Operation from loose initial value pairs is refused. Because the concrete
        /// subtype must come from a root part's type name, this overload throws
        /// NotSupportedException on every call.
        /// </summary>
        protected override IImplOperation MakeNewImpl( object[] initValuePairs )
            => throw new NotSupportedException();
        #endregion

        /// <summary>
        /// Model-item-interface entry point. It builds through the same protected MakeNewImpl, so
        /// either interface yields an impl from the subtype accessor.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl( IDictionaryObjectEx rootPart )
            => MakeNewImpl( rootPart );

        /// <summary>
        /// Same dispatch as MakeNewImpl: list by type name, compatibility check, first non-null
        /// wins. The difference is that it calls each subtype accessor's CreateImpl and returns the
        /// broader IDomainObjectImpl. An unknown type name throws KeyNotFoundException, and an
        /// exhausted list returns null.
        /// </summary>
        public override IDomainObjectImpl CreateImpl( IDictionaryObjectEx rootPart )
        {
            IList<IAbstractEntityImplAccessor<IImplOperation>> typedImplAccessors = TypedImplAccessors[ rootPart.Type.ToString() ];
            for ( int counter = 0; counter < typedImplAccessors.Count; ++counter )
            {
                IAbstractEntityImplAccessor<IImplOperation> iae = typedImplAccessors[ counter ];
                if ( iae.IsCompatibleRootPart( rootPart ) )
                {
                    IDomainObjectImpl impl = iae.CreateImpl( rootPart );
                    if ( impl != null )
                    {
                        return impl;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Deletes only when all three steps succeed, in this order, through short-circuit
        /// evaluation. A bad impl (IsGood false) returns false without touching storage. If the
        /// impl's own Delete returns false, base.DeleteImpl is never called. The cast requires the
        /// runtime object to be an OperationSeabedImpl; otherwise it throws InvalidCastException
        /// before anything is deleted.
        /// </summary>
        public override bool DeleteImpl( IImplOperation impl )
            => impl.IsGood && ( (OperationSeabedImpl)(object)impl ).Delete() && base.DeleteImpl( impl );
        /// <summary>
        /// Resolves a durable id by taking its type name from ObjectId.TypeNameOf and asking each
        /// accessor in that list in turn. No compatibility check is needed because the id itself
        /// names the subtype. The first non-null impl is returned, null if none.
        /// </summary>
        public override IImplOperation GetImpl( DurableId DurableId )
        {
            // An id whose type name is not one of the nineteen keys throws KeyNotFoundException
            // rather than returning null.
            IList<IAbstractEntityImplAccessor<IImplOperation>> typedImplAccessors = TypedImplAccessors[ ObjectId.TypeNameOf( DurableId ) ];
            for ( int counter = 0; counter < typedImplAccessors.Count; ++counter )
            {
                IAbstractEntityImplAccessor<IImplOperation> iae = typedImplAccessors[ counter ];
                IImplOperation impl = iae.GetImpl( DurableId );
                if ( impl != null )
                {
                    return impl;
                }
            }
            return null;
        }
        /// <summary>
        /// Reports whether any accessor registered under the id's type name holds the object. It
        /// returns true on the first accessor that says yes and false after all of them say no. An
        /// unknown type name throws KeyNotFoundException, just as in GetImpl.
        /// </summary>
        public override bool HasImpl( DurableId DurableId )
        {
            IList<IAbstractEntityImplAccessor<IImplOperation>> typedImplAccessors = TypedImplAccessors[ ObjectId.TypeNameOf( DurableId ) ];
            for ( int counter = 0; counter < typedImplAccessors.Count; ++counter )
            {
                IAbstractEntityImplAccessor<IImplOperation> iae = typedImplAccessors[ counter ];
                if ( iae.HasImpl( DurableId ) )
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Accepts a root part exactly when its type string equals one of the nineteen subtype
        /// root-part names, by ordinal equality; any other string returns false. The names are the
        /// same set as the TypedImplAccessors keys and ms_ConcreteSubtypeNames. A subtype added to
        /// only one of the three would make MakeNewImpl throw on a key lookup, or make queries
        /// leave that subtype out.
        /// </summary>
        public override bool IsCompatibleRootPart( IDictionaryObjectEx obj )
        {
            if ( IImplFluidFlashOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplCompositionalFluidTuningOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplNetworkSimOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplESPDesignOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplDataComparisonOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplDataMatchingOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplWellCalibrationOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplNodalAnalysisOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplPerforationAnalysisOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplPressureTempProfileOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplSystemAnalysisOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplVFPTablesOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplGLDiagnosticsOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplGLDipOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplGLResponseOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplGLDesignOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplWellCurvesOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplSystemPerformanceOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            if ( IImplWellOptimizerOperationAccessor.ms_rootPart == obj.Type.ToString() )
            {
                return true;
            }
            // No subtype name matched. Any type string outside the nineteen names returns false,
            // including the name of the abstract Operation root part.
            return false;
        }

        /// <summary>
        /// Loads a named relationship for many operations at once. Only "Boundary conditions" is
        /// handled here, by exact, case-sensitive match. Every other relationship name goes to the
        /// base implementation with the same arguments.
        /// </summary>
        public override ICollection<IDomainObjectImpl> PrimeRelationship( IEnumerable<IImplOperation> objects, string relationshipName, string[] propertyNames )
        {
            if ( relationshipName == "Boundary conditions" )
            {
                // Primes the inverse side through IImplBoundaryPair objects. It passes "Operation
                // ID" and "Boundary pair ID" as the two property names, x => x.Operation to select
                // each pair's owner, and a callback that stores the loaded pairs on the owning
                // operation. The callback casts each operation to OperationSeabedImpl, so an
                // operation of any other runtime type throws InvalidCastException there.
                return PrimeSimpleInverseRelationship<IImplBoundaryPair>( objects, "Operation ID", "Boundary pair ID", propertyNames, x => x.Operation, ( x, y ) => ( (OperationSeabedImpl)(object)x ).UpdateBoundaryConditionsCache( y ) );
            }
            return base.PrimeRelationship( objects, relationshipName, propertyNames );
        }
        #endregion

        #region query processor

        #region QueryProcessor

        /// <summary>
        /// Builds structured queries for Operation criteria on top of the model-item query
        /// processor. Each protected Get helper below turns one criteria property into a single
        /// IConditional, or into null when it adds no condition.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// The concrete subtype root-part names returned by GetConcreteSubtypeNames, listed in
            /// their own order. It is the same set of nineteen names used by TypedImplAccessors and
            /// IsCompatibleRootPart.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = { IImplCompositionalFluidTuningOperationAccessor.ms_rootPart, IImplFluidFlashOperationAccessor.ms_rootPart, IImplNetworkSimOperationAccessor.ms_rootPart, IImplSystemPerformanceOperationAccessor.ms_rootPart, IImplWellOptimizerOperationAccessor.ms_rootPart, IImplESPDesignOperationAccessor.ms_rootPart, IImplGLDesignOperationAccessor.ms_rootPart, IImplGLDiagnosticsOperationAccessor.ms_rootPart, IImplGLDipOperationAccessor.ms_rootPart, IImplGLResponseOperationAccessor.ms_rootPart, IImplNodalAnalysisOperationAccessor.ms_rootPart, IImplPerforationAnalysisOperationAccessor.ms_rootPart, IImplPressureTempProfileOperationAccessor.ms_rootPart, IImplSystemAnalysisOperationAccessor.ms_rootPart, IImplVFPTablesOperationAccessor.ms_rootPart, IImplWellCalibrationOperationAccessor.ms_rootPart, IImplWellCurvesOperationAccessor.ms_rootPart, IImplDataComparisonOperationAccessor.ms_rootPart, IImplDataMatchingOperationAccessor.ms_rootPart };
            
            /// <summary>
            /// Passes the metamodel to the base, which exposes it as Model. Every helper below
            /// resolves its entities and attributes through that Model.
            /// </summary>
            public QueryProcessor( IModel metaModel )
                : base( metaModel ) { }
            /// <summary>
            /// The entity every helper below resolves as its root-alias entity. The query's root
            /// part is therefore Operation, and subtypes are covered through
            /// GetConcreteSubtypeNames.
            /// </summary>
            protected override string RootEntityTypeName => IImplOperationAccessor.ms_rootPart;

            #region GetConditions
            
            protected IConditional GetBoundaryConditions( OperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IEntityDefinition queryEntity = base.Model.GetEntity( IImplOperationAccessor.ms_rootPart );
                ISimpleTableReference queryAlias = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, queryEntity );
                IModel model = base.Model;
                return null;
            }
            
            /// <summary>
            /// Returns the shared static array itself, not a copy. Anything that changed its
            /// elements would change the subtype set for every QueryProcessor instance.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames() => ms_ConcreteSubtypeNames;
            
            /// <summary>
            /// Filters operations by their Context. The context lives in a separate entity, reached
            /// through a table reference named with the "RelTarget_" prefix and tied to the
            /// operation by owner id and a qualifier.
            /// </summary>
            protected IConditional GetContext( OperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IEntityDefinition queryEntity = base.Model.GetEntity( IImplOperationAccessor.ms_rootPart );
                IEntityDefinition entityContext = base.Model.GetEntity( IImplContextAccessor.ms_rootPart );
                ISimpleTableReference queryAlias = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, queryEntity );
                ISimpleTableReference contextAlias = base.GetSimpleTableReference( "RelTarget_", entityContext );
                ISimpleTableReference contextAlias2 = base.GetSimpleTableReference( "RelTarget_", entityContext );
                IModel model = base.Model;
                if ( criteria.Context.Operator == PredicateOperator.IS_NULL )
                {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( 1, QueryDataTypes.INTEGER, "Db_Base_Property" ) ), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( 1, QueryDataTypes.INTEGER, "Db_Base_Property" ) ) );
                }
                if ( criteria.Context.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( 1, QueryDataTypes.INTEGER, "Db_Base_Property" ) ), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( 1, QueryDataTypes.INTEGER, "Db_Base_Property" ) ) );
                }
                // Equality ANDs three predicates: the context row's CEDMID equals the bound
                // parameter, its OwnerID equals the operation's CEDMID, and its Qualifier1 equals
                // the literal "Context". The parameter index is parameterBindings.Count taken
                // before the Add below. With three bindings already present, the placeholder is
                // index 3 and the context Id becomes element 3.
                if ( criteria.Context.Operator == PredicateOperator.EQUAL_TO )
                {
                    IConditional conditionsContext2 = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional( AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( entityContext.GetAttribute( "CEDMID" ), contextAlias ), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property", 0 ) ), LogicalOperator.AND, AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional( AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( entityContext.GetAttribute( "OwnerID" ), contextAlias ), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMID" ), queryAlias ) ), LogicalOperator.AND, AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( entityContext.GetAttribute( "Qualifier1" ), contextAlias ), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( "Context", QueryDataTypes.VARCHAR, "myStudies" ) ) ) ) );
                    // Must stay right after the predicate is built. Adding any other binding in
                    // between would shift the value away from the index the placeholder captured.
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( criteria.Context.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, "Db_Base_Property" ) ) );
                    return conditionsContext2;
                }
                // Only the context-id comparison is negated. The owner and qualifier predicates
                // remain equalities, so a row matches when the operation has a Context-qualified
                // entry whose id differs from the given one.
                if ( criteria.Context.Operator == PredicateOperator.NOT_EQUAL_TO )
                {
                    IConditional conditionsContext = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional( AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( entityContext.GetAttribute( "CEDMID" ), contextAlias2 ), PredicateOperator.NOT_EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property", 0 ) ), LogicalOperator.AND, AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryConditional( AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( entityContext.GetAttribute( "OwnerID" ), contextAlias2 ), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMID" ), queryAlias ) ), LogicalOperator.AND, AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( entityContext.GetAttribute( "Qualifier1" ), contextAlias2 ), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( "Context", QueryDataTypes.VARCHAR, "myStudies" ) ) ) ) );
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( criteria.Context.SingletonConstraintValue.Id, QueryDataTypes.INTEGER, "Db_Base_Property" ) ) );
                    return conditionsContext;
                }
                if ( criteria.Context.Operator == PredicateOperator.IN )
                {
                    throw new NotImplementedException();
                }
                if ( criteria.Context.Operator == PredicateOperator.NOT_IN )
                {
                    throw new NotImplementedException();
                }
                // Any operator not handled above returns null, and MakeQueryFromCriteria then
                // returns false for the whole query.
                return null;
            }
            
            /// <summary>
            /// Builds the Description condition against the CEDMDescription column of the root
            /// alias. The null tests take no parameter, while every other operator binds exactly
            /// one value, either a single string or a string array, at the index equal to the
            /// bindings count beforehand.
            /// </summary>
            protected IConditional GetDescription( OperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional conditionDescription = null;
                ISimpleTableReference queryAlias = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, base.Model.GetEntity( IImplOperationAccessor.ms_rootPart ) );
                // IS_NULL and IS_NOT_NULL become a unary predicate with the operator passed
                // straight through. No binding is added, so the parameter indexes of later helpers
                // do not move.
                if ( criteria.Description.Operator == PredicateOperator.IS_NULL || criteria.Description.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    conditionDescription = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMDescription" ), queryAlias ), criteria.Description.Operator );
                    return conditionDescription;
                }
                // BETWEEN and NOT_BETWEEN return the still-null condition without adding a
                // binding. The caller's AddIfNonNull then adds nothing for Description.
                if ( criteria.Description.Operator == PredicateOperator.BETWEEN || criteria.Description.Operator == PredicateOperator.NOT_BETWEEN )
                {
                    return conditionDescription;
                }
                // Case-insensitive matching wraps the column in UPPER and upper-cases every bound
                // value, so both sides are compared in upper case. For example, the value "pump"
                // is bound as "PUMP" and matches stored "Pump".
                if ( criteria.Description.IsCaseInsensitive )
                {
                    conditionDescription = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand( ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMDescription" ), queryAlias ) ), criteria.Description.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "Db_Transient" ) );
                    if ( criteria.Description.SetConstraintValues != null )
                    {
                        // The values are copied into a new array before being changed, so
                        // upper-casing does not alter the caller's criteria collection.
                        string[] values = new string[criteria.Description.SetConstraintValues.Count];
                        criteria.Description.SetConstraintValues.CopyTo( values, 0 );
                        for ( int counter = 0; counter < values.Length; ++counter )
                        {
                            // ToUpper uses the current culture's casing rules. A null element in
                            // the set throws NullReferenceException here.
                            values[ counter ] = values[ counter ].ToUpper();
                        }
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( values ) ) );
                    } else
                    {
                        // With no set given, the single value is upper-cased and bound alone. A
                        // null SingletonConstraintValue throws NullReferenceException.
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( criteria.Description.SingletonConstraintValue.ToUpper() ) ) );
                    }
                } else
                {
                    // Case-sensitive path: the column is compared unchanged, using the same
                    // positional placeholder scheme as the case-insensitive branch.
                    conditionDescription = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMDescription" ), queryAlias ), criteria.Description.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "Db_Transient" ) );
                    if ( criteria.Description.SetConstraintValues != null )
                    {
                        // The direct cast only works when the set's runtime object is a string[].
                        // Any other collection type throws InvalidCastException; the
                        // case-insensitive branch avoids this by copying.
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( (string[]) criteria.Description.SetConstraintValues ) ) );
                    } else
                    {
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( criteria.Description.SingletonConstraintValue ) ) );
                    }
                }
                return conditionDescription;
            }
            
            /// <summary>
            /// Builds the FlowRateCondition condition on the CEDMFlowRateCondition column. Values
            /// are converted to strings with OperationSeabedImpl.ConvertToString before binding, so
            /// the comparison happens on their string form. There is no case-insensitive variant.
            /// </summary>
            protected IConditional GetFlowRateCondition( OperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional conditionFlowRateCondition = null;
                ISimpleTableReference queryAlias = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, base.Model.GetEntity( IImplOperationAccessor.ms_rootPart ) );
                // The null tests become a unary predicate and bind nothing, so later parameter
                // indexes do not move.
                if ( criteria.FlowRateCondition.Operator == PredicateOperator.IS_NULL || criteria.FlowRateCondition.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    conditionFlowRateCondition = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMFlowRateCondition" ), queryAlias ), criteria.FlowRateCondition.Operator );
                    return conditionFlowRateCondition;
                }
                if ( criteria.FlowRateCondition.Operator == PredicateOperator.BETWEEN || criteria.FlowRateCondition.Operator == PredicateOperator.NOT_BETWEEN )
                {
                    return conditionFlowRateCondition;
                }
                // The placeholder is typed NVARCHAR because the bound values are the converted
                // strings, not the original FlowRateCondition values.
                conditionFlowRateCondition = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMFlowRateCondition" ), queryAlias ), criteria.FlowRateCondition.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "Db_Transient" ) );
                if ( criteria.FlowRateCondition.SetConstraintValues != null )
                {
                    string[] val = new string[criteria.FlowRateCondition.SetConstraintValues.Count];
                    // Requires the set's runtime type to be List<FlowRateCondition>; any other
                    // collection throws InvalidCastException.
                    List<FlowRateCondition> _values = (List<FlowRateCondition>) criteria.FlowRateCondition.SetConstraintValues;
                    for ( int i = 0; i < criteria.FlowRateCondition.SetConstraintValues.Count; i++ )
                    {
                        // Each element is converted one by one, in order, so val[i] holds the
                        // string form of the i-th requested value.
                        val[ i ] = OperationSeabedImpl.ConvertToString( _values[ i ] );
                    }
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( val ) ) );
                }
                else
                {
                    // A single value is converted the same way and bound alone, keeping the
                    // one-binding-per-condition rule.
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( OperationSeabedImpl.ConvertToString( criteria.FlowRateCondition.SingletonConstraintValue ) ) ) );
                }
                return conditionFlowRateCondition;
            }
            
            /// <summary>
            /// Builds the CEDMFlowRateConditionPressure condition. The placeholder is typed DOUBLE
            /// and the values are bound as doubles without conversion. The null tests bind nothing,
            /// and BETWEEN and NOT_BETWEEN add no condition.
            /// </summary>
            protected IConditional GetFlowRateConditionPressure( OperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional conditionFlowRateConditionPressure = null;
                ISimpleTableReference queryAlias = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, base.Model.GetEntity( IImplOperationAccessor.ms_rootPart ) );
                if ( criteria.FlowRateConditionPressure.Operator == PredicateOperator.IS_NULL || criteria.FlowRateConditionPressure.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    conditionFlowRateConditionPressure = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMFlowRateConditionPressure" ), queryAlias ), criteria.FlowRateConditionPressure.Operator );
                    return conditionFlowRateConditionPressure;
                }
                if ( criteria.FlowRateConditionPressure.Operator == PredicateOperator.BETWEEN || criteria.FlowRateConditionPressure.Operator == PredicateOperator.NOT_BETWEEN )
                {
                    return conditionFlowRateConditionPressure;
                }
                // The placeholder index again equals the number of bindings present before the Add
                // below.
                conditionFlowRateConditionPressure = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMFlowRateConditionPressure" ), queryAlias ), criteria.FlowRateConditionPressure.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "FlowRateConditionPressure" ) );
                if ( criteria.FlowRateConditionPressure.SetConstraintValues != null )
                {
                    // A set of values only works when its runtime object is a double[]; anything
                    // else throws InvalidCastException.
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( (double[]) criteria.FlowRateConditionPressure.SetConstraintValues ) ) );
                } else
                {
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( criteria.FlowRateConditionPressure.SingletonConstraintValue ) ) );
                }
                return conditionFlowRateConditionPressure;
            }
            
            /// <summary>
            /// Same shape as the pressure helper, applied to the CEDMFlowRateConditionTemperature
            /// column, with a DOUBLE placeholder and double values.
            /// </summary>
            protected IConditional GetFlowRateConditionTemperature( OperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional conditionFlowRateConditionTemperature = null;
                ISimpleTableReference queryAlias = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, base.Model.GetEntity( IImplOperationAccessor.ms_rootPart ) );
                if ( criteria.FlowRateConditionTemperature.Operator == PredicateOperator.IS_NULL || criteria.FlowRateConditionTemperature.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    conditionFlowRateConditionTemperature = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMFlowRateConditionTemperature" ), queryAlias ), criteria.FlowRateConditionTemperature.Operator );
                    return conditionFlowRateConditionTemperature;
                }
                if ( criteria.FlowRateConditionTemperature.Operator == PredicateOperator.BETWEEN || criteria.FlowRateConditionTemperature.Operator == PredicateOperator.NOT_BETWEEN )
                {
                    return conditionFlowRateConditionTemperature;
                }
                conditionFlowRateConditionTemperature = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMFlowRateConditionTemperature" ), queryAlias ), criteria.FlowRateConditionTemperature.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "FlowRateConditionTemperature" ) );
                if ( criteria.FlowRateConditionTemperature.SetConstraintValues != null )
                {
                    // As with pressure, the set must be a double[] at runtime, or the cast throws
                    // InvalidCastException.
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( (double[]) criteria.FlowRateConditionTemperature.SetConstraintValues ) ) );
                } else
                {
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( criteria.FlowRateConditionTemperature.SingletonConstraintValue ) ) );
                }
                return conditionFlowRateConditionTemperature;
            }
            
            /// <summary>
            /// Filters by the referenced Model through the integer column CEDMModel. Each
            /// referenced model is turned into the CEDMID read from its root part, and that number
            /// is compared with the column. Operators outside the six handled here return null.
            /// </summary>
            protected IConditional GetModel( OperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IEntityDefinition queryEntity = base.Model.GetEntity( IImplOperationAccessor.ms_rootPart );
                ISimpleTableReference queryAlias = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, queryEntity );
                IModel model = base.Model;
                if ( criteria.Model.Operator == PredicateOperator.IS_NULL )
                {
                    // IS_NULL on the reference column selects operations with no Model set. No
                    // binding is added.
                    return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMModel" ), queryAlias ), PredicateOperator.IS_NULL );
                }
                if ( criteria.Model.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMModel" ), queryAlias ), PredicateOperator.IS_NOT_NULL );
                }
                if ( criteria.Model.Operator == PredicateOperator.EQUAL_TO )
                {
                    // Equality binds one integer: the referenced model's CEDMID, read after ToImpl
                    // resolves the model to its ModelSeabedImpl. GetRootPart is called with
                    // EntityCreateOption.None.
                    IConditional conditionsModel2 = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMModel" ), queryAlias ), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property", 0 ) );
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( base.ToImpl<ModelSeabedImpl>( criteria.Model.SingletonConstraintValue ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" ) ) ) );
                    return conditionsModel2;
                }
                if ( criteria.Model.Operator == PredicateOperator.NOT_EQUAL_TO )
                {
                    IConditional conditionsModel = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMModel" ), queryAlias ), PredicateOperator.NOT_EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property", 0 ) );
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( base.ToImpl<ModelSeabedImpl>( criteria.Model.SingletonConstraintValue ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" ) ) ) );
                    return conditionsModel;
                }
                // IN binds a whole int array to one placeholder. For example, models whose root
                // parts carry CEDMIDs 7 and 9 give arr = { 7, 9 }, bound at index
                // parameterBindings.Count.
                if ( criteria.Model.Operator == PredicateOperator.IN )
                {
                    IConditional conditionsModel = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMModel" ), queryAlias ), PredicateOperator.IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property", 0 ) );
                    if ( criteria.Model.SetConstraintValues != null )
                    {
                        int[] arr = new int[criteria.Model.SetConstraintValues.Count];
                        // Each referenced model is resolved in order, so arr keeps the order of
                        // SetConstraintValues.
                        for ( int counter = 0; counter < criteria.Model.SetConstraintValues.Count; ++counter )
                        {
                            arr[ counter ] = base.ToImpl<ModelSeabedImpl>( criteria.Model.SetConstraintValues[ counter ] ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" );
                        }
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( arr ) ) );
                    } else
                    {
                        // With no set supplied, IN binds the single model's CEDMID, so the operand
                        // holds one value instead of an array.
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( base.ToImpl<ModelSeabedImpl>( criteria.Model.SingletonConstraintValue ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" ) ) ) );
                    }
                    return conditionsModel;
                }
                // NOT_IN is built the same way as IN except for the operator, so an empty result
                // means every operation references one of the listed models.
                if ( criteria.Model.Operator == PredicateOperator.NOT_IN )
                {
                    IConditional conditionsModel = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMModel" ), queryAlias ), PredicateOperator.NOT_IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property", 0 ) );
                    if ( criteria.Model.SetConstraintValues != null )
                    {
                        int[] arr = new int[criteria.Model.SetConstraintValues.Count];
                        for ( int counter = 0; counter < criteria.Model.SetConstraintValues.Count; ++counter )
                        {
                            arr[ counter ] = base.ToImpl<ModelSeabedImpl>( criteria.Model.SetConstraintValues[ counter ] ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" );
                        }
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( arr ) ) );
                    } else
                    {
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( base.ToImpl<ModelSeabedImpl>( criteria.Model.SingletonConstraintValue ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" ) ) ) );
                    }
                    return conditionsModel;
                }
                // Operators other than the six handled here return null, and MakeQueryFromCriteria
                // then returns false.
                return null;
            }
            
            /// <summary>
            /// Builds the Name condition on the CEDMName column. It follows exactly the Description
            /// rules: a unary null test, no condition for the BETWEEN forms, UPPER on both sides
            /// when case-insensitive, and otherwise a direct comparison with one binding.
            /// </summary>
            protected IConditional GetName( OperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional conditionName = null;
                ISimpleTableReference queryAlias = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, base.Model.GetEntity( IImplOperationAccessor.ms_rootPart ) );
                if ( criteria.Name.Operator == PredicateOperator.IS_NULL || criteria.Name.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    conditionName = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMName" ), queryAlias ), criteria.Name.Operator );
                    return conditionName;
                }
                if ( criteria.Name.Operator == PredicateOperator.BETWEEN || criteria.Name.Operator == PredicateOperator.NOT_BETWEEN )
                {
                    return conditionName;
                }
                if ( criteria.Name.IsCaseInsensitive )
                {
                    conditionName = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand( ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMName" ), queryAlias ) ), criteria.Name.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "Db_Transient" ) );
                    if ( criteria.Name.SetConstraintValues != null )
                    {
                        // Copying first keeps the caller's SetConstraintValues unchanged while
                        // each element is upper-cased.
                        string[] values = new string[criteria.Name.SetConstraintValues.Count];
                        criteria.Name.SetConstraintValues.CopyTo( values, 0 );
                        for ( int counter = 0; counter < values.Length; ++counter )
                        {
                            values[ counter ] = values[ counter ].ToUpper();
                        }
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( values ) ) );
                    } else
                    {
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( criteria.Name.SingletonConstraintValue.ToUpper() ) ) );
                    }
                } else
                {
                    conditionName = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMName" ), queryAlias ), criteria.Name.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "Db_Transient" ) );
                    if ( criteria.Name.SetConstraintValues != null )
                    {
                        // The set must be a string[] at runtime for this cast, or
                        // InvalidCastException is thrown.
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( (string[]) criteria.Name.SetConstraintValues ) ) );
                    } else
                    {
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( criteria.Name.SingletonConstraintValue ) ) );
                    }
                }
                return conditionName;
            }
            
            /// <summary>
            /// Builds the OperationID condition on the CEDMID column, binding NVARCHAR string
            /// values. In the case-insensitive branch UPPER is applied to CEDMID as well. The rest
            /// of the branch layout matches GetName.
            /// </summary>
            protected IConditional GetOperationID( OperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional conditionOperationID = null;
                ISimpleTableReference queryAlias = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, base.Model.GetEntity( IImplOperationAccessor.ms_rootPart ) );
                if ( criteria.OperationID.Operator == PredicateOperator.IS_NULL || criteria.OperationID.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    conditionOperationID = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMID" ), queryAlias ), criteria.OperationID.Operator );
                    return conditionOperationID;
                }
                if ( criteria.OperationID.Operator == PredicateOperator.BETWEEN || criteria.OperationID.Operator == PredicateOperator.NOT_BETWEEN )
                {
                    return conditionOperationID;
                }
                if ( criteria.OperationID.IsCaseInsensitive )
                {
                    conditionOperationID = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand( ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMID" ), queryAlias ) ), criteria.OperationID.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "Db_Transient" ) );
                    if ( criteria.OperationID.SetConstraintValues != null )
                    {
                        // The values are copied and upper-cased, leaving the caller's criteria as
                        // they were.
                        string[] values = new string[criteria.OperationID.SetConstraintValues.Count];
                        criteria.OperationID.SetConstraintValues.CopyTo( values, 0 );
                        for ( int counter = 0; counter < values.Length; ++counter )
                        {
                            values[ counter ] = values[ counter ].ToUpper();
                        }
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( values ) ) );
                    } else
                    {
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( criteria.OperationID.SingletonConstraintValue.ToUpper() ) ) );
                    }
                } else
                {
                    conditionOperationID = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMID" ), queryAlias ), criteria.OperationID.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.NVARCHAR, "Db_Transient" ) );
                    if ( criteria.OperationID.SetConstraintValues != null )
                    {
                        // The set must be a string[] at runtime; any other collection throws
                        // InvalidCastException.
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( (string[]) criteria.OperationID.SetConstraintValues ) ) );
                    } else
                    {
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( criteria.OperationID.SingletonConstraintValue ) ) );
                    }
                }
                return conditionOperationID;
            }
            
            /// <summary>
            /// Filters by the referenced option collection through the integer column CEDMOptions.
            /// Each referenced object is resolved with ToImpl&lt;OptionCollectionSeabedImpl&gt;,
            /// and the CEDMID from its root part is bound, following the same six-operator pattern
            /// as GetModel.
            /// </summary>
            protected IConditional GetOptions( OperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IEntityDefinition queryEntity = base.Model.GetEntity( IImplOperationAccessor.ms_rootPart );
                ISimpleTableReference queryAlias = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, queryEntity );
                IModel model = base.Model;
                if ( criteria.Options.Operator == PredicateOperator.IS_NULL )
                {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMOptions" ), queryAlias ), PredicateOperator.IS_NULL );
                }
                if ( criteria.Options.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMOptions" ), queryAlias ), PredicateOperator.IS_NOT_NULL );
                }
                if ( criteria.Options.Operator == PredicateOperator.EQUAL_TO )
                {
                    IConditional conditionsOptions2 = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMOptions" ), queryAlias ), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property", 0 ) );
                    // Equality binds the referenced option collection's CEDMID as the single value
                    // at the placeholder's index.
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( base.ToImpl<OptionCollectionSeabedImpl>( criteria.Options.SingletonConstraintValue ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" ) ) ) );
                    return conditionsOptions2;
                }
                if ( criteria.Options.Operator == PredicateOperator.NOT_EQUAL_TO )
                {
                    IConditional conditionsOptions = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMOptions" ), queryAlias ), PredicateOperator.NOT_EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property", 0 ) );
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( base.ToImpl<OptionCollectionSeabedImpl>( criteria.Options.SingletonConstraintValue ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" ) ) ) );
                    return conditionsOptions;
                }
                if ( criteria.Options.Operator == PredicateOperator.IN )
                {
                    IConditional conditionsOptions = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMOptions" ), queryAlias ), PredicateOperator.IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property", 0 ) );
                    if ( criteria.Options.SetConstraintValues != null )
                    {
                        // For IN, the array keeps the order of SetConstraintValues and is bound as
                        // one value under one placeholder.
                        int[] arr = new int[criteria.Options.SetConstraintValues.Count];
                        for ( int counter = 0; counter < criteria.Options.SetConstraintValues.Count; ++counter )
                        {
                            arr[ counter ] = base.ToImpl<OptionCollectionSeabedImpl>( criteria.Options.SetConstraintValues[ counter ] ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" );
                        }
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( arr ) ) );
                    } else
                    {
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( base.ToImpl<OptionCollectionSeabedImpl>( criteria.Options.SingletonConstraintValue ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" ) ) ) );
                    }
                    return conditionsOptions;
                }
                if ( criteria.Options.Operator == PredicateOperator.NOT_IN )
                {
                    IConditional conditionsOptions = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMOptions" ), queryAlias ), PredicateOperator.NOT_IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property", 0 ) );
                    if ( criteria.Options.SetConstraintValues != null )
                    {
                        int[] arr = new int[criteria.Options.SetConstraintValues.Count];
                        for ( int counter = 0; counter < criteria.Options.SetConstraintValues.Count; ++counter )
                        {
                            arr[ counter ] = base.ToImpl<OptionCollectionSeabedImpl>( criteria.Options.SetConstraintValues[ counter ] ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" );
                        }
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( arr ) ) );
                    } else
                    {
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( base.ToImpl<OptionCollectionSeabedImpl>( criteria.Options.SingletonConstraintValue ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" ) ) ) );
                    }
                    return conditionsOptions;
                }
                // Unhandled operators return null, and the criteria walk then fails with false.
                return null;
            }
            
            protected IConditional GetRateConstraints( OperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IEntityDefinition queryEntity = base.Model.GetEntity( IImplOperationAccessor.ms_rootPart );
                ISimpleTableReference queryAlias = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, queryEntity );
                IModel model = base.Model;
                return null;
            }
            
            protected IConditional GetSensitivityList( OperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IEntityDefinition queryEntity = base.Model.GetEntity( IImplOperationAccessor.ms_rootPart );
                ISimpleTableReference queryAlias = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, queryEntity );
                IModel model = base.Model;
                return null;
            }
            
            /// <summary>
            /// Filters by the referenced Study through the integer column CEDMStudy, resolving each
            /// study with ToImpl&lt;StudySeabedImpl&gt;. It uses the same six-operator rules,
            /// singleton fallback and null result as GetModel.
            /// </summary>
            protected IConditional GetStudy( OperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IEntityDefinition queryEntity = base.Model.GetEntity( IImplOperationAccessor.ms_rootPart );
                ISimpleTableReference queryAlias = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, queryEntity );
                IModel model = base.Model;
                if ( criteria.Study.Operator == PredicateOperator.IS_NULL )
                {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMStudy" ), queryAlias ), PredicateOperator.IS_NULL );
                }
                if ( criteria.Study.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    return AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMStudy" ), queryAlias ), PredicateOperator.IS_NOT_NULL );
                }
                if ( criteria.Study.Operator == PredicateOperator.EQUAL_TO )
                {
                    IConditional conditionsStudy2 = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMStudy" ), queryAlias ), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property", 0 ) );
                    // Equality binds the referenced study's root-part CEDMID.
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( base.ToImpl<StudySeabedImpl>( criteria.Study.SingletonConstraintValue ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" ) ) ) );
                    return conditionsStudy2;
                }
                if ( criteria.Study.Operator == PredicateOperator.NOT_EQUAL_TO )
                {
                    IConditional conditionsStudy = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMStudy" ), queryAlias ), PredicateOperator.NOT_EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property", 0 ) );
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( base.ToImpl<StudySeabedImpl>( criteria.Study.SingletonConstraintValue ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" ) ) ) );
                    return conditionsStudy;
                }
                if ( criteria.Study.Operator == PredicateOperator.IN )
                {
                    IConditional conditionsStudy = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMStudy" ), queryAlias ), PredicateOperator.IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property", 0 ) );
                    if ( criteria.Study.SetConstraintValues != null )
                    {
                        // IN and NOT_IN resolve each study in order into one int array, bound
                        // under one placeholder.
                        int[] arr = new int[criteria.Study.SetConstraintValues.Count];
                        for ( int counter = 0; counter < criteria.Study.SetConstraintValues.Count; ++counter )
                        {
                            arr[ counter ] = base.ToImpl<StudySeabedImpl>( criteria.Study.SetConstraintValues[ counter ] ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" );
                        }
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( arr ) ) );
                    } else
                    {
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( base.ToImpl<StudySeabedImpl>( criteria.Study.SingletonConstraintValue ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" ) ) ) );
                    }
                    return conditionsStudy;
                }
                if ( criteria.Study.Operator == PredicateOperator.NOT_IN )
                {
                    IConditional conditionsStudy = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMStudy" ), queryAlias ), PredicateOperator.NOT_IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property", 0 ) );
                    if ( criteria.Study.SetConstraintValues != null )
                    {
                        int[] arr = new int[criteria.Study.SetConstraintValues.Count];
                        for ( int counter = 0; counter < criteria.Study.SetConstraintValues.Count; ++counter )
                        {
                            arr[ counter ] = base.ToImpl<StudySeabedImpl>( criteria.Study.SetConstraintValues[ counter ] ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" );
                        }
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( arr ) ) );
                    } else
                    {
                        parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( base.ToImpl<StudySeabedImpl>( criteria.Study.SingletonConstraintValue ).GetRootPart( EntityCreateOption.None ).GetInt( "CEDMID" ) ) ) );
                    }
                    return conditionsStudy;
                }
                // Unhandled operators return null, and MakeQueryFromCriteria then returns false.
                return null;
            }
            
            /// <summary>
            /// Builds the CEDMUsePhaseRatio condition. Boolean criteria values are converted with
            /// OperationSeabedImpl.ConvertToInt32Internal and bound under an INTEGER placeholder,
            /// so the stored column is compared as integers. There is no case-insensitive branch,
            /// and the null and BETWEEN rules match the other scalar helpers.
            /// </summary>
            protected IConditional GetUsePhaseRatio( OperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings )
            {
                IConditional conditionUsePhaseRatio = null;
                ISimpleTableReference queryAlias = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, base.Model.GetEntity( IImplOperationAccessor.ms_rootPart ) );
                if ( criteria.UsePhaseRatio.Operator == PredicateOperator.IS_NULL || criteria.UsePhaseRatio.Operator == PredicateOperator.IS_NOT_NULL )
                {
                    conditionUsePhaseRatio = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMUsePhaseRatio" ), queryAlias ), criteria.UsePhaseRatio.Operator );
                    return conditionUsePhaseRatio;
                }
                if ( criteria.UsePhaseRatio.Operator == PredicateOperator.BETWEEN || criteria.UsePhaseRatio.Operator == PredicateOperator.NOT_BETWEEN )
                {
                    return conditionUsePhaseRatio;
                }
                conditionUsePhaseRatio = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAlias.QueryEntity.GetAttribute( "CEDMUsePhaseRatio" ), queryAlias ), criteria.UsePhaseRatio.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.INTEGER, "Db_Base_Property" ) );
                if ( criteria.UsePhaseRatio.SetConstraintValues != null )
                {
                    int[] val = new int[criteria.UsePhaseRatio.SetConstraintValues.Count];
                    // Requires the set's runtime type to be List<bool>; any other collection
                    // throws InvalidCastException.
                    List<bool> _values = (List<bool>) criteria.UsePhaseRatio.SetConstraintValues;
                    for ( int i = 0; i < criteria.UsePhaseRatio.SetConstraintValues.Count; i++ )
                    {
                        // Converts each flag in order, so val lines up element by element with the
                        // requested values.
                        val[ i ] = OperationSeabedImpl.ConvertToInt32Internal( _values[ i ] );
                    }
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( val ) ) );
                }
                else
                {
                    // A single flag is converted the same way and bound alone.
                    parameterBindings.Add( AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand( AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue( OperationSeabedImpl.ConvertToInt32Internal( criteria.UsePhaseRatio.SingletonConstraintValue ) ) ) );
                }
                return conditionUsePhaseRatio;
            }
            #endregion
            #region GetPrimaryKeyAttributes
            /// <summary>
            /// The key used to identify rows is a single operand: the CEDMID attribute of the
            /// Operation entity, taken from the root-part alias.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition queryEntity = base.Model.GetEntity( IImplOperationAccessor.ms_rootPart );
                return new IOperand[]
                {
				AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryEntity.GetAttribute( "CEDMID" ), base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, queryEntity ) )
			    };
            }
            #endregion
            #region Criteria
            /// <summary>
            /// Adds conditions, orderings and positional bindings for each criteria property that
            /// is set, always in the order written below. Because placeholder indexes come from
            /// parameterBindings.Count, reordering these blocks would change which index each value
            /// takes. It returns false as soon as a reference-property helper yields null.
            /// Otherwise it returns whatever the base MakeQueryFromCriteria returns, after the base
            /// has appended its own entries to the same lists.
            /// </summary>
            public override bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings )
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // The cast throws InvalidCastException if the base criteria object is not
                // OperationAccessor.QueryCriteria.
                OperationAccessor.QueryCriteria criteria = (OperationAccessor.QueryCriteria) xcriteria;
                bool result = true;
                #region GetConditions
                // For each scalar property, a condition is added only when an operator is set, but
                // ordering is requested whenever the property object exists. A criterion with an
                // ordering and no operator therefore sorts without filtering.
                if ( criteria.OperationID != null )
                {
                    if ( criteria.OperationID.Operator != null )
                    {
                        AddIfNonNull( conditions, GetOperationID( criteria, parameterBindings ) );
                    }
                    ISimpleTableReference queryAliasOperationID = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, base.Model.GetEntity( IImplOperationAccessor.ms_rootPart ) );
                    // AddOrderingIfNotNone receives the column operand, the requested direction
                    // and OrderRank. When several properties request ordering, OrderRank is how
                    // their priority is passed along.
                    AddOrderingIfNotNone( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAliasOperationID.QueryEntity.GetAttribute( "CEDMID" ), queryAliasOperationID ), criteria.OperationID.Ordering, criteria.OperationID.OrderRank );
                }
                if ( criteria.Name != null )
                {
                    if ( criteria.Name.Operator != null )
                    {
                        AddIfNonNull( conditions, GetName( criteria, parameterBindings ) );
                    }
                    ISimpleTableReference queryAliasName = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, base.Model.GetEntity( IImplOperationAccessor.ms_rootPart ) );
                    AddOrderingIfNotNone( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAliasName.QueryEntity.GetAttribute( "CEDMName" ), queryAliasName ), criteria.Name.Ordering, criteria.Name.OrderRank );
                }
                if ( criteria.Description != null )
                {
                    if ( criteria.Description.Operator != null )
                    {
                        AddIfNonNull( conditions, GetDescription( criteria, parameterBindings ) );
                    }
                    ISimpleTableReference queryAliasDescription = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, base.Model.GetEntity( IImplOperationAccessor.ms_rootPart ) );
                    AddOrderingIfNotNone( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAliasDescription.QueryEntity.GetAttribute( "CEDMDescription" ), queryAliasDescription ), criteria.Description.Ordering, criteria.Description.OrderRank );
                }
                if ( criteria.UsePhaseRatio != null )
                {
                    if ( criteria.UsePhaseRatio.Operator != null )
                    {
                        AddIfNonNull( conditions, GetUsePhaseRatio( criteria, parameterBindings ) );
                    }
                    ISimpleTableReference queryAliasUsePhaseRatio = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, base.Model.GetEntity( IImplOperationAccessor.ms_rootPart ) );
                    AddOrderingIfNotNone( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAliasUsePhaseRatio.QueryEntity.GetAttribute( "CEDMUsePhaseRatio" ), queryAliasUsePhaseRatio ), criteria.UsePhaseRatio.Ordering, criteria.UsePhaseRatio.OrderRank );
                }
                // Unlike the scalar blocks above, FlowRateCondition sends no ordering to
                // AddOrderingIfNotNone, and its condition comes from the string-converting helper.
                if ( criteria.FlowRateCondition != null )
                {
                    if ( criteria.FlowRateCondition.Operator != null )
                    {
                        AddIfNonNull( conditions, GetFlowRateCondition( criteria, parameterBindings ) );
                    }
                    if ( criteria.FlowRateCondition.Ordering != Ordering.None )
                    {
                        throw new NotImplementedException();
                    }
                }
                if ( criteria.FlowRateConditionTemperature != null )
                {
                    if ( criteria.FlowRateConditionTemperature.Operator != null )
                    {
                        AddIfNonNull( conditions, GetFlowRateConditionTemperature( criteria, parameterBindings ) );
                    }
                    ISimpleTableReference queryAliasFlowRateConditionTemperature = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, base.Model.GetEntity( IImplOperationAccessor.ms_rootPart ) );
                    AddOrderingIfNotNone( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAliasFlowRateConditionTemperature.QueryEntity.GetAttribute( "CEDMFlowRateConditionTemperature" ), queryAliasFlowRateConditionTemperature ), criteria.FlowRateConditionTemperature.Ordering, criteria.FlowRateConditionTemperature.OrderRank );
                }
                if ( criteria.FlowRateConditionPressure != null )
                {
                    if ( criteria.FlowRateConditionPressure.Operator != null )
                    {
                        AddIfNonNull( conditions, GetFlowRateConditionPressure( criteria, parameterBindings ) );
                    }
                    ISimpleTableReference queryAliasFlowRateConditionPressure = base.GetSimpleTableReference( AbstractQueryProcessor.RootPartName, base.Model.GetEntity( IImplOperationAccessor.ms_rootPart ) );
                    AddOrderingIfNotNone( AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand( queryAliasFlowRateConditionPressure.QueryEntity.GetAttribute( "CEDMFlowRateConditionPressure" ), queryAliasFlowRateConditionPressure ), criteria.FlowRateConditionPressure.Ordering, criteria.FlowRateConditionPressure.OrderRank );
                }
                // Reference properties call their helper whenever the property object exists, even
                // with no operator. A Model criterion whose Operator is null therefore matches no
                // branch in GetModel, gets null back, and makes this method return false.
                if ( criteria.Model != null )
                {
                    IConditional conditionsModel = GetModel( criteria, parameterBindings );
                    if ( conditionsModel != null )
                    {
                        AddIfNonNull( conditions, conditionsModel );
                    } else
                    {
                        // Returning early leaves in place any conditions and bindings that earlier
                        // blocks already added, and the base MakeQueryFromCriteria is not called.
                        return false;
                    }
                    if ( criteria.Model.Ordering != Ordering.None )
                    {
                        throw new NotImplementedException();
                    }
                }
                // Context follows the same reference-property rule: a null from GetContext,
                // including the case of an unset operator, ends the method with false.
                if ( criteria.Context != null )
                {
                    IConditional conditionsContext = GetContext( criteria, parameterBindings );
                    if ( conditionsContext != null )
                    {
                        AddIfNonNull( conditions, conditionsContext );
                    } else
                    {
                        return false;
                    }
                    if ( criteria.Context.Ordering != Ordering.None )
                    {
                        throw new NotImplementedException();
                    }
                }
                // Study is checked after Context, so any parameter bound for Study takes its index
                // after those bound for Model and Context.
                if ( criteria.Study != null )
                {
                    IConditional conditionsStudy = GetStudy( criteria, parameterBindings );
                    if ( conditionsStudy != null )
                    {
                        AddIfNonNull( conditions, conditionsStudy );
                    } else
                    {
                        return false;
                    }
                    if ( criteria.Study.Ordering != Ordering.None )
                    {
                        throw new NotImplementedException();
                    }
                }
                // Options is the last reference property. A null condition here returns false
                // after all earlier bindings have been added.
                if ( criteria.Options != null )
                {
                    IConditional conditionsOptions = GetOptions( criteria, parameterBindings );
                    if ( conditionsOptions != null )
                    {
                        AddIfNonNull( conditions, conditionsOptions );
                    } else
                    {
                        return false;
                    }
                    if ( criteria.Options.Ordering != Ordering.None )
                    {
                        throw new NotImplementedException();
                    }
                }
                if ( criteria.BoundaryConditions != null )
                {
                    if ( criteria.BoundaryConditions.Operator != null )
                    {
                        AddIfNonNull( conditions, GetBoundaryConditions( criteria, parameterBindings ) );
                    }
                    if ( criteria.BoundaryConditions.Ordering != Ordering.None )
                    {
                        throw new NotImplementedException();
                    }
                }
                if ( criteria.RateConstraints != null )
                {
                    if ( criteria.RateConstraints.Operator != null )
                    {
                        AddIfNonNull( conditions, GetRateConstraints( criteria, parameterBindings ) );
                    }
                    if ( criteria.RateConstraints.Ordering != Ordering.None )
                    {
                        throw new NotImplementedException();
                    }
                }
                if ( criteria.SensitivityList != null )
                {
                    if ( criteria.SensitivityList.Operator != null )
                    {
                        AddIfNonNull( conditions, GetSensitivityList( criteria, parameterBindings ) );
                    }
                    if ( criteria.SensitivityList.Ordering != Ordering.None )
                    {
                        throw new NotImplementedException();
                    }
                }
                #endregion
                // The base processor receives the same conditions and bindings lists, so its
                // entries come after the Operation-specific ones and its placeholder indexes
                // continue from the current count.
                result = base.MakeQueryFromCriteria( xcriteria, conditions, parameterBindings );
                return result;
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
