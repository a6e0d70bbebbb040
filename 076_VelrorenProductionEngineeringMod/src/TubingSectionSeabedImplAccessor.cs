/*
 * Binds tubing-section domain objects to rows of one entity in a dictionary-cache store. In that
 * entity the "PartitionKey" column holds the type name, and "LockedEightSByteSeventySeven" is the
 * column reported as the primary key. The accessor creates implementation objects from root parts
 * and registers them and their facades. It lists all rows and tests root parts with two static
 * select queries that are built on first use. Each removal runs through an event handler that lets
 * the facade accessor cancel it. The nested QueryProcessor turns typed query criteria into
 * conditions and positional parameter bindings, one property at a time, then appends the
 * PartitionKey predicate so results are limited to this type.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <summary>
    /// <b>TubingSectionSeabedImplAccessor</b> is the implementation accessor for IImplTubingSection mapped to the Seabed data store.
    /// </summary>
    [Description(@"<b>TubingSectionSeabedImplAccessor</b> is the implementation accessor for IImplTubingSection mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class TubingSectionSeabedImplAccessor : ImplAccessor<IImplTubingSection>, IAbstractEntityImplAccessor<IImplPipeBase>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Meta model that the cached queries were last built against, compared by reference. Both
        /// static query builders read and write this one field, each setting it after building its
        /// own query, and it is shared by every instance of the accessor.
        /// </summary>
        private static IModel ms_CachedMetaModel;
        /// <summary>
        /// Select query used by FindAllImpl, built on first use. It is static, so one query object
        /// serves all instances until CreateFindAllImplQuery receives a different meta model
        /// object.
        /// </summary>
        private static ISelectQuery ms_FindAllImplQuery;
        /// <summary>
        /// Select query used by IsCompatibleRootPart, built on first use and rebuilt under the same
        /// model check as the find-all query.
        /// </summary>
        private static ISelectQuery ms_IsCompatibleRootPartQuery;

        /// <summary>
        /// Private, so instances come only through Create; the three dependencies pass unchanged to
        /// the base accessor.
        /// </summary>
        private TubingSectionSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // The handler is subscribed here, before any caller holds the instance, so every
            // removal raised by the base accessor reaches this_ImplRemoving, which can veto it
            // through the facade accessor.
            base.ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplTubingSection>>(this_ImplRemoving);
        }

        /// <summary>
        /// Cache data model type under which this accessor's rows are looked up; FindAllImpl and
        /// IsCompatibleRootPart both pass it as the first argument of Cache.FindObject.
        /// </summary>
        protected override StringDataModelType DataModelType { get { return ms_Impl_DictionaryCache_DataModelType; } }
        /// <summary>
        /// Lets code in the same assembly raise the protected removing step for an implementation,
        /// which runs this_ImplRemoving among any other handlers; the boolean is whatever
        /// OnImplRemoving reports.
        /// </summary>
        internal bool FireImplRemoving(IImplTubingSection impl)
        {
            return OnImplRemoving(impl);
        }

        /// <summary>
        /// The only way to construct the accessor from outside the class; each call returns a new
        /// instance with its own event subscription.
        /// </summary>
        internal static TubingSectionSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new TubingSectionSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Lists every stored row of this type. It fetches the current meta model and query
        /// factory, takes the cached find-all query (rebuilt when the model changed) and runs it
        /// against the data source's cache.
        /// </summary>
        protected override IList<IDictionaryObjectEx> FindAllImpl()
        {
            // The model and factory are read fresh on each call, so when the data source hands
            // back a different model object the cached query is rebuilt before use.
            IModel model = OdtDataSource.StarfishMetaModel;
            IStructuredQueryFactory queryFactory = StarfishQueryFactory;
            ISelectQuery xquery = CreateFindAllImplQuery(model, queryFactory);
            // The single value operand binds TypeName to parameter index 0, the PartitionKey
            // placeholder in the query; ZERO_OR_MORE lets the result hold any number of rows,
            // including none.
            return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, xquery, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(TypeName)) }, Cardinality.ZERO_OR_MORE);
        }

        #pragma warning disable 1591

        /// <summary>
        /// Explicit implementation for the model-item view of the accessor; it forwards to the
        /// typed GetImpl and returns the same object typed as the base interface.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId xid)
        {
            return GetImpl(xid);
        }

        /// <summary>
        /// Same forwarding for the named-item view; all three interface views share one lookup.
        /// </summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId xid)
        {
            return GetImpl(xid);
        }

        /// <summary>
        /// Same forwarding for the pipe-base view; changing the typed GetImpl changes the result
        /// for every view.
        /// </summary>
        IImplPipeBase IAbstractEntityImplAccessor<IImplPipeBase>.GetImpl(DurableId xid)
        {
            return GetImpl(xid);
        }

        /// <summary>
        /// Maps a domain property name to where it is stored. Each property listed here lives
        /// directly on the root part, so partName is null and the single attribute has the
        /// property's own name; for example "Grade" gives partName null and attributeNames
        /// ["Grade"]. Checks run in sequence with exact, case-sensitive string equality. Any other
        /// name, including null, falls through to the base accessor.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // nameof on IImplModelItem.Id and on IModelItem.Id both yield "Id", so the property
            // and the attribute share that name.
            if (nameof(IImplModelItem.Id) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IModelItem.Id) };
                return true;
            }

            if (nameof(IImplTubingSection.TopMeasuredDepth) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.TopMeasuredDepth) };
                return true;
            }

            if (nameof(IImplTubingSection.SectionType) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.SectionType) };
                return true;
            }

            if (nameof(IImplTubingSection.Grade) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.Grade) };
                return true;
            }

            if (nameof(IImplTubingSection.Density) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.Density) };
                return true;
            }

            if (nameof(IImplTubingSection.BoreholeDiameter) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.BoreholeDiameter) };
                return true;
            }

            if (nameof(IImplTubingSection.CementTop) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.CementTop) };
                return true;
            }

            if (nameof(IImplTubingSection.CementDensity) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.CementDensity) };
                return true;
            }

            if (nameof(IImplTubingSection.AnnulusMaterialType) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.AnnulusMaterialType) };
                return true;
            }

            if (nameof(IImplTubingSection.AnnulusMaterialDensity) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.AnnulusMaterialDensity) };
                return true;
            }

            if (nameof(IImplTubingSection.ThermalConductivity) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.ThermalConductivity) };
                return true;
            }

            if (nameof(IImplTubingSection.CementThermalConductivity) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.CementThermalConductivity) };
                return true;
            }

            if (nameof(IImplTubingSection.FluidThermalConductivity) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.FluidThermalConductivity) };
                return true;
            }

            if (nameof(IImplTubingSection.IsFlowPresentInside) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.IsFlowPresentInside) };
                return true;
            }

            // The WellString relationship is mapped as a plain root attribute, the same column
            // that GetWellString filters on.
            if (nameof(IImplTubingSection.WellString) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.WellString) };
                return true;
            }

            // PositionedTubingSections is mapped the same way, although the query processor builds
            // no filter for it.
            if (nameof(IImplTubingSection.PositionedTubingSections) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { nameof(IImplTubingSection.PositionedTubingSections) };
                return true;
            }

            // PropertyName_DomainParent and PropertyName_Ident come from the base class, so these
            // two entries follow whatever names it defines.
            if (PropertyName_DomainParent == propertyName)
            {
                partName = null;
                attributeNames = new string[] { PropertyName_DomainParent };
                return true;
            }

            // The modification bookkeeping properties are matched by literal strings rather than
            // nameof, so renaming those properties would not update these checks at compile time.
            if ("LastModification" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "LastModification" };
                return true;
            }

            if (PropertyName_Ident == propertyName)
            {
                partName = null;
                attributeNames = new string[] { PropertyName_Ident };
                return true;
            }

            if ("LastModificationReason" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "LastModificationReason" };
                return true;
            }

            if ("LastModificationUser" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "LastModificationUser" };
                return true;
            }

            // HeatTransfer is also the relationship name handled by PrimeRelationship below.
            if ("HeatTransfer" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "HeatTransfer" };
                return true;
            }

            // Names not listed above are resolved by the base accessor, which then sets both out
            // parameters.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Adds no part conditions, joins, parameters or extra attributes for any partName. It only
        /// looks up the entity, requests the root table reference through the supplied callback and
        /// returns an empty array.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, ImplAccessor<IImplTubingSection>.GetSimpleTableReference getSimpleTableReference, IDictionary<string,ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            var tableDefinition = metaModel.GetEntity(TypeName);
            var tableReference = getSimpleTableReference(TableName, tableDefinition);

            return new string[0];
        }

        /// <summary>
        /// Each HasImpl view forwards to the typed HasImpl, so existence checks agree across all
        /// three interfaces.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplPipeBase>.HasImpl(DurableId xid)
        {
            return HasImpl(xid);
        }

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId xid)
        {
            return HasImpl(xid);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId xid)
        {
            return HasImpl(xid);
        }

        /// <summary>
        /// Handler for the base removing event. It maps the implementation to its TubingSection
        /// facade, fetches that facade's accessor, and cancels the removal when the accessor's
        /// OnFacadeDeleting returns false. When no facade is found, the removal goes ahead without
        /// asking.
        /// </summary>
        private void this_ImplRemoving(object sender, ImplDeletingEventArgs<IImplTubingSection> eventArgs)
        {
            TubingSection xitem = Host.Admin.ToFacade<TubingSection>(eventArgs.Impl);
            // The direct cast throws InvalidCastException if the host returns an accessor of
            // another type. It runs before the null check on xitem, so it is evaluated even when
            // there is no facade.
            var xaccessor = (Accessor<TubingSection, IImplTubingSection>) Host.Admin.GetFacadeAccessor(eventArgs.Impl);
            // && short-circuits, so OnFacadeDeleting is called only when a facade exists.
            if (xitem != null && !xaccessor.OnFacadeDeleting(xitem))
                eventArgs.SetCancelled();
        }

        /// <summary>
        /// Builds a fresh implementation from initial name-value pairs; unlike the root-part
        /// overload, it does not itself register the result in ImplCache or request a facade.
        /// </summary>
        protected override IImplTubingSection MakeNewImpl(object[] initValuePairs)
        {
            return new TubingSectionSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// The interface views forward to the protected root-part overload, so an implementation
        /// made through any view is registered and given a facade in the same way.
        /// </summary>
        IImplPipeBase IAbstractEntityImplAccessor<IImplPipeBase>.MakeNewImpl(IDictionaryObjectEx xrootPart)
        {
            return MakeNewImpl(xrootPart);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx xrootPart)
        {
            return MakeNewImpl(xrootPart);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx xrootPart)
        {
            return MakeNewImpl(xrootPart);
        }

        /// <summary>
        /// Wraps an existing root part; the cast to DataObject throws InvalidCastException for any
        /// other IDictionaryObjectEx type. The new implementation is registered in ImplCache first
        /// and then passed to ToFacade, whose result is discarded; only the implementation is
        /// returned.
        /// </summary>
        protected override IImplTubingSection MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplTubingSection iTubingSectionSeabedImpl = new TubingSectionSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(iTubingSectionSeabedImpl);
            Host.Admin.ToFacade<TubingSection>(iTubingSectionSeabedImpl);
            return iTubingSectionSeabedImpl;
        }

        /// <summary>
        /// Returns the cached find-all query when one exists and the model is the same object as
        /// last time. Otherwise it builds a select over the entity named TypeName, aliased "xroot",
        /// that returns the "HeatTransferId", "WellString" and "LockedEightSByteSeventySeven"
        /// columns for rows whose "PartitionKey" equals parameter 0, with no ordering.
        /// </summary>
        private static ISelectQuery CreateFindAllImplQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            // The check compares the model by reference, so an equal but distinct model object
            // also triggers a rebuild.
            if (ms_FindAllImplQuery != null && model == ms_CachedMetaModel)
                return ms_FindAllImplQuery;

            // The entity and its attributes are resolved once here and built into the cached
            // query, so later calls reuse these lookups until a different model object arrives.
            var xentity = model.GetEntity(TypeName);
            var xtableReference = queryFactory.CreateSimpleTableReference(xentity, "xroot");
            var xattributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
                queryFactory.CreateAttributeOperand(xentity.GetAttribute("HeatTransferId"), xtableReference),
                queryFactory.CreateAttributeOperand(xentity.GetAttribute("WellString"), xtableReference),
                queryFactory.CreateAttributeOperand(xentity.GetAttribute("LockedEightSByteSeventySeven"), xtableReference) });
            // Parameter 0 is a VARCHAR placeholder; FindAllImpl supplies TypeName for it in the
            // same position.
            ms_FindAllImplQuery = queryFactory.CreateSelectQuery(xattributes, xtableReference,
                queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(xentity.GetAttribute("PartitionKey"), xtableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "ByteFiftyFive", 0)),
                (IOrderSpecification[])null);
            // Recorded after the query is stored, so the next call with this model skips the
            // rebuild.
            ms_CachedMetaModel = model;
            return ms_FindAllImplQuery;
        }

        /// <summary>
        /// Builds, or returns from cache under the same model check, a select of the
        /// "LockedEightSByteSeventySeven" column. It keeps rows whose PartitionKey equals parameter
        /// 0 and whose "LockedEightSByteSeventySeven" equals the INTEGER parameter 1. Those indices
        /// must match the order of the two values bound in IsCompatibleRootPart.
        /// </summary>
        private static ISelectQuery CreateIsCompatibleRootPartQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (ms_IsCompatibleRootPartQuery != null && model == ms_CachedMetaModel)
                return ms_IsCompatibleRootPartQuery;

            var xentity = model.GetEntity(TypeName);
            var xtableReference = queryFactory.CreateSimpleTableReference(xentity, "xroot");
            var xattributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
                queryFactory.CreateAttributeOperand(xentity.GetAttribute("LockedEightSByteSeventySeven"), xtableReference) });
            // The two predicates are joined with AND, so a row must match both the type name and
            // the given key value.
            ms_IsCompatibleRootPartQuery = queryFactory.CreateSelectQuery(xattributes, xtableReference,
                queryFactory.CreateBinaryConditional(
                    queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(xentity.GetAttribute("PartitionKey"), xtableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "ByteFiftyFive", 0)),
                    LogicalOperator.AND,
                    queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(xentity.GetAttribute("LockedEightSByteSeventySeven"), xtableReference), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "Int32LockedByteNinetyFive", 0))),
                (IOrderSpecification[])null);
            ms_CachedMetaModel = model;
            return ms_IsCompatibleRootPartQuery;
        }

        /// <summary>
        /// Deletes in three steps joined by &amp;&amp;. An implementation that is not IsGood
        /// returns false at once; the store-level Delete runs next; the base accessor's DeleteImpl
        /// runs only if that succeeded. The cast to TubingSectionSeabedImpl throws
        /// InvalidCastException for any other implementation type.
        /// </summary>
        public override bool DeleteImpl(IImplTubingSection impl)
        {
            return ((IDomainObjectImpl)impl).IsGood && ((TubingSectionSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// A root part is compatible only if the base accessor accepts it and the cache query
        /// returns a list containing that same part. The query is filtered by TypeName and by the
        /// part's own "LockedEightSByteSeventySeven" value. For example, a part whose value is 42
        /// binds 42 to parameter 1, and the result is true only if the row found for 42 is that
        /// part.
        /// </summary>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            if (base.IsCompatibleRootPart(obj))
            {
                // The query is built or reused against the current meta model on each call, so a
                // model change is picked up here.
                ISelectQuery xquery = CreateIsCompatibleRootPartQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // The second value operand uses the INTEGER type and the same extra argument as
                // the query's parameter 1, so it fills that placeholder.
                return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, xquery, new IValueOperand[] {
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(TypeName)),
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object)obj.GetInt("LockedEightSByteSeventySeven"), QueryDataTypes.INTEGER, "Int32LockedByteNinetyFive")) }, Cardinality.ZERO_OR_ONE).Contains(obj);
            }

            // Parts the base accessor rejects are refused without querying the store.
            return false;
        }

        /// <summary>
        /// Preloads related objects for a batch. For the "HeatTransfer" relationship it loads
        /// "PipeHeatTransfer" objects as a simple forward relationship keyed by each row's
        /// "HeatTransferId". Any other name, compared exactly, goes to the base accessor.
        /// </summary>
        public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplTubingSection> objects, string relationshipName, string[] propertyNames)
        {
            if (relationshipName == "HeatTransfer")
                return PrimeSimpleForwardRelationship<IImplPipeHeatTransfer>(objects, "PipeHeatTransfer", "HeatTransferId", propertyNames);

            return base.PrimeRelationship(objects, relationshipName, propertyNames);
        }

        /// <summary>
        /// One shared cache type value used for every lookup this accessor makes.
        /// </summary>
        private static readonly StringDataModelType ms_Impl_DictionaryCache_DataModelType = new StringDataModelType("TubingSection");

        /// <summary>
        /// Each meta model gets its own QueryProcessor instance built against it.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : PipeBaseSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Query processor for this entity. It extends the pipe-base processor and supplies one
            /// condition builder per property, and its MakeQueryFromCriteria combines them with the
            /// base processor's conditions.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Tells the inherited processor which entity is the root of the queries it builds: the
            /// enclosing accessor's TypeName.
            /// </summary>
            protected override String RootEntityTypeName
            {
                get
                {
                    return TypeName;
                }
            }
            /// <summary>
            /// Builds the condition for AnnulusMaterialDensity and appends any value it needs to
            /// parameterBindings. IS_NULL and IS_NOT_NULL give a unary predicate with no binding;
            /// BETWEEN and NOT_BETWEEN give null; every other operator gives a binary predicate
            /// against a DOUBLE placeholder.
            /// </summary>
            protected IConditional GetAnnulusMaterialDensity(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional xpredicate = null;
                var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                // Null tests build a unary predicate that carries no placeholder, so
                // parameterBindings is left unchanged.
                if (criteria.AnnulusMaterialDensity.Operator == PredicateOperator.IS_NULL || criteria.AnnulusMaterialDensity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    xpredicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("AnnulusMaterialDensity"), xtableReference),
                      criteria.AnnulusMaterialDensity.Operator);
                }
                else
                {
                    // BETWEEN and NOT_BETWEEN skip both branches, leaving xpredicate null and
                    // adding no binding.
                    if (criteria.AnnulusMaterialDensity.Operator != PredicateOperator.BETWEEN && criteria.AnnulusMaterialDensity.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        // The placeholder index is taken from parameterBindings.Count before
                        // exactly one value is added below, so the index equals the new binding's
                        // position. For example, with two bindings already present, an EQUAL_TO
                        // filter uses index 2 and its value becomes the third binding.
                        xpredicate = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("AnnulusMaterialDensity"), xtableReference),
                            criteria.AnnulusMaterialDensity.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, null));
                        // A non-null set is bound whole as one double array, for set operators
                        // such as IN; otherwise the singleton value is bound. The cast succeeds
                        // only when the stored set is a double array at run time.
                        if (criteria.AnnulusMaterialDensity.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.AnnulusMaterialDensity.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.AnnulusMaterialDensity.SingletonConstraintValue)));
                        }
                    }
                }

                return xpredicate;
            }
            /// <summary>
            /// Builds the AnnulusMaterialType condition in the same way as the density builders,
            /// except that enum values are stored as text. The placeholder is NVARCHAR, and every
            /// value passes through TubingSectionSeabedImpl.ConvertToString before binding.
            /// </summary>
            protected IConditional GetAnnulusMaterialType(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional xpredicate = null;
                var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                if (criteria.AnnulusMaterialType.Operator == PredicateOperator.IS_NULL || criteria.AnnulusMaterialType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    xpredicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("AnnulusMaterialType"), xtableReference),
                      criteria.AnnulusMaterialType.Operator);
                }
                else
                {
                    if (criteria.AnnulusMaterialType.Operator != PredicateOperator.BETWEEN && criteria.AnnulusMaterialType.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        // The NVARCHAR placeholder carries the extra "Int32LockedByteNinetyFive"
                        // argument, passed exactly as in the other text and integer placeholders
                        // in this class.
                        xpredicate = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("AnnulusMaterialType"), xtableReference),
                            criteria.AnnulusMaterialType.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Int32LockedByteNinetyFive"));
                        if (criteria.AnnulusMaterialType.SetConstraintValues != null)
                        {
                            // The set is copied element by element, in order, into a string array
                            // that is bound as one value. The cast to List<AnnulusMaterialType>
                            // throws InvalidCastException for any other collection type, and an
                            // empty set yields an empty array.
                            var xsetValues = new string[criteria.AnnulusMaterialType.SetConstraintValues.Count];
                            var xxsetValues = (List<AnnulusMaterialType>) criteria.AnnulusMaterialType.SetConstraintValues;
                            for (int i = 0; i < criteria.AnnulusMaterialType.SetConstraintValues.Count; i++)
                            {
                                xsetValues[i] = TubingSectionSeabedImpl.ConvertToString(xxsetValues[i]);
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])xsetValues)));
                        }
                        else
                        {
                            // The singleton enum value goes through the same ConvertToString as
                            // the set elements, so both forms compare against the same stored
                            // text.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(TubingSectionSeabedImpl.ConvertToString(criteria.AnnulusMaterialType.SingletonConstraintValue))));
                        }
                    }
                }

                return xpredicate;
            }
            /// <summary>
            /// BoreholeDiameter condition, with the same shape as GetAnnulusMaterialDensity: unary
            /// for the null tests, null for BETWEEN and NOT_BETWEEN, and otherwise a DOUBLE
            /// placeholder at the current binding count plus one bound value or double array.
            /// </summary>
            protected IConditional GetBoreholeDiameter(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional xpredicate = null;
                var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                if (criteria.BoreholeDiameter.Operator == PredicateOperator.IS_NULL || criteria.BoreholeDiameter.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    xpredicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("BoreholeDiameter"), xtableReference),
                      criteria.BoreholeDiameter.Operator);
                }
                else
                {
                    if (criteria.BoreholeDiameter.Operator != PredicateOperator.BETWEEN && criteria.BoreholeDiameter.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        xpredicate = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("BoreholeDiameter"), xtableReference),
                            criteria.BoreholeDiameter.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, null));
                        if (criteria.BoreholeDiameter.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.BoreholeDiameter.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BoreholeDiameter.SingletonConstraintValue)));
                        }
                    }
                }

                return xpredicate;
            }
            /// <summary>
            /// CementDensity condition, using the same DOUBLE pattern and adding at most one
            /// binding per call.
            /// </summary>
            protected IConditional GetCementDensity(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional xpredicate = null;
                var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                if (criteria.CementDensity.Operator == PredicateOperator.IS_NULL || criteria.CementDensity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    xpredicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("CementDensity"), xtableReference),
                      criteria.CementDensity.Operator);
                }
                else
                {
                    if (criteria.CementDensity.Operator != PredicateOperator.BETWEEN && criteria.CementDensity.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        xpredicate = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("CementDensity"), xtableReference),
                            criteria.CementDensity.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, null));
                        if (criteria.CementDensity.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CementDensity.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CementDensity.SingletonConstraintValue)));
                        }
                    }
                }

                return xpredicate;
            }
            /// <summary>
            /// CementThermalConductivity condition with the same DOUBLE pattern. No binding is
            /// added for IS_NULL, IS_NOT_NULL, BETWEEN or NOT_BETWEEN, so the binding count moves
            /// only when a binary predicate is created.
            /// </summary>
            protected IConditional GetCementThermalConductivity(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional xpredicate = null;
                var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                if (criteria.CementThermalConductivity.Operator == PredicateOperator.IS_NULL || criteria.CementThermalConductivity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    xpredicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("CementThermalConductivity"), xtableReference),
                      criteria.CementThermalConductivity.Operator);
                }
                else
                {
                    if (criteria.CementThermalConductivity.Operator != PredicateOperator.BETWEEN && criteria.CementThermalConductivity.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        xpredicate = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("CementThermalConductivity"), xtableReference),
                            criteria.CementThermalConductivity.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, null));
                        if (criteria.CementThermalConductivity.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CementThermalConductivity.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CementThermalConductivity.SingletonConstraintValue)));
                        }
                    }
                }

                return xpredicate;
            }
            /// <summary>
            /// CementTop condition, using the same DOUBLE pattern as the other numeric builders.
            /// </summary>
            protected IConditional GetCementTop(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional xpredicate = null;
                var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                if (criteria.CementTop.Operator == PredicateOperator.IS_NULL || criteria.CementTop.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    xpredicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("CementTop"), xtableReference),
                      criteria.CementTop.Operator);
                }
                else
                {
                    if (criteria.CementTop.Operator != PredicateOperator.BETWEEN && criteria.CementTop.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        xpredicate = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("CementTop"), xtableReference),
                            criteria.CementTop.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, null));
                        if (criteria.CementTop.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CementTop.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CementTop.SingletonConstraintValue)));
                        }
                    }
                }

                return xpredicate;
            }
            /// <summary>
            /// Returns the single-entry array holding TypeName; the same static array object is
            /// handed to every caller.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
            /// <summary>
            /// Density condition, using the same DOUBLE pattern as the other numeric builders.
            /// </summary>
            protected IConditional GetDensity(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional xpredicate = null;
                var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                if (criteria.Density.Operator == PredicateOperator.IS_NULL || criteria.Density.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    xpredicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("Density"), xtableReference),
                      criteria.Density.Operator);
                }
                else
                {
                    if (criteria.Density.Operator != PredicateOperator.BETWEEN && criteria.Density.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        xpredicate = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("Density"), xtableReference),
                            criteria.Density.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, null));
                        if (criteria.Density.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Density.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Density.SingletonConstraintValue)));
                        }
                    }
                }

                return xpredicate;
            }
            /// <summary>
            /// FluidThermalConductivity condition with the same DOUBLE pattern; a singleton is
            /// bound as one double, a set as one double array.
            /// </summary>
            protected IConditional GetFluidThermalConductivity(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional xpredicate = null;
                var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                if (criteria.FluidThermalConductivity.Operator == PredicateOperator.IS_NULL || criteria.FluidThermalConductivity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    xpredicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("FluidThermalConductivity"), xtableReference),
                      criteria.FluidThermalConductivity.Operator);
                }
                else
                {
                    if (criteria.FluidThermalConductivity.Operator != PredicateOperator.BETWEEN && criteria.FluidThermalConductivity.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        xpredicate = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("FluidThermalConductivity"), xtableReference),
                            criteria.FluidThermalConductivity.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, null));
                        if (criteria.FluidThermalConductivity.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.FluidThermalConductivity.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FluidThermalConductivity.SingletonConstraintValue)));
                        }
                    }
                }

                return xpredicate;
            }
            /// <summary>
            /// Builds the Grade condition. Null tests and the BETWEEN forms behave as in the
            /// numeric builders. Other operators compare the column against an NVARCHAR
            /// placeholder. When IsCaseInsensitive is set, both sides are upper-cased: the column
            /// through the query's UPPER function and the values with ToUpper. For example, a
            /// filter value "l80" becomes "L80" and matches a stored "L80" or "l80".
            /// </summary>
            protected IConditional GetGrade(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional xpredicate = null;
                var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                if (criteria.Grade.Operator == PredicateOperator.IS_NULL || criteria.Grade.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    xpredicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("Grade"), xtableReference),
                      criteria.Grade.Operator);
                }
                else
                {
                    if (criteria.Grade.Operator != PredicateOperator.BETWEEN && criteria.Grade.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        // IsCaseInsensitive only affects binary operators; the null tests never
                        // read it.
                        if (criteria.Grade.IsCaseInsensitive)
                        {
                            xpredicate = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateScalarFunctionOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ScalarFunctionType.UPPER, new IAttributeOperand[] { StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("Grade"), xtableReference) }),
                                criteria.Grade.Operator,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Int32LockedByteNinetyFive"));
                            if (criteria.Grade.SetConstraintValues != null)
                            {
                                // The set is copied into a new array before upper-casing, so the
                                // strings held by the criteria are left as they were. ToUpper uses
                                // the current culture and throws NullReferenceException on a null
                                // element.
                                var xsetValues = new string[criteria.Grade.SetConstraintValues.Count];
                                criteria.Grade.SetConstraintValues.CopyTo(xsetValues, 0);
                                for (int i = 0; i < xsetValues.Length; i++)
                                {
                                    xsetValues[i] = xsetValues[i].ToUpper();
                                }
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])xsetValues)));
                            }
                            else
                            {
                                // A null singleton value throws NullReferenceException here, since
                                // ToUpper is called on it directly.
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Grade.SingletonConstraintValue.ToUpper())));
                            }
                        }
                        else
                        {
                            xpredicate = StarfishQueryFactory.CreateBinaryPredicate(
                                StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("Grade"), xtableReference),
                                criteria.Grade.Operator,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Int32LockedByteNinetyFive"));
                            // On the case-sensitive path, values are bound as given; a set goes
                            // through a cast that succeeds only when it is a string array at run
                            // time.
                            if (criteria.Grade.SetConstraintValues != null)
                            {
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Grade.SetConstraintValues)));
                            }
                            else
                            {
                                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Grade.SingletonConstraintValue)));
                            }
                        }
                    }
                }

                return xpredicate;
            }
            /// <summary>
            /// Builds the IsFlowPresentInside condition. Booleans are stored as integers, so the
            /// placeholder is INTEGER and each value passes through
            /// NamedItemSeabedImpl.ConvertToInt32Internal. A set is cast to List&lt;bool&gt; and
            /// converted element by element into one int array.
            /// </summary>
            protected IConditional GetIsFlowPresentInside(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional xpredicate = null;
                var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                if (criteria.IsFlowPresentInside.Operator == PredicateOperator.IS_NULL || criteria.IsFlowPresentInside.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    xpredicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("IsFlowPresentInside"), xtableReference),
                      criteria.IsFlowPresentInside.Operator);
                }
                else
                {
                    if (criteria.IsFlowPresentInside.Operator != PredicateOperator.BETWEEN && criteria.IsFlowPresentInside.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        xpredicate = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("IsFlowPresentInside"), xtableReference),
                            criteria.IsFlowPresentInside.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int32LockedByteNinetyFive"));
                        if (criteria.IsFlowPresentInside.SetConstraintValues != null)
                        {
                            // The int array is sized from the set's Count and filled in order; an
                            // empty set binds an empty array.
                            var xsetValues = new int[criteria.IsFlowPresentInside.SetConstraintValues.Count];
                            var xxsetValues = (List<bool>) criteria.IsFlowPresentInside.SetConstraintValues;
                            for (int i = 0; i < criteria.IsFlowPresentInside.SetConstraintValues.Count; i++)
                            {
                                xsetValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(xxsetValues[i]);
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])xsetValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsFlowPresentInside.SingletonConstraintValue))));
                        }
                    }
                }

                return xpredicate;
            }
            /// <summary>
            /// Looks up the entity and table reference but returns null whatever the criteria, so
            /// no condition and no binding are added for PositionedTubingSections.
            /// </summary>
            protected IConditional GetPositionedTubingSections(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                var model = Model;
                var xsourceEntity = Model.GetEntity(TypeName);
                var xsourceTable = GetSimpleTableReference(TableName, xsourceEntity);

                return null;
            }
            /// <summary>
            /// Builds the SectionType condition the same way as GetAnnulusMaterialType: an NVARCHAR
            /// placeholder, with enum values converted by TubingSectionSeabedImpl.ConvertToString
            /// and a set cast to List&lt;SectionType&gt; and converted in order.
            /// </summary>
            protected IConditional GetSectionType(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional xpredicate = null;
                var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                if (criteria.SectionType.Operator == PredicateOperator.IS_NULL || criteria.SectionType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    xpredicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("SectionType"), xtableReference),
                      criteria.SectionType.Operator);
                }
                else
                {
                    if (criteria.SectionType.Operator != PredicateOperator.BETWEEN && criteria.SectionType.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        xpredicate = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("SectionType"), xtableReference),
                            criteria.SectionType.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Int32LockedByteNinetyFive"));
                        if (criteria.SectionType.SetConstraintValues != null)
                        {
                            var xsetValues = new string[criteria.SectionType.SetConstraintValues.Count];
                            var xxsetValues = (List<SectionType>) criteria.SectionType.SetConstraintValues;
                            for (int i = 0; i < criteria.SectionType.SetConstraintValues.Count; i++)
                            {
                                xsetValues[i] = TubingSectionSeabedImpl.ConvertToString(xxsetValues[i]);
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])xsetValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(TubingSectionSeabedImpl.ConvertToString(criteria.SectionType.SingletonConstraintValue))));
                        }
                    }
                }

                return xpredicate;
            }
            /// <summary>
            /// ThermalConductivity condition, using the same DOUBLE pattern as the other numeric
            /// builders.
            /// </summary>
            protected IConditional GetThermalConductivity(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional xpredicate = null;
                var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                if (criteria.ThermalConductivity.Operator == PredicateOperator.IS_NULL || criteria.ThermalConductivity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    xpredicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ThermalConductivity"), xtableReference),
                      criteria.ThermalConductivity.Operator);
                }
                else
                {
                    if (criteria.ThermalConductivity.Operator != PredicateOperator.BETWEEN && criteria.ThermalConductivity.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        xpredicate = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ThermalConductivity"), xtableReference),
                            criteria.ThermalConductivity.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, null));
                        if (criteria.ThermalConductivity.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.ThermalConductivity.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ThermalConductivity.SingletonConstraintValue)));
                        }
                    }
                }

                return xpredicate;
            }
            /// <summary>
            /// TopMeasuredDepth condition, using the same DOUBLE pattern as the other numeric
            /// builders.
            /// </summary>
            protected IConditional GetTopMeasuredDepth(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional xpredicate = null;
                var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                if (criteria.TopMeasuredDepth.Operator == PredicateOperator.IS_NULL || criteria.TopMeasuredDepth.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    xpredicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("TopMeasuredDepth"), xtableReference),
                      criteria.TopMeasuredDepth.Operator);
                }
                else
                {
                    if (criteria.TopMeasuredDepth.Operator != PredicateOperator.BETWEEN && criteria.TopMeasuredDepth.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        xpredicate = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("TopMeasuredDepth"), xtableReference),
                            criteria.TopMeasuredDepth.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, null));
                        if (criteria.TopMeasuredDepth.SetConstraintValues != null)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.TopMeasuredDepth.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.TopMeasuredDepth.SingletonConstraintValue)));
                        }
                    }
                }

                return xpredicate;
            }
            /// <summary>
            /// Filters on the WellString reference column. It compares that column with the integer
            /// "LockedEightSByteSeventySeven" value read from each referenced well string's root
            /// part, requested with EntityCreateOption.ThrowIfMissing. IS_NULL and IS_NOT_NULL need
            /// no binding. EQUAL_TO and NOT_EQUAL_TO bind one integer. IN and NOT_IN bind an int
            /// array from the set, or one integer when no set is given. Any other operator,
            /// including null, returns null.
            /// </summary>
            protected IConditional GetWellString(TubingSectionAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                var xsourceEntity = Model.GetEntity(TypeName);
                var xsourceTable = GetSimpleTableReference(TableName, xsourceEntity);

                var model = Model;
                // The null tests compare the reference column directly and need no lookup of a
                // well string.
                if (criteria.WellString.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory .CreatePredicate(StarfishQueryFactory .CreateAttributeOperand(xsourceEntity.GetAttribute("WellString"), xsourceTable), PredicateOperator.IS_NULL);
                }
                else
                {
                    if (criteria.WellString.Operator == PredicateOperator.IS_NOT_NULL)
                    {
                        return StarfishQueryFactory .CreatePredicate(StarfishQueryFactory .CreateAttributeOperand(xsourceEntity.GetAttribute("WellString"), xsourceTable), PredicateOperator.IS_NOT_NULL);
                    }
                    else 
                    {
                        if (criteria.WellString.Operator == PredicateOperator.EQUAL_TO)
                        {
                            // The placeholder index is the binding count before the Add on the
                            // next line, which keeps the two aligned.
                            IConditional xpredicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xsourceEntity.GetAttribute("WellString"), xsourceTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Int32LockedByteNinetyFive", 0));
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellStringSeabedImpl>(criteria.WellString.SingletonConstraintValue).GetRootPart(EntityCreateOption.ThrowIfMissing).GetInt("LockedEightSByteSeventySeven"))));
                            return xpredicate;
                        }
                        else
                        {
                            // NOT_EQUAL_TO mirrors EQUAL_TO with the operator reversed; only
                            // SingletonConstraintValue is read, so a set given with this operator
                            // is not used.
                            if (criteria.WellString.Operator == PredicateOperator .NOT_EQUAL_TO)
                            {
                                IConditional xpredicate = StarfishQueryFactory .CreateBinaryPredicate(StarfishQueryFactory .CreateAttributeOperand(xsourceEntity.GetAttribute("WellString"), xsourceTable), PredicateOperator .NOT_EQUAL_TO, StarfishQueryFactory .CreateParameterOperand(parameterBindings.Count, QueryDataTypes .INTEGER, "Int32LockedByteNinetyFive", 0));
                                parameterBindings.Add(StarfishQueryFactory .CreateValueOperand(StarfishQueryFactory .CreateDataValue(ToImpl<WellStringSeabedImpl>(criteria.WellString.SingletonConstraintValue) .GetRootPart(EntityCreateOption .ThrowIfMissing) .GetInt("LockedEightSByteSeventySeven"))));
                                return xpredicate;
                            }
                            else
                            {
                                if (criteria.WellString.Operator == PredicateOperator .IN)
                                {
                                    // For IN, a set of two well strings whose root parts hold 7
                                    // and 9 binds the single value int[] {7, 9} to this
                                    // placeholder.
                                    IConditional xpredicate = StarfishQueryFactory .CreateBinaryPredicate(StarfishQueryFactory .CreateAttributeOperand(xsourceEntity.GetAttribute("WellString"), xsourceTable), PredicateOperator .IN, StarfishQueryFactory .CreateParameterOperand(parameterBindings.Count, QueryDataTypes .INTEGER, "Int32LockedByteNinetyFive", 0));
                                    if (criteria.WellString.SetConstraintValues != null)
                                    {
                                        // The set is read through a cast to IList<WellString>,
                                        // which throws InvalidCastException for other collection
                                        // types; values keep the set's order.
                                        var xsetValues = new int[criteria.WellString.SetConstraintValues.Count];
                                        for (int i = 0; i < criteria.WellString.SetConstraintValues.Count; i++)
                                        {
                                            xsetValues [i] = ToImpl<WellStringSeabedImpl>(((IList<WellString>)criteria.WellString.SetConstraintValues)[i]) .GetRootPart(EntityCreateOption .ThrowIfMissing) .GetInt("LockedEightSByteSeventySeven");
                                        }
                                        parameterBindings.Add(StarfishQueryFactory .CreateValueOperand(StarfishQueryFactory .CreateDataValue((int[])xsetValues)));
                                    }
                                    else
                                    {
                                        // When IN has no set, the singleton well string is bound
                                        // as one integer against the same IN placeholder.
                                        parameterBindings.Add(StarfishQueryFactory .CreateValueOperand(StarfishQueryFactory .CreateDataValue(ToImpl<WellStringSeabedImpl>(criteria.WellString.SingletonConstraintValue) .GetRootPart(EntityCreateOption .ThrowIfMissing) .GetInt("LockedEightSByteSeventySeven"))));
                                    }
                                    return xpredicate;
                                }
                                else
                                {
                                    // NOT_IN builds the same bindings as IN, with the predicate
                                    // negated.
                                    if (criteria.WellString.Operator == PredicateOperator .NOT_IN)
                                    {
                                        IConditional xpredicate = StarfishQueryFactory .CreateBinaryPredicate(StarfishQueryFactory .CreateAttributeOperand(xsourceEntity.GetAttribute("WellString"), xsourceTable), PredicateOperator .NOT_IN, StarfishQueryFactory .CreateParameterOperand(parameterBindings.Count, QueryDataTypes .INTEGER, "Int32LockedByteNinetyFive", 0));
                                        if (criteria.WellString.SetConstraintValues != null)
                                        {
                                            var xsetValues = new int[criteria.WellString.SetConstraintValues.Count];
                                            for (int i = 0; i < criteria.WellString.SetConstraintValues.Count; i++)
                                            {
                                                xsetValues [i] = ToImpl<WellStringSeabedImpl>(((IList<WellString>)criteria.WellString.SetConstraintValues)[i]) .GetRootPart(EntityCreateOption .ThrowIfMissing) .GetInt("LockedEightSByteSeventySeven");
                                            }
                                            parameterBindings.Add(StarfishQueryFactory .CreateValueOperand(StarfishQueryFactory .CreateDataValue((int[])xsetValues)));
                                        }
                                        else
                                        {
                                            parameterBindings.Add(StarfishQueryFactory .CreateValueOperand(StarfishQueryFactory .CreateDataValue(ToImpl<WellStringSeabedImpl>(criteria.WellString.SingletonConstraintValue) .GetRootPart(EntityCreateOption .ThrowIfMissing) .GetInt("LockedEightSByteSeventySeven"))));
                                        }
                                        return xpredicate;
                                    }
                                    else
                                    {
                                        // Operators other than the six handled above yield null;
                                        // MakeQueryFromCriteria treats a null WellString condition
                                        // as failure and returns false.
                                        return null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// The primary key is the single "LockedEightSByteSeventySeven" column of the root
            /// table, the same column that the well-string filter binds against and that
            /// IsCompatibleRootPart matches.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var xsourceEntity = Model.GetEntity(TypeName);
                // The operand is tied to the processor's simple table reference for TableName, the
                // same one the condition builders use.
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(xsourceEntity.GetAttribute("LockedEightSByteSeventySeven"), GetSimpleTableReference(TableName, xsourceEntity)) };
            }
            /// <summary>
            /// Translates typed criteria into conditions, orderings and positional parameter
            /// bindings. Properties are handled in a fixed order, and each builder numbers its
            /// placeholder from the current binding count, so bindings follow the order of these
            /// blocks. A property with an operator adds its condition. Numeric, grade and flow
            /// properties also register their ordering; enum and relation properties throw
            /// NotSupportedException for any ordering other than None. The base processor then adds
            /// its inherited conditions, and the PartitionKey predicate is appended last.
            /// </summary>
            public override bool MakeQueryFromCriteria( AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory xqueryFactory = new StructuredQueryFactory();

                // The direct cast throws InvalidCastException when criteria of another type are
                // passed.
                TubingSectionAccessor.QueryCriteria xcriteriaCast = (TubingSectionAccessor.QueryCriteria) xcriteria;
                bool xpartAndAttributeForPropertyAvailable = true;

                
                // IsFlowPresentInside is processed first, so when it has a binary operator its
                // value takes the first placeholder index this method assigns.
                if (xcriteriaCast.IsFlowPresentInside != null)
                {
                    if (xcriteriaCast.IsFlowPresentInside.Operator != null)
                    {
                        AddIfNonNull(conditions, GetIsFlowPresentInside(xcriteriaCast, parameterBindings));
                    }
                    // Ordering is registered whether or not an operator is set, so a property can
                    // be used for sorting alone; AddOrderingIfNotNone receives Ordering and
                    // OrderRank as given.
                    var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("IsFlowPresentInside"), xtableReference),
                        xcriteriaCast.IsFlowPresentInside.Ordering,
                        xcriteriaCast.IsFlowPresentInside.OrderRank);
                }
                if (xcriteriaCast.TopMeasuredDepth != null)
                {
                    if (xcriteriaCast.TopMeasuredDepth.Operator != null)
                    {
                        AddIfNonNull(conditions, GetTopMeasuredDepth(xcriteriaCast, parameterBindings));
                    }
                    var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("TopMeasuredDepth"), xtableReference),
                        xcriteriaCast.TopMeasuredDepth.Ordering,
                        xcriteriaCast.TopMeasuredDepth.OrderRank);
                }
                // SectionType supports filtering but not ordering. Because its condition is
                // appended first, a rejected ordering leaves that condition and its binding
                // already in the caller's lists when the exception is thrown.
                if (xcriteriaCast.SectionType != null)
                {
                    if (xcriteriaCast.SectionType.Operator != null)
                    {
                        AddIfNonNull(conditions, GetSectionType(xcriteriaCast, parameterBindings));
                    }
                    if (xcriteriaCast.SectionType.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                // Grade registers ordering like the numeric properties, while its condition may
                // use the UPPER form built by GetGrade.
                if (xcriteriaCast.Grade != null)
                {
                    if (xcriteriaCast.Grade.Operator != null)
                    {
                        AddIfNonNull(conditions, GetGrade(xcriteriaCast, parameterBindings));
                    }
                    var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("Grade"), xtableReference),
                        xcriteriaCast.Grade.Ordering,
                        xcriteriaCast.Grade.OrderRank);
                }
                if (xcriteriaCast.Density != null)
                {
                    if (xcriteriaCast.Density.Operator != null)
                    {
                        AddIfNonNull(conditions, GetDensity(xcriteriaCast, parameterBindings));
                    }
                    var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("Density"), xtableReference),
                        xcriteriaCast.Density.Ordering,
                        xcriteriaCast.Density.OrderRank);
                }
                if (xcriteriaCast.BoreholeDiameter != null)
                {
                    if (xcriteriaCast.BoreholeDiameter.Operator != null)
                    {
                        AddIfNonNull(conditions, GetBoreholeDiameter(xcriteriaCast, parameterBindings));
                    }
                    var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("BoreholeDiameter"), xtableReference),
                        xcriteriaCast.BoreholeDiameter.Ordering,
                        xcriteriaCast.BoreholeDiameter.OrderRank);
                }
                if (xcriteriaCast.CementTop != null)
                {
                    if (xcriteriaCast.CementTop.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCementTop(xcriteriaCast, parameterBindings));
                    }
                    var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("CementTop"), xtableReference),
                        xcriteriaCast.CementTop.Ordering,
                        xcriteriaCast.CementTop.OrderRank);
                }
                if (xcriteriaCast.CementDensity != null)
                {
                    if (xcriteriaCast.CementDensity.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCementDensity(xcriteriaCast, parameterBindings));
                    }
                    var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("CementDensity"), xtableReference),
                        xcriteriaCast.CementDensity.Ordering,
                        xcriteriaCast.CementDensity.OrderRank);
                }
                // AnnulusMaterialType follows the same rule as SectionType: filtering is allowed
                // and ordering is rejected.
                if (xcriteriaCast.AnnulusMaterialType != null)
                {
                    if (xcriteriaCast.AnnulusMaterialType.Operator != null)
                    {
                        AddIfNonNull(conditions, GetAnnulusMaterialType(xcriteriaCast, parameterBindings));
                    }
                    if (xcriteriaCast.AnnulusMaterialType.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                if (xcriteriaCast.AnnulusMaterialDensity != null)
                {
                    if (xcriteriaCast.AnnulusMaterialDensity.Operator != null)
                    {
                        AddIfNonNull(conditions, GetAnnulusMaterialDensity(xcriteriaCast, parameterBindings));
                    }
                    var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("AnnulusMaterialDensity"), xtableReference),
                        xcriteriaCast.AnnulusMaterialDensity.Ordering,
                        xcriteriaCast.AnnulusMaterialDensity.OrderRank);
                }
                if (xcriteriaCast.ThermalConductivity != null)
                {
                    if (xcriteriaCast.ThermalConductivity.Operator != null)
                    {
                        AddIfNonNull(conditions, GetThermalConductivity(xcriteriaCast, parameterBindings));
                    }
                    var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("ThermalConductivity"), xtableReference),
                        xcriteriaCast.ThermalConductivity.Ordering,
                        xcriteriaCast.ThermalConductivity.OrderRank);
                }
                if (xcriteriaCast.CementThermalConductivity != null)
                {
                    if (xcriteriaCast.CementThermalConductivity.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCementThermalConductivity(xcriteriaCast, parameterBindings));
                    }
                    var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("CementThermalConductivity"), xtableReference),
                        xcriteriaCast.CementThermalConductivity.Ordering,
                        xcriteriaCast.CementThermalConductivity.OrderRank);
                }
                if (xcriteriaCast.FluidThermalConductivity != null)
                {
                    if (xcriteriaCast.FluidThermalConductivity.Operator != null)
                    {
                        AddIfNonNull(conditions, GetFluidThermalConductivity(xcriteriaCast, parameterBindings));
                    }
                    var xtableReference = GetSimpleTableReference(TableName, Model.GetEntity(TypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(xtableReference.QueryEntity.GetAttribute("FluidThermalConductivity"), xtableReference),
                        xcriteriaCast.FluidThermalConductivity.Ordering,
                        xcriteriaCast.FluidThermalConductivity.OrderRank);
                }
                // Unlike the other properties, GetWellString is called even when Operator is null.
                // A null result makes the method return false at once, before the ordering check,
                // the base processor's conditions and the PartitionKey predicate are added.
                if (xcriteriaCast.WellString != null)
                {
                    IConditional wellStringCondition = GetWellString( xcriteriaCast, parameterBindings);
                    if(wellStringCondition != null)
                    {
                        AddIfNonNull(conditions, wellStringCondition);
                    }
                    else
                    {
                        return false ;
                    }
                    
                    // Well-string ordering is rejected only after the condition has been added.
                    if (xcriteriaCast.WellString.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }
                // PositionedTubingSections contributes no condition, since its builder returns
                // null, but an ordering request on it still throws NotSupportedException.
                if (xcriteriaCast.PositionedTubingSections != null)
                {
                    if (xcriteriaCast.PositionedTubingSections.Operator != null)
                    {
                        AddIfNonNull(conditions, GetPositionedTubingSections(xcriteriaCast, parameterBindings));
                    }
                    if (xcriteriaCast.PositionedTubingSections.Ordering != Ordering.None)
                    {
                        throw new NotSupportedException();
                    }
                }

                // Inherited pipe-base criteria are added after this entity's own, so their
                // placeholder indices start at the current binding count; the base result becomes
                // this method's return value.
                xpartAndAttributeForPropertyAvailable = base.MakeQueryFromCriteria(xcriteria,conditions,parameterBindings);
                
                // Replaces any earlier entry under TableName with a fresh simple table reference
                // built from this entity and TableName.
                TableReferences[TableName] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(TypeName), TableName);
                // add the type name predicate since this is a concrete entity. It can still have any number of concrete subtypes.
                var xsourceEntity = Model.GetEntity(TypeName);
                var xsourceTable = GetSimpleTableReference(TableName, xsourceEntity);
                // PartitionKey is compared with a VARCHAR placeholder indexed by the binding
                // count, and TypeName is added as the next binding, so the pair stays aligned
                // however many values came before. For example, after three bindings the
                // placeholder gets index 3 and TypeName becomes the fourth binding.
                conditions.Add(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(xsourceEntity.GetAttribute("PartitionKey"), xsourceTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.VARCHAR, "ByteFiftyFive", 0)));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(TypeName)));
                // False comes back only from the base processor or from the well-string early exit
                // above.
                return xpartAndAttributeForPropertyAvailable;
            }

            /// <summary>
            /// Static single-entry list of concrete type names: this entity's TypeName and nothing
            /// else.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { TypeName };

            #pragma warning restore 1591
        }
    }
}
