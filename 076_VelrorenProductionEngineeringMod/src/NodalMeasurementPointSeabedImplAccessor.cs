/*
 * Maps NodalMeasurementPoint records in the Seabed store to IImplNodalMeasurementPoint objects by
 * building select queries that keep only rows whose JetFieldId discriminator equals
 * "NodalMeasurementPoint" and running them through the data source cache. The accessor creates
 * impls from raw value pairs or dictionary objects, checks whether a dictionary object belongs to
 * this type, and deletes impls. Before an impl is removed, the ImplRemoving handler lets the
 * matching facade accessor veto the removal. The three more general accessor interfaces are served
 * by forwarding to the typed members. The nested QueryProcessor adds the same discriminator
 * condition, with its parameter binding, to every criteria query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Description("<b>NodalMeasurementPointSeabedImplAccessor</b> is the implementation accessor for " +
                 "IImplNodalMeasurementPoint mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class NodalMeasurementPointSeabedImplAccessor : ImplAccessor<IImplNodalMeasurementPoint>,
        IAbstractEntityImplAccessor<IImplMeasurementPoint>, IAbstractEntityImplAccessor<IImplNamedItem>,
        IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Constructors

        // Constructors

        private NodalMeasurementPointSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribing here means every removal raised through ImplRemoving on this instance
            // passes through the facade veto in OnImplRemoving, from the moment the accessor
            // exists.
            ImplRemoving += OnImplRemoving;
        }

        #endregion

        #region Basic Properties

        // Basic Properties

        /// <summary>
        /// Overridden to expose the IDataModelType of the target data source.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            // The value is one static instance shared by all accessors of this class, and it is
            // passed as the data model type to both Cache.FindObject calls below.
            get { return sdClassDataModelType; }
        }

        #endregion

        #region Methods

        // Methods

        internal bool PerformRemoving(IImplNodalMeasurementPoint impl)
        {
            // Forwards to the one-argument OnImplRemoving with the impl and returns its bool
            // unchanged, so internal callers can run the removal check without raising the event.
            return OnImplRemoving(impl);
        }

        /// <summary>
        /// Because the constructor is private, this factory is the only way code outside the class
        /// obtains an instance, and each call builds a new accessor.
        /// </summary>
        internal static NodalMeasurementPointSeabedImplAccessor Create(
            OdtDataSource dataSource,
            IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new NodalMeasurementPointSeabedImplAccessor(dataSource, host, associationService);
        }

        protected override IList<IDictionaryObjectEx> FindAllImpl()
        {
            // Gets the cached find-all query whose single parameter, index 0, is the JetFieldId
            // discriminator.
            ISelectQuery query = GetFindAllQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            // Binds parameter 0 to "NodalMeasurementPoint", so only rows of this subtype come
            // back; ZERO_OR_MORE allows an empty list when no such rows exist.
            return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, query,
                new []
                {
                    StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(@"NodalMeasurementPoint"))
                },
                Cardinality.ZERO_OR_MORE);
        }

        #endregion

        #region IAbstractEntityImplAccessor Support Methods

        /// <summary>
        /// Part of the IAbstractEntityImplAccessor pattern it is called by the IAbstractEntityImplAccessor's that
        /// it is downcast to.
        /// </summary><param name="id"></param>
        /// <returns></returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            // Compiles because IImplNodalMeasurementPoint converts to IImplModelItem; the same
            // forwarding pattern serves the named-item and measurement-point views below.
            return GetImpl(id);
        }

        /// <summary>
        /// Part of the IAbstractEntityImplAccessor pattern it is called by the IAbstractEntityImplAccessor's that
        /// it is downcast to.
        /// </summary><param name="durableId"></param>
        /// <returns></returns>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }

        /// <summary>
        /// Part of the IAbstractEntityImplAccessor pattern it is called by the IAbstractEntityImplAccessor's that
        /// it is downcast to.
        /// </summary><param name="durableId"></param>
        /// <returns></returns>
        IImplMeasurementPoint IAbstractEntityImplAccessor<IImplMeasurementPoint>.GetImpl(DurableId durableId)
        {
            return GetImpl(durableId);
        }

        /// <summary>
        /// Maps a facade property name to the stored attribute names, always with a null part name,
        /// meaning the attribute lives on the root part.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName,
            out IList<string> attributeNames)
        {
            // The comparisons are ordinal and case-sensitive, so "centerofmass" matches nothing
            // here and falls through to the base mapping.
            if (@"CenterOfMass" == propertyName)
            {
                partName = null;
                attributeNames = new[] {@"CenterOfMass"};
                return true;
            }

            if (@"HbsType" == propertyName)
            {
                partName = null;
                attributeNames = new[] {@"HbsType"};
                return true;
            }

            if (@"ComponentName" == propertyName)
            {
                partName = null;
                attributeNames = new[] {@"ComponentName"};
                return true;
            }

            if (@"GeopressurePointId" == propertyName)
            {
                partName = null;
                attributeNames = new[] {@"GeopressurePointId"};
                return true;
            }

            // The only renaming case: the property "DetailType_AsInt" reads the attribute
            // "DetailType". Every other listed property maps to an attribute of the same name.
            if (@"DetailType_AsInt" == propertyName)
            {
                partName = null;
                attributeNames = new[] {@"DetailType"};
                return true;
            }

            if (@"FunctionalType" == propertyName)
            {
                partName = null;
                attributeNames = new[] {@"FunctionalType"};
                return true;
            }

            if (@"CustomName" == propertyName)
            {
                partName = null;
                attributeNames = new[] {@"CustomName"};
                return true;
            }

            if (@"RadialDistance" == propertyName)
            {
                partName = null;
                attributeNames = new[] {@"RadialDistance"};
                return true;
            }

            if (@"Description" == propertyName)
            {
                partName = null;
                attributeNames = new[] {@"Description"};
                return true;
            }

            if (@"DisplayName" == propertyName)
            {
                partName = null;
                attributeNames = new[] {@"DisplayName"};
                return true;
            }

            if (@"DispName" == propertyName)
            {
                partName = null;
                attributeNames = new[] {@"DispName"};
                return true;
            }

            // Any name not listed above, such as an inherited property, is resolved by the base
            // class, which also sets both out values.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel,
            IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference,
            IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings,
            IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            // Resolves the NodalMeasurementPoint entity and its DOG_NODE table reference through
            // the supplied delegate.
            IEntityDefinition entity = metaModel.GetEntity(@"NodalMeasurementPoint");
            ISimpleTableReference rootTable = getSimpleTableReference(@"DOG_NODE",entity);
            // Adds nothing to the conditions, joins, parameterBindings or otherAttributes lists
            // and returns an empty array, so this type contributes no extra part conditions.
            return new string[0];
        }

        /// <summary>
        /// Part of the IAbstractEntityImplAccessor pattern it is called by the IAbstractEntityImplAccessor's that
        /// it is downcast to.
        /// </summary><param name="durableId"></param>
        /// <returns></returns>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }

        /// <summary>
        /// Part of the IAbstractEntityImplAccessor pattern it is called by the IAbstractEntityImplAccessor's that
        /// it is downcast to.
        /// </summary><param name="durableId"></param>
        /// <returns></returns>
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }

        /// <summary>
        /// Part of the IAbstractEntityImplAccessor pattern it is called by the IAbstractEntityImplAccessor's that
        /// it is downcast to.
        /// </summary><param name="durableId"></param>
        /// <returns></returns>
        bool IAbstractEntityImplAccessor<IImplMeasurementPoint>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }

        #endregion

        #region Event Handlers

        ///<summary>
        /// Run the OnImplRemoving on the corresponding facade, and set the Cancelled flag
        /// if that indicates that the deletion should not proceed.
        ///</summary>
        ///<param name="TSENDER">The TSENDER</param>
        ///<param name="args">The args</param>
        void OnImplRemoving(object TSENDER, ImplDeletingEventArgs<IImplNodalMeasurementPoint> args)
        {
            // Gets the facade for the impl being removed; it may be null, in which case the
            // removal goes ahead without a veto.
            NodalMeasurementPoint geopFacade = this.Host.Admin.ToFacade<NodalMeasurementPoint>(args.Impl);//the eventargs target impl instance
            var accessor = (Accessor<NodalMeasurementPoint, IImplNodalMeasurementPoint>)(object)Host.Admin.GetFacadeAccessor(args.Impl);
            if (geopFacade != null)
            {
                // The facade accessor decides: a false result cancels the removal through the
                // event args, and a true result leaves the args untouched.
                if (!accessor.OnFacadeDeleting((NodalMeasurementPoint)geopFacade))
                {
                    args.SetCancelled();
                }
            }
        }

        #endregion

        /// <summary>
        /// Overridden to return a more specific implementation.
        /// </summary>
        /// <param name="initValuePairs">initial data for this impl in the form 
        /// initAttrName1, initAttrValue1, ... initAttrNameN, initAttrValueN, etc</param>
        /// <returns></returns>
        protected override IImplNodalMeasurementPoint MakeNewImpl(object[] initValuePairs)
        {
            // Unlike the dictionary overload below, this path neither registers the new impl in
            // ImplCache nor creates its facade.
            return new NodalMeasurementPointSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Part of the IAbstractEntityImplAccessor pattern it is called by the IAbstractEntityImplAccessor's that
        /// it is downcast to.
        /// </summary><param name="attrNameToAttrValPairsForRootPart"></param>
        /// <returns></returns>
        IImplMeasurementPoint IAbstractEntityImplAccessor<IImplMeasurementPoint>.MakeNewImpl(
            IDictionaryObjectEx attrNameToAttrValPairsForRootPart)
        {
            // Each interface-specific MakeNewImpl forwards to the protected dictionary overload,
            // so impls built through any of the three views are registered and given a facade in
            // the same way.
            return MakeNewImpl(attrNameToAttrValPairsForRootPart);
        }

        /// <summary>
        /// Part of the IAbstractEntityImplAccessor pattern it is called by the IAbstractEntityImplAccessor's that
        /// it is downcast to.
        /// </summary><param name="attrNameToAttrValPairsForRootPart"></param>
        /// <returns></returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx attrNameToAttrValPairsForRootPart)
        {
            return MakeNewImpl(attrNameToAttrValPairsForRootPart);
        }

        /// <summary>
        /// Part of the IAbstractEntityImplAccessor pattern it is called by the IAbstractEntityImplAccessor's that
        /// it is downcast to.
        /// </summary>
        /// <param name="attrNameToAttrValPairsForRootPart"></param>
        /// <returns></returns>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx attrNameToAttrValPairsForRootPart)
        {
            return MakeNewImpl(attrNameToAttrValPairsForRootPart);
        }

        /// <summary>
        /// <para>Part of the ImplAccessor pattern for the FromDictObj methods. Overridden
        /// to return a more-specific implementation.</para>
        /// </summary>
        /// <param name="rootPart"></param>
        /// <returns></returns>
        protected override IImplNodalMeasurementPoint MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The cast to DataObject throws InvalidCastException if the root part is some other
            // IDictionaryObjectEx implementation.
            IImplNodalMeasurementPoint impl =
                new NodalMeasurementPointSeabedImpl(Cache, this, DataSource, (DataObject) rootPart);

            // Registration comes before the facade call, so the impl is already in ImplCache when
            // ToFacade sees it.
            ImplCache.Register(impl);

            // Called for its effect only; the returned facade is discarded and the caller receives
            // the impl.
            Host.Admin.ToFacade<NodalMeasurementPoint>(impl);

            return impl;
        }

        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // Supplies the nested QueryProcessor, which adds the NodalMeasurementPoint
            // discriminator to criteria queries.
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Builds the find-all query once and returns the cached copy while the metamodel passed in
        /// is the same one recorded in s_queryMetaModel, a field both query builders share.
        /// </summary>
        private static ISelectQuery GetFindAllQuery(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (s_findAllQuery != null && metaModel == s_queryMetaModel)
            {
                return s_findAllQuery;
            }

            IEntityDefinition entity = metaModel.GetEntity(@"NodalMeasurementPoint");
            // "RootPartTable" is the alias for the entity's table, and every selected attribute
            // and predicate below refers to this alias.
            ISimpleTableReference rootTable = queryFactory.CreateSimpleTableReference(entity, @"RootPartTable");
            // Selects four attributes, the last being GeopressurePointId, which the QueryProcessor
            // also treats as the primary key.
            IAttributeExpression selectedAttributes = queryFactory.CreateAttributeExpression(false, false,
                new IOperand[]
                {
                    queryFactory.CreateAttributeOperand(entity.GetAttribute(@"SelectedAttribute1"), rootTable),
                    queryFactory.CreateAttributeOperand(entity.GetAttribute(@"SelectedAttribute2"), rootTable),
                    queryFactory.CreateAttributeOperand(entity.GetAttribute(@"SelectedAttribute3"), rootTable),
                    queryFactory.CreateAttributeOperand(entity.GetAttribute(@"GeopressurePointId"), rootTable)
                });

            // The WHERE clause is JetFieldId = parameter 0 (VARCHAR), which callers must bind to
            // "NodalMeasurementPoint"; the null order specification leaves the row order
            // unspecified.
            s_findAllQuery = queryFactory.CreateSelectQuery(selectedAttributes, rootTable,
                queryFactory.CreateBinaryPredicate(
                    queryFactory.CreateAttributeOperand(entity.GetAttribute(@"JetFieldId"), rootTable),
                    PredicateOperator.EQUAL_TO,
                    queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "NodalMeasurementPoint", 0)),
                (IOrderSpecification[]) null);
            // Records which metamodel the cached query was built against; a later call with a
            // different metamodel rebuilds the query.
            s_queryMetaModel = metaModel;
            return s_findAllQuery;
        }

        /// <summary>
        /// Builds and caches a query that selects GeopressurePointId for rows matching both the
        /// discriminator and a given point id, using the same metamodel check as GetFindAllQuery.
        /// </summary>
        private static ISelectQuery GetCompatibleRootPartQuery(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (s_compatibleRootPartQuery != null && metaModel == s_queryMetaModel)
            {
                return s_compatibleRootPartQuery;
            }

            IEntityDefinition entity = metaModel.GetEntity(@"NodalMeasurementPoint");
            ISimpleTableReference rootTable = queryFactory.CreateSimpleTableReference(entity, @"RootPartTable");
            IAttributeExpression selectedAttributes = queryFactory.CreateAttributeExpression(false, false,
                new IOperand[]
                {
                    queryFactory.CreateAttributeOperand(entity.GetAttribute(@"GeopressurePointId"), rootTable)
                });

            // Two parameters, whose indices must match the binding order in IsCompatibleRootPart:
            // 0 is the VARCHAR discriminator and 1 is the INTEGER "PointIdParameter".
            s_compatibleRootPartQuery = queryFactory.CreateSelectQuery(selectedAttributes, rootTable,
                queryFactory.CreateBinaryConditional(
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(entity.GetAttribute(@"JetFieldId"), rootTable),
                        PredicateOperator.EQUAL_TO,
                        queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "NodalMeasurementPoint", 0)),
                    LogicalOperator.AND,
                    queryFactory.CreateBinaryPredicate(
                        queryFactory.CreateAttributeOperand(entity.GetAttribute(@"GeopressurePointId"), rootTable),
                        PredicateOperator.EQUAL_TO,
                        queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "PointIdParameter", 0))),
                (IOrderSpecification[]) null);
            s_queryMetaModel = metaModel;
            return s_compatibleRootPartQuery;
        }

        public override bool DeleteImpl(IImplNodalMeasurementPoint impl)
        {
            // Short-circuits from left to right: an impl that is not IsGood returns false
            // untouched, and base.DeleteImpl runs only after the Seabed impl's own Delete
            // succeeds. The cast throws if the impl is not a NodalMeasurementPointSeabedImpl.
            return impl.IsGood && ((NodalMeasurementPointSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            // The base check runs first, so the store query below runs only for objects the base
            // already accepts.
            if (base.IsCompatibleRootPart(obj))
            {
                ISelectQuery query = GetCompatibleRootPartQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // For example, an object with GeopressurePointId 42 binds "NodalMeasurementPoint"
                // to parameter 0 and 42 to parameter 1. The result is true only if the returned
                // list contains this same object, so a row under the same id but a different
                // JetFieldId gives false.
                return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, query,
                    new []
                    {
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(@"NodalMeasurementPoint")),
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((object)obj.GetInt(@"GeopressurePointId"),
                                QueryDataTypes.INTEGER, "PointIdParameter"))
                    },
                    Cardinality.ZERO_OR_ONE).Contains(obj);
            }

            return false;
        }

        /// <summary>
        /// Shared by all instances and returned by DataModelType.
        /// </summary>
        private static readonly StringDataModelType sdClassDataModelType = new StringDataModelType(
            @"NodalMeasurementPoint");

        /// <summary>
        /// Metamodel both cached queries were last built against; a change of metamodel causes a
        /// rebuild.
        /// </summary>
        private static IModel s_queryMetaModel;

        /// <summary>
        /// Lazily built by GetFindAllQuery; static, so all accessor instances share it.
        /// </summary>
        private static ISelectQuery s_findAllQuery;

        /// <summary>
        /// Lazily built by GetCompatibleRootPartQuery and shared across instances like
        /// s_findAllQuery.
        /// </summary>
        private static ISelectQuery s_compatibleRootPartQuery;

        /// <summary>
        /// Modified to include dictionary part finders.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : MeasurementPointSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            /// <summary>
            /// Names the root entity the inherited query processing works from.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return @"NodalMeasurementPoint"; }
            }

            protected override string[] GetConcreteSubtypeNames()
            {
                // The list holds only NodalMeasurementPoint, so queries cover no further concrete
                // subtypes.
                return ms_ConcreteSubtypeNames;
            }

            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The single primary key operand is GeopressurePointId on the DOG_NODE table
                // reference, matching the id used by the compatibility query.
                IEntityDefinition entity = Model.GetEntity(@"NodalMeasurementPoint");

                return new IOperand[] {
                                          StarfishQueryFactory.CreateAttributeOperand(
                                              entity.GetAttribute(@"GeopressurePointId"),
                                              GetSimpleTableReference(@"DOG_NODE",entity))
                                      };
            }

            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions,
                                                       IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // The cast throws InvalidCastException if criteria of any other type are passed
                // in.
                NodalMeasurementPointAccessor.QueryCriteria criteria = (NodalMeasurementPointAccessor.QueryCriteria)xcriteria;

                bool complicatedCriteria = true;
                // The base processor adds its conditions and bindings first, so
                // parameterBindings.Count below already counts them; its return value is the one
                // this method returns.
                complicatedCriteria = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // Criteria join criteria to the primary key of each subtype table and adds conditions to match impl instances with subtype table rows.
                TableReferences[@"DOG_NODE"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(@"NodalMeasurementPoint"), @"DOG_NODE");
                IEntityDefinition entity = Model.GetEntity(@"NodalMeasurementPoint");
                ISimpleTableReference rootTable = GetSimpleTableReference(@"DOG_NODE",entity);
                // The parameter index is taken as parameterBindings.Count before the value is
                // added. For example, if the base added two bindings, this predicate uses index 2
                // and the value added next lands at position 2, so these two steps must stay in
                // this order.
                conditions.Add(StarfishQueryFactory.CreateBinaryPredicate(
                                   StarfishQueryFactory.CreateAttributeOperand(
                                       entity.GetAttribute(@"JetFieldId"),
                                       rootTable),
                                   PredicateOperator.EQUAL_TO,
                                   StarfishQueryFactory.CreateParameterOperand(
                                       parameterBindings.Count,
                                       QueryDataTypes.VARCHAR,
                                       "NodalMeasurementPoint",
                                       0)));

                // Only the discriminator parameter is bound here. The subclasses must provide
                // the parameters required for the join criterion, if there are any. Normal
                // join criteria on attributes require joins that are supplied by the subclasses.
                parameterBindings.Add(
                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                                                @"NodalMeasurementPoint")));

                // Returns whatever the base reported; the discriminator condition added here does
                // not change that result.
                return complicatedCriteria;
            }

            /// <summary>
            /// Static and created once; every QueryProcessor returns this same array from
            /// GetConcreteSubtypeNames.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames =
                new string[] {
                                 @"NodalMeasurementPoint",
                             };
        }
    }
}
