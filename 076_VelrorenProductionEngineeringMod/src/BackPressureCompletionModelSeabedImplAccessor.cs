/*
 * Maps the back-pressure completion model entity onto the Seabed data store: it creates, looks up,
 * deletes and queries its implementation objects and translates facade property names into stored
 * attribute names. Create builds an accessor whose constructor subscribes to its own removal
 * event, so a removal raised through ImplRemoving first asks the facade accessor whether the
 * facade may go and cancels the removal if it refuses. The explicit interface members let one
 * accessor serve callers typed against the more general completion model and model item
 * interfaces, each forwarding to the typed method. The nested query processor turns ConstantC and
 * SlopeN criteria into predicates, parameter bindings and sort orderings, then passes the criteria
 * to its base class.
 */
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>BackPressureCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplBackPressureCompletionModel mapped to the Seabed data store.
    /// </summary>
    [Description("<b>BackPressureCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplBackPressureCompletionModel mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class BackPressureCompletionModelSeabedImplAccessor
        : ImplAccessor<IImplBackPressureCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Constructors...

        /// <summary>
        /// Private so that instances come only from Create; the handler is attached here, before
        /// any removal can be raised, and stays attached for the accessor's lifetime.
        /// </summary>
        private BackPressureCompletionModelSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            ImplRemoving += ImplRemoving_;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Short-circuits in order: an impl that is not IsGood is left alone and false is returned;
        /// the Seabed-level Delete runs next, and base.DeleteImpl runs only if that returns true.
        /// The cast requires the impl to be a BackPressureCompletionModelSeabedImpl, otherwise an
        /// InvalidCastException is thrown.
        /// </summary>
        public override bool DeleteImpl(IImplBackPressureCompletionModel impl)
        {
            return impl.IsGood && ((BackPressureCompletionModelSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        #endregion

        #region Internal and Private Methods

        /// <summary>
        /// Returns the static kDataModelType, so every accessor of this kind reports the same data
        /// model type.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return kDataModelType; }
        }

        /// <summary>
        /// Exposes the protected base OnImplRemoving to other code in the assembly and passes its
        /// result through unchanged.
        /// </summary>
        internal bool OnImplRemoving_(IImplBackPressureCompletionModel impl)
        {
            return base.OnImplRemoving(impl);
        }

        internal static BackPressureCompletionModelSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new BackPressureCompletionModelSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Forwards to the typed GetImpl; the result is returned through the more general model
        /// item interface.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }

        /// <summary>
        /// Same forwarding as above, for callers typed against the completion model interface.
        /// </summary>
        IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }

        /// <summary>
        /// Translates a facade property name into the stored attribute(s); partName is null for
        /// every name handled here. Comparisons are ordinal and case-sensitive, so "name" is not
        /// matched and goes to the base. For example "Name" and "ObjectName" both map to
        /// ObjectName, "Modified" to LastModifiedDateTime, and "BackPressureCompletionModel" to
        /// ParentModelId.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(String propertyName, out String partName, out IList<String> attributeNames)
        {
            if ("ConstantC".Equals(propertyName)) {
                partName = null;
                attributeNames = new String[] { "ConstantC" };
                return true;
            } else if ("SlopeN".Equals(propertyName)) {
                partName = null;
                attributeNames = new String[] { "SlopeN" };
                return true;
            } else if ("DurableId".Equals(propertyName)) {
                partName = null;
                attributeNames = new String[] { "DurableId" };
                return true;
            } else if ("BackPressureCompletionModel".Equals(propertyName)) {
                partName = null;
                attributeNames = new String[] { "ParentModelId" };
                return true;
            } else if ("Name".Equals(propertyName)) {
                partName = null;
                attributeNames = new String[] { "ObjectName" };
                return true;
            } else if ("ObjectName".Equals(propertyName)) {
                partName = null;
                attributeNames = new String[] { "ObjectName" };
                return true;
            } else if ("Modified".Equals(propertyName)) {
                partName = null;
                attributeNames = new String[] { "LastModifiedDateTime" };
                return true;
            } else if ("LastModifiedDateTime".Equals(propertyName)) {
                partName = null;
                attributeNames = new String[] { "LastModifiedDateTime" };
                return true;
            } else {
                // Any other name, including properties declared on more general entity types, is
                // resolved by the base class.
                return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
            }
        }

        /// <summary>
        /// Adds nothing to the conditions, joins, parameter bindings or other-attribute lists
        /// itself and returns an empty array, whatever partName is.
        /// </summary>
        protected override String[] GetPartConditionsAndParameters(String partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<String, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<String> otherAttributes)
        {
            IEntityDefinition parentDef = metaModel.GetEntity("BackPressureCompletionModel");
            ISimpleTableReference parentTable = getSimpleTableReference("Primary", parentDef);

            return new String[0];
        }

        /// <summary>
        /// Both HasImpl forwarders answer with the typed HasImpl, so the result is the same
        /// whichever interface the caller uses.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplCompletionModel>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }

        // Event handlers

        private void ImplRemoving_(object sender, ImplDeletingEventArgs<IImplBackPressureCompletionModel> e)
        {
            // The facade may be null; in that case no veto is possible and the removal goes ahead.
            BackPressureCompletionModel facade = Host.Admin.ToFacade<BackPressureCompletionModel>(e.Impl);
            var facadeAccessor = (Accessor<BackPressureCompletionModel, IImplBackPressureCompletionModel>)Host.Admin.GetFacadeAccessor(e.Impl);

            // The removal is cancelled only when a facade exists and its accessor's
            // OnFacadeDeleting returns false.
            if (facade != null && !facadeAccessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
            }
        }

        #endregion

        #region Constant Definitions

        /// <summary>
        /// One instance shared by all accessors; its name matches the entity name the query code
        /// looks up in the meta model.
        /// </summary>
        private static StringDataModelType kDataModelType = new StringDataModelType("BackPressureCompletionModel");

        #endregion

        #region MakeNewImpl Overrides

        /// <summary>
        /// Both interface overloads route to the protected rootPart overload, so impls made through
        /// them are also registered in ImplCache and given a facade.
        /// </summary>
        IImplCompletionModel IAbstractEntityImplAccessor<IImplCompletionModel>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Builds an impl from initial value pairs; unlike the rootPart overload, this method
        /// itself neither registers the impl in ImplCache nor creates a facade.
        /// </summary>
        protected override IImplBackPressureCompletionModel MakeNewImpl(object[] initValuePairs)
        {
            return new BackPressureCompletionModelSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// rootPart must be a DataObject or the cast throws. The impl is registered in ImplCache
        /// before ToFacade is called; the facade returned is discarded, as the call is made for its
        /// effect.
        /// </summary>
        protected override IImplBackPressureCompletionModel MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplBackPressureCompletionModel impl = new BackPressureCompletionModelSeabedImpl(Cache, this, DataSource, (DataObject) rootPart);
            ImplCache.Register(impl);

            Host.Admin.ToFacade<BackPressureCompletionModel>(impl);

            return impl;
        }

        #endregion

        #region QueryProcessor Class

        /// <summary>
        /// Each call returns a new processor bound to the given meta model.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Extends the completion model query processor with the two attributes of this entity,
        /// while the base handles the inherited criteria.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor
            : CompletionModelSeabedImplAccessor.QueryProcessor
        {
            #region Constructors...

            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            #endregion

            #region Protected Members

            protected override String RootEntityTypeName
            {
                get { return "BackPressureCompletionModel"; }
            }

            /// <summary>
            /// IS_NULL and IS_NOT_NULL give a unary predicate and no binding. Other operators give
            /// a binary predicate whose parameter index is parameterBindings.Count, and exactly one
            /// binding is then added, so the index matches its position: with two bindings already
            /// present the placeholder gets index 2 and the value lands at index 2. Set values,
            /// cast to Double[], are used when present, otherwise the single value.
            /// </summary>
            protected IConditional GetConstantC(BackPressureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional rc = null;
                ISimpleTableReference refTable = GetSimpleTableReference("Primary", Model.GetEntity("BackPressureCompletionModel"));
                if (criteria.ConstantC.Operator == PredicateOperator.IS_NULL || criteria.ConstantC.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    rc = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(refTable.QueryEntity.GetAttribute("ConstantC"), refTable), criteria.ConstantC.Operator);
                    return rc;
                }
                else if (criteria.ConstantC.Operator != PredicateOperator.BETWEEN && criteria.ConstantC.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    rc = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(refTable.QueryEntity.GetAttribute("ConstantC"), refTable), criteria.ConstantC.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "?"));
                    if (criteria.ConstantC.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.ConstantC.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.ConstantC.SingletonConstraintValue)));
                    }
                    return rc;
                }
                else
                {
                    // For BETWEEN and NOT_BETWEEN no predicate is built and null is returned,
                    // which AddIfNonNull in MakeQueryFromCriteria skips.
                    return rc;
                }
            }

            /// <summary>
            /// Same three-way handling as GetConstantC, applied to the SlopeN attribute and
            /// criterion.
            /// </summary>
            protected IConditional GetSlopeN(BackPressureCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional rc = null;
                ISimpleTableReference refTable = GetSimpleTableReference("Primary", Model.GetEntity("BackPressureCompletionModel"));
                if (criteria.SlopeN.Operator == PredicateOperator.IS_NULL || criteria.SlopeN.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    rc = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(refTable.QueryEntity.GetAttribute("SlopeN"), refTable), criteria.SlopeN.Operator);
                    return rc;
                }
                else if (criteria.SlopeN.Operator != PredicateOperator.BETWEEN && criteria.SlopeN.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    rc = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(refTable.QueryEntity.GetAttribute("SlopeN"), refTable), criteria.SlopeN.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "?"));
                    if (criteria.SlopeN.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[])criteria.SlopeN.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SlopeN.SingletonConstraintValue)));
                    }
                    return rc;
                }
                else
                {
                    return rc;
                }
            }

            /// <summary>
            /// The key is the single DurableId attribute on the Primary table reference.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition refDef = Model.GetEntity("BackPressureCompletionModel");
                return new IOperand[] {
                    StarfishQueryFactory.CreateAttributeOperand(refDef.GetAttribute("DurableId"), GetSimpleTableReference("Primary", refDef)),
                };
            }

            /// <summary>
            /// Processes ConstantC before SlopeN and both before the base, so bindings are appended
            /// in that order and each placeholder index matches its binding. A criterion that is
            /// present adds a condition only when its operator is set, but its ordering is offered
            /// either way. The return value is the base class's result.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();

                // Only this entity's QueryCriteria type is accepted; any other criteria object
                // makes the cast throw.
                BackPressureCompletionModelAccessor.QueryCriteria criteria = (BackPressureCompletionModelAccessor.QueryCriteria) xcriteria;
                bool hadConstraints = true;
                if (criteria.ConstantC != null)
                {
                    if (criteria.ConstantC.Operator != null)
                    {
                        AddIfNonNull(conditions, GetConstantC(criteria, parameterBindings));
                    }
                    // Sort ordering for attribute ConstantC.
                    ISimpleTableReference refTable = GetSimpleTableReference("Primary", Model.GetEntity("BackPressureCompletionModel"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(refTable.QueryEntity.GetAttribute("ConstantC"), refTable), criteria.ConstantC.Ordering, criteria.ConstantC.OrderRank);
                }
                if (criteria.SlopeN != null)
                {
                    if (criteria.SlopeN.Operator != null)
                    {
                        AddIfNonNull(conditions, GetSlopeN(criteria, parameterBindings));
                    }
                    // Sort ordering for attribute SlopeN.
                    ISimpleTableReference refTable = GetSimpleTableReference("Primary", Model.GetEntity("BackPressureCompletionModel"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(refTable.QueryEntity.GetAttribute("SlopeN"), refTable), criteria.SlopeN.Ordering, criteria.SlopeN.OrderRank);
                }
                hadConstraints = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // After the base has run, the Primary entry is replaced with a fresh table
                // reference for this entity, overwriting whatever the base or earlier steps stored
                // there.
                TableReferences["Primary"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("BackPressureCompletionModel"), "Primary");
                IEntityDefinition baseDef = Model.GetEntity("BackPressureCompletionModel");
                ISimpleTableReference baseEntity = GetSimpleTableReference("Primary", baseDef);
                return hadConstraints;
            }

            /// <summary>
            /// This entity lists only itself as a concrete subtype; the same array instance is
            /// returned on every call.
            /// </summary>
            private static String[] ms_ConcreteSubtypeNames = new String[] { "BackPressureCompletionModel" };

            protected override String[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            #endregion
        }

        #endregion
    }
}
