/*
 * Maps the WellCurvesOperation entity onto the Seabed data store. The accessor creates and deletes
 * implementation objects and translates facade property names into stored attribute names. Its
 * nested QueryProcessor turns WellCurvesOperation query criteria into conditions, orderings and
 * parameter bindings, then hands the rest to the SingleBranchOperation processor it derives from.
 * Removal goes through an event handler that asks the facade accessor whether deletion may proceed
 * and cancels it if not. Explicit interface members let the same accessor serve callers that work
 * with the broader operation and model item implementation types.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    using Infrastructure;
    using Infrastructure.Data;
    using Infrastructure.DictionaryCache;
    using Infrastructure.Hosting;
    using Infrastructure.Hosting.Bridge;
    
    using Infrastructure.Toolkit;
    using Infrastructure.Toolkit.Common;
    using Infrastructure.Toolkit.DataObjectManagement;
    using Infrastructure.Toolkit.Query;
    using Infrastructure.Toolkit.Query.Impl;


    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// <b>WellCurvesOperationSeabedImplAccessor</b> is the implementation accessor for IImplWellCurvesOperation mapped to the Seabed data store.
    /// </summary>
    [Description("<b>WellCurvesOperationSeabedImplAccessor</b> is the implementation accessor for IImplWellCurvesOperation mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class WellCurvesOperationSeabedImplAccessor 
         : ImplAccessor<IImplWellCurvesOperation>,
           IAbstractEntityImplAccessor<IImplSingleBranchOperation>,
           IAbstractEntityImplAccessor<IImplOperation>,
           IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Field Declarations

        /// <summary>
        /// One instance is shared by every accessor of this class and handed out by DataModelType,
        /// so all of them report the same data model type.
        /// </summary>
        private static StringDataModelType ms_DataModelType = new StringDataModelType("WellCurvesOperation");

		#endregion

        #region Construction & Finalization

        /// <summary>
        /// Instantiate a new <see cref="WellCurvesOperationSeabedImplAccessor">implementation accessor</see>.
        /// </summary>
        /// <param name="dataSource">Data source to which domain objects are persisted where data store type is <see cref="StringDataModelType"/></param>
        /// <param name="host">Domain object host</param>
        /// <param name="associationService">Domain object association service</param>
        private WellCurvesOperationSeabedImplAccessor( OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService )
                : base( dataSource, host, associationService )
        {
            // Subscribes before any impl exists, so every removal raised through ImplRemoving
            // reaches the handler that can veto it.
            ImplRemoving += OnImplRemoving;
        }

		#endregion

        /// <summary>
        /// Support conversion of disconnected domain model to its production.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            // Always returns the shared static instance rather than a new object per call.
            get { return ms_DataModelType; }
        }

        /// <summary>
        /// Adds nothing to the base check; it forwards the impl unchanged and returns the base
        /// result.
        /// </summary>
        internal bool OnImplRemoving(IImplWellCurvesOperation impl)
        {
            return base.OnImplRemoving(impl);
        }

        #region Nested Types

        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// The same array is returned on every call, so callers must treat it as read-only or
            /// they would change it for all processors.
            /// </summary>
            private static String[] ms_ConcreteSubtypeNames = new String[] { "WellCurvesOperation" };

            /// <summary>
            /// Passes the meta model to the base processor, which resolves entity definitions
            /// through Model.
            /// </summary>
            public QueryProcessor( IModel metaModel )
                : base( metaModel )
            {
            }

            protected override string RootEntityTypeName
            { 
                // Fixes the entity that QueryAlias resolves against in every lookup below.
                get { return "WellCurvesOperation"; }
            }

            /// <summary>
            /// Limits matches to the single concrete subtype listed in the shared array.
            /// </summary>
            protected override String[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the condition for the FlowratePoints criterion against the BranchDepth
            /// attribute of the root entity. It returns null when the operator is BETWEEN or
            /// NOT_BETWEEN, and the caller's AddIfNonNull then adds nothing. The placeholder index
            /// is taken from parameterBindings.Count before the value is appended, so the two line
            /// up. For example, with two bindings already present, the operand gets index 2 and the
            /// appended value lands at position 2.
            /// </summary>
            protected IConditional GetFlowratePoints(WellCurvesOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional theResult = null;
                ISimpleTableReference operationsTable = GetSimpleTableReference(QueryAlias, Model.GetEntity(RootEntityTypeName));

                // Null tests compare no value, so this branch creates no parameter operand and
                // adds no binding.
                if (criteria.FlowratePoints.Operator == PredicateOperator.IS_NULL ||
                    criteria.FlowratePoints.Operator == PredicateOperator.IS_NOT_NULL)
                    theResult = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationsTable.QueryEntity.GetAttribute("BranchDepth"), operationsTable), criteria.FlowratePoints.Operator);
                else
                if (criteria.FlowratePoints.Operator != PredicateOperator.BETWEEN &&
                    criteria.FlowratePoints.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Reached for every operator except the four handled or skipped above; a
                    // placeholder is created here and a matching binding must follow.
                    theResult = StarfishQueryFactory.CreateBinaryPredicate(
                                                      StarfishQueryFactory.CreateAttributeOperand(operationsTable.QueryEntity.GetAttribute("BranchDepth"), operationsTable),
                                                      criteria.FlowratePoints.Operator,
                                                      StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ":DCIntegerRange")
                                                  );
                    // A set constraint takes precedence over the singleton value. It must hold an
                    // int[], or the cast throws InvalidCastException.
                    if (criteria.FlowratePoints.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])criteria.FlowratePoints.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FlowratePoints.SingletonConstraintValue)));
                }

                return theResult;
            }


            /// <summary>
            /// Identifies rows by the single KeyID attribute of the root entity, referenced under
            /// the same QueryAlias as the other conditions so they all address one table.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition operationEntity = Model.GetEntity(RootEntityTypeName);

                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(
                                              operationEntity.GetAttribute( "KeyID" ),
                                                  GetSimpleTableReference(QueryAlias, operationEntity)
                                                                                                    ) };
            }

            /// <summary>
            /// Fills conditions, orderings and parameterBindings in place and returns the base
            /// processor's result. The cast requires WellCurvesOperationAccessor.QueryCriteria and
            /// throws on any other criteria type.
            /// </summary>
            public override bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings )
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                WellCurvesOperationAccessor.QueryCriteria criteria = (WellCurvesOperationAccessor.QueryCriteria)xcriteria;
                bool retVal = true;

                // A null FlowratePoints criterion adds neither a condition nor an ordering.
                if (criteria.FlowratePoints != null)
                {
                    // The condition needs an operator, but the ordering below is added whenever
                    // the criterion exists, even with no operator.
                    if (criteria.FlowratePoints.Operator != null)
                        AddIfNonNull(conditions, GetFlowratePoints(criteria, parameterBindings));

                    ISimpleTableReference operationsTable = GetSimpleTableReference(QueryAlias, Model.GetEntity(RootEntityTypeName));

                    AddOrderingIfNotNone(
                                     StarfishQueryFactory.CreateAttributeOperand(operationsTable.QueryEntity.GetAttribute("BranchDepth"), operationsTable),
                                         criteria.FlowratePoints.Ordering,
                                             criteria.FlowratePoints.OrderRank
                                                                                                                    );
                }
                // Runs after this entity's own criteria, so their conditions and bindings come
                // first in the lists. It overwrites the initial true.
                retVal = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);


                // Set after the base call, so QueryAlias ends up referring to a fresh reference to
                // the WellCurvesOperation entity whatever the base stored under that key.
                TableReferences[QueryAlias] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(RootEntityTypeName), QueryAlias);

                IEntityDefinition entity = Model.GetEntity(RootEntityTypeName);
                ISimpleTableReference drivingTableReference = GetSimpleTableReference(QueryAlias, entity);

                return retVal;
            }

        }  // QueryProcessor

        #endregion

        /// <summary>
        /// Builds an impl around a root part already read from the store. The result is cached and
        /// given a facade before it is returned.
        /// </summary>
        protected override IImplWellCurvesOperation MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplWellCurvesOperation newImpl = new WellCurvesOperationSeabedImpl( Cache, this, DataSource, (IDictionaryObject)rootPart );

            // register the new implementation with this accessor
            ImplCache.Register( newImpl );

            // implementations are generally created as a side effect of creating adapters, and in WDM 3.0 the top level
            // adapter type must be instantiated in order for other adapters to successfully instantiate.
            Host.Admin.ToFacade<WellCurvesOperation>( newImpl );

            return newImpl;
        }


        /// <summary>
        /// Builds an impl from alternating name and value pairs. Unlike the root-part overload,
        /// this one neither registers the instance in ImplCache nor creates its facade.
        /// </summary>
        protected override IImplWellCurvesOperation MakeNewImpl( Object[] initValuePairs )
        {
            return new WellCurvesOperationSeabedImpl( Cache, this, DataSource, initValuePairs );
        }

            /// <summary>
            /// Supplies the nested processor so that criteria for this entity go through its
            /// FlowratePoints handling before the inherited handling.
            /// </summary>
            protected override AbstractQueryProcessor MakeQueryProcessor( IModel metaModel )
            {
                return new QueryProcessor( metaModel );
        }


        /// <summary>
        /// Translates a facade property name into the part and stored attribute names. A null
        /// partName means the attribute lives on the root part, and true means the name was
        /// recognised. Matching uses C# string equality, which is ordinal and case-sensitive, so
        /// "ID" would not match the "id" check. Names not listed fall through to the base class.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty( string propertyName, out string partName, out IList<string> attributeNames )
        {
            if ("BranchDepth" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "BranchDepth" };
                return true;
            }
            if ("FlowDirection" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "FlowDirection" };
                return true;
            }
            if ("FlowType" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "FlowType" };
                return true;
            }
            if ("OnDate" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "OnDate" };
                return true;
            }
            if ("FromBoundary" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "FromBoundary" };
                return true;
            }
            if ("OtherInterval" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "OtherInterval" };
                return true;
            }
            if ("MonitorApplication" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "MonitorApplication" };
                return true;
            }
            if ("GeometrySpecificationType" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "GeometrySpecificationType" };
                return true;
            }
            if (WellCurvesOperation.FLOWRATEPOINTS == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "FlowratePoints" };
                return true;
            }
            if ("KeyID" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "KeyID" };
                return true;
            }
            // The lowercase property name maps to an uppercase attribute, "id" to "ID".
            if ("id" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "ID" };
                return true;
            }
            if ("Name" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "Name" };
                return true;
            }
            if (WDMFacadeModel.WEBLINK == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "WebLink" };
                return true;
            }
            // The attribute name differs from the property name: "VerticalDepth" is stored as
            // "VertDepth".
            if ("VerticalDepth" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "VertDepth" };
                return true;
            }
            if (FacadeModelObjectInterface.COMMENTS == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "Comments" };
                return true;
            }
            if (FacadeModelObjectInterface.NOTES == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "Notes" };
                return true;
            }
            if (DomainObjectInterface.INFORMATIONSTATUS == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "InformationStatus" };
                return true;
            }
            if (DomainObjectInterface.DATASOURCE == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "DataSource" };
                return true;
            }
            if (DomainObjectInterface.TIMESTAMP == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "Timestamp" };
                return true;
            }
            if (DomainObjectInterface.QUALITYCONTROLSTATUS == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "QualityControlStatus" };
                return true;
            }
            if ("ToBoundary" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "ToBoundary" };
                return true;
            }
            if ("Description" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "Description" };
                return true;
            }
            if ("StartDate" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "StartDate" };
                return true;
            }
            if ("EndDate" == propertyName)
            {
                partName = null;
                attributeNames = new String[] { "EndDate" };
                return true;
            }

            //handle the properties from parent entity
            return base.GetPartAndAttributeForProperty( propertyName, out partName, out attributeNames );
        }


        /// <summary>
        /// Contributes no joins, conditions, parameters or extra attributes for any part name and
        /// always returns an empty array.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters( string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes )
        {
            IEntityDefinition wellCurvesOperationEntity = metaModel.GetEntity( "WellCurvesOperation" );
            ISimpleTableReference wellCurvesOperationRef = getSimpleTableReference( QueryAlias, wellCurvesOperationEntity );

            return new String[0];
        }


        /// <summary>
        /// Vetoes removal of an impl when its facade accessor refuses the facade's deletion. If
        /// ToFacade yields null, no check is made and the removal goes ahead. The accessor is
        /// looked up before the null test, and the cast throws if the returned accessor is not the
        /// WellCurvesOperation accessor type.
        /// </summary>
        private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplWellCurvesOperation> e)
        {
            WellCurvesOperation facade = Host.Admin.ToFacade<WellCurvesOperation>(e.Impl);
            Accessor<WellCurvesOperation, IImplWellCurvesOperation> accessor =
                (Accessor<WellCurvesOperation, IImplWellCurvesOperation>)Host.Admin.GetFacadeAccessor( e.Impl );
            if (facade != null)
                if (!accessor.OnFacadeDeleting( facade ))
                    e.SetCancelled();
        }

		#region Implementation of IAbstractEntityImplAccessor<in IImplModelItem>

		/// <summary>
		/// Forwards to the typed lookup. The return compiles because IImplWellCurvesOperation
		/// converts implicitly to IImplModelItem, and the same holds for the other explicit
		/// members.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId key)
		{
			return GetImpl(key);
		}

		bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId key)
		{
			return HasImpl(key);
		}

		/// <summary>
		/// Goes through the root-part overload, so impls created through this interface are also
		/// cached and given a facade.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}
		#endregion

		#region Implementation of IAbstractEntityImplAccessor<in IImplOperation>

		/// <summary>
		/// Lets callers that hold the accessor as an operation accessor fetch a WellCurvesOperation
		/// impl by durable id.
		/// </summary>
		IImplOperation IAbstractEntityImplAccessor<IImplOperation>.GetImpl(DurableId key)
		{
			return GetImpl(key);
		}

		bool IAbstractEntityImplAccessor<IImplOperation>.HasImpl(DurableId key)
		{
			return HasImpl(key);
		}

		IImplOperation IAbstractEntityImplAccessor<IImplOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}
		#endregion

		#region Implementation of IAbstractEntityImplAccessor<in IImplSingleBranchOperation>

		/// <summary>
		/// Same forwarding for callers working at the single-branch operation level.
		/// </summary>
		IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.GetImpl(DurableId key)
		{
			return GetImpl(key);
		}

		bool IAbstractEntityImplAccessor<IImplSingleBranchOperation>.HasImpl(DurableId key)
		{
			return HasImpl(key);
		}

		IImplSingleBranchOperation IAbstractEntityImplAccessor<IImplSingleBranchOperation>.MakeNewImpl(IDictionaryObjectEx rootPart)
		{
			return MakeNewImpl(rootPart);
		}
		#endregion

		/// <summary>
        /// Factory method for instantiating a new <see cref="WellCurvesOperationSeabedImplAccessor">implementation accessor</see>.
        /// </summary>
        /// <param name="dataSource">A <see cref="StringDataModelType">Seabed</see> data source.</param>
        /// <param name="host">An admin engine host.</param>
        /// <param name="associationService">An accessor association service.</param>
        /// <returns>A <see cref="WellCurvesOperationSeabedImplAccessor">implementation accessor</see>.</returns>
        internal static WellCurvesOperationSeabedImplAccessor Create( OdtDataSource dataSource,
                                                        IDomainObjectHost host,
                                                            IDomainObjectAssociationService<AbstractDOGObject> associationService )
        {
            // The constructor is private, so code outside this class obtains instances through
            // this factory.
            return new WellCurvesOperationSeabedImplAccessor( dataSource, host, associationService );
        }

        public override Boolean DeleteImpl(IImplWellCurvesOperation impl)
        {
            // Deletion short-circuits in order. An impl that is not IsGood returns false
            // untouched. The store delete must succeed before the base removes the impl, and a
            // failed store delete leaves the base state alone. The cast throws if the impl is not
            // a WellCurvesOperationSeabedImpl.
            return impl.IsGood && ((WellCurvesOperationSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
    }
}
