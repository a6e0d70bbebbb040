/*
 * Maps Expander domain objects onto the "Expander" entity of the Seabed data store and serves them
 * under several wider impl interfaces by forwarding to the typed members. Lookups go through the
 * data source cache using two statically cached select queries, both filtering on TypeName =
 * "Expander". Those queries are rebuilt when a different meta model is supplied. New impls are
 * registered in ImplCache and given a facade. Removal passes through an ImplRemoving handler that
 * lets the Expander facade accessor veto it. The nested QueryProcessor turns ExpanderAccessor
 * criteria into query conditions and always adds the TypeName filter last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
    /// <b>ExpanderSeabedImplAccessor</b> is the implementation accessor for IImplExpander mapped to the Seabed data store.
    /// </summary>
    [Description("<b>ExpanderSeabedImplAccessor</b> is the implementation accessor for IImplExpander mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class ExpanderSeabedImplAccessor : ImplAccessor<IImplExpander>,
		IAbstractEntityImplAccessor<IImplPump>,
		IAbstractEntityImplAccessor<IImplEquipment>,
		IAbstractEntityImplAccessor<IImplNamedItem>,
		IAbstractEntityImplAccessor<IImplModelItem>
  {
        /// <summary>
        /// Meta model that s_findAllQuery and s_concreteTypeQuery were last built against. Both
        /// getters compare the passed model with this one field and overwrite it after rebuilding,
        /// so it is shared by the two caches.
        /// </summary>
        private static IModel s_cachedMetaModel;
        /// <summary>
        /// Built by GetFindAllQuery. It has one VARCHAR parameter at index 0 holding the TypeName
        /// value.
        /// </summary>
        private static ISelectQuery s_findAllQuery;
        /// <summary>
        /// Built by GetConcreteTypeQuery. Parameter 0 is the VARCHAR TypeName and parameter 1 is
        /// the INTEGER ID.
        /// </summary>
        private static ISelectQuery s_concreteTypeQuery;

        /// <summary>
        /// One shared instance for every accessor. It is the data model type key passed to the
        /// cache in FindAllImpl and IsCompatibleRootPart.
        /// </summary>
        private static StringDataModelType s_dataModelTypeStringDataModelType = new StringDataModelType("Expander");
        protected override StringDataModelType DataModelType
        {
            get
            {
                return s_dataModelTypeStringDataModelType;
            }
        }


		/// <summary>
		/// Private, so instances come from Create. Subscribing here means every removal raised
		/// through ImplRemoving first reaches OnImplRemoving, which can cancel it.
		/// </summary>
		private ExpanderSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
			ImplRemoving += OnImplRemoving;
        }



        /// <summary>
        /// Gives internal callers the base class's OnImplRemoving result under another name. It
        /// does not raise or consult the facade handler itself.
        /// </summary>
        internal bool OnImplDeleting(IImplExpander impl) { return base.OnImplRemoving(impl); }

        internal static  ExpanderSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new ExpanderSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Binds the literal "Expander" as parameter 0 (the TypeName = ? filter) of the cached
        /// find-all query. It then lets the cache run it with ZERO_OR_MORE cardinality, so any
        /// number of matching rows is allowed.
        /// </summary>
        protected override IList<IDictionaryObjectEx> FindAllImpl()
        {
            var selectQuery = GetFindAllQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, selectQuery,
                new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("Expander")) }, Cardinality.ZERO_OR_MORE);
        }

        /// <summary>
        /// Explicitly declared implementation of IAbstractEntityImplAccessor<IImplModelItem>.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId aid) { return GetImpl(aid); }
        /// <summary>
        /// Explicitly declared implementation of IAbstractEntityImplAccessor<IImplNamedItem>.
        /// </summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId aid) { return GetImpl(aid); }
        /// <summary>
        /// Explicitly declared implementation of IAbstractEntityImplAccessor<IImplPump>.
        /// </summary>
        IImplPump IAbstractEntityImplAccessor<IImplPump>.GetImpl(DurableId aid) { return GetImpl(aid); }
        /// <summary>
        /// Explicitly declared implementation of IAbstractEntityImplAccessor<IImplEquipment>.
        /// </summary>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId aid) { return GetImpl(aid); }

        /// <summary>
        /// Translates a facade property name into a root-table attribute list. Every match returns
        /// a null part name, meaning the attribute lives on the root entity, plus a single
        /// attribute, and returns true. Most names map to themselves, e.g. "TVD" gives { "TVD" }.
        /// Names not tested here, for instance "TypeName", fall through to the base implementation.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if("Route" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Route" };
                return true;
            }

            if("ManufName" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ManufName" };
                return true;
            }

            if("ManufID" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ManufID" };
                return true;
            }

            if("Model" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Model" };
                return true;
            }

            if("ModelID" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ModelID" };
                return true;
            }

            if("MetaTypeFullName" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MetaTypeFullName" };
                return true;
            }

            if("Name" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Name" };
                return true;
            }

            if("ServiceType" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ServiceType" };
                return true;
            }

            if("AssetName" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "AssetName" };
                return true;
            }

            if("ID" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ID" };
                return true;
            }

            // The one renamed mapping: the property "key_egageo_code" is stored in the attribute
            // "AGAGeoCode".
            if("key_egageo_code" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "AGAGeoCode" };
                return true;
            }

            if("COMPONENT_DENSITY" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "COMPONENT_DENSITY" };
                return true;
            }

            if("WELLBORE_INC_A" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "WELLBORE_INC_A" };
                return true;
            }

            if("TVD" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "TVD" };
                return true;
            }

            if("UsageType" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UsageType" };
                return true;
            }

            if("Latitude" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Latitude" };
                return true;
            }

            if("Longitude" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Longitude" };
                return true;
            }

            if("COMPONENT_CALDR" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "COMPONENT_CALDR" };
                return true;
            }

            // Any name not listed above is resolved by the base accessor, including its out values
            // and return result.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }
        
        /// <summary>
        /// Fetches the root "Expander" entity and requests its "t1" table reference. It then
        /// returns an empty array without adding anything to the binding, condition, join or
        /// attribute lists, whatever part name is passed.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, System.Collections.Generic.IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition root = metaModel.GetEntity("Expander");
            ISimpleTableReference rootTableReference = getSimpleTableReference("t1", root);


			return new string[0];
        }

    
        /// <summary>
        /// The four HasImpl explicit implementations below all forward to the one typed HasImpl, so
        /// the answer does not depend on which interface the caller uses.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId aid) { return HasImpl(aid); }
        bool IAbstractEntityImplAccessor<IImplPump>.HasImpl(DurableId aid) { return HasImpl(aid); }
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId aid) { return HasImpl(aid); }
        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId aid) { return HasImpl(aid); }

        /// <summary>
        /// Converts the impl being removed into its Expander facade and fetches that facade's
        /// accessor. The cast requires the accessor to be an Accessor&lt;Expander,
        /// IImplExpander&gt;; anything else throws InvalidCastException. Removal is cancelled only
        /// when a facade exists and OnFacadeDeleting returns false. A null facade lets the removal
        /// proceed.
        /// </summary>
        private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplExpander> args)
        {
            var domainObject = Host.Admin.ToFacade<Expander>(args.Impl);
            var facadeAccessor = (Accessor<Expander, IImplExpander>)Host.Admin.GetFacadeAccessor(args.Impl);
            if (null != domainObject && !facadeAccessor.OnFacadeDeleting(domainObject))
                args.SetCancelled();
        }

		/// <summary>
		/// These and the IImplEquipment variant below forward to the typed MakeNewImpl, so every
		/// interface gets the same registration and facade creation.
		/// </summary>
		IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart) { return MakeNewImpl(rootPart); }
		IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart) { return MakeNewImpl(rootPart); }
		IImplPump IAbstractEntityImplAccessor<IImplPump>.MakeNewImpl(IDictionaryObjectEx rootPart) { return MakeNewImpl(rootPart); }

        /// <summary>
        /// Wraps the dictionary root part in a new ExpanderSeabedImpl and registers it in ImplCache
        /// before anything else sees it. ToFacade is then called only for its side effect of
        /// creating the facade; its return value is discarded.
        /// </summary>
        protected override IImplExpander MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplExpander newImpl = new ExpanderSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);
            ImplCache.Register(newImpl);
            Host.Admin.ToFacade<Expander>(newImpl);
            return newImpl;
        }

		/// <summary>
		/// Same forwarding as the other MakeNewImpl interface implementations, for IImplEquipment.
		/// </summary>
		IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx rootPart) { return MakeNewImpl(rootPart); }

        /// <summary>
        /// Builds an impl from initial value pairs. Unlike the root-part overload, this path
        /// neither registers in ImplCache nor creates a facade.
        /// </summary>
        protected override IImplExpander MakeNewImpl(object[] initValuePairs)
        {
            return (IImplExpander) new ExpanderSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Each call returns a fresh QueryProcessor bound to the given meta model; no processor is
        /// cached here.
        /// </summary>
        protected override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor MakeQueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel) { return new QueryProcessor(metaModel); }

        /// <summary>
        /// Returns the cached query while the meta model is unchanged. Otherwise it builds a select
        /// of SeabedItemID, ManufName, TypeName, Name and ID from "Expander" aliased t1, filtered
        /// by TypeName equal to parameter 0. The caller must bind exactly one VARCHAR value.
        /// </summary>
        private static ISelectQuery GetFindAllQuery(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (null != s_findAllQuery && metaModel == s_cachedMetaModel)
                return s_findAllQuery;
            IEntityDefinition entityDefinition = metaModel.GetEntity("Expander");
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entityDefinition, "t1");
            IAttributeExpression ae = queryFactory.CreateAttributeExpression(false, false,
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("SeabedItemID"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ManufName"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("TypeName"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("Name"), tableReference),
                queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("ID"), tableReference)
            );
            s_findAllQuery = queryFactory.CreateSelectQuery(ae, tableReference,
                queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("TypeName"), tableReference),
                PredicateOperator.EQUAL_TO,
                queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, null, 0)), null);
            // Recorded only after the query is built, so a failure while building leaves the
            // previous model and query in place.
            s_cachedMetaModel = metaModel;
            return s_findAllQuery;
        }

        /// <summary>
        /// Selects only ID where TypeName equals parameter 0 AND ID equals parameter 1.
        /// IsCompatibleRootPart binds "Expander" and the candidate's integer ID in that order.
        /// </summary>
        private static ISelectQuery GetConcreteTypeQuery(IModel metaModel, IStructuredQueryFactory queryFactory)
        {
            if (null != s_concreteTypeQuery && metaModel == s_cachedMetaModel)
                return s_concreteTypeQuery;
            IEntityDefinition tentityDefinition = metaModel.GetEntity("Expander");
            ISimpleTableReference ttableReference = queryFactory.CreateSimpleTableReference(tentityDefinition, "t1");
            IAttributeExpression tae = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(tentityDefinition.GetAttribute("ID"), ttableReference));
            s_concreteTypeQuery = queryFactory.CreateSelectQuery(tae, ttableReference,
               queryFactory.CreateBinaryConditional(
               queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(tentityDefinition.GetAttribute("TypeName"), ttableReference),
               PredicateOperator.EQUAL_TO,
               queryFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, null, 0)), LogicalOperator.AND,
               queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(tentityDefinition.GetAttribute("ID"), ttableReference),
               PredicateOperator.EQUAL_TO,
               queryFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, null, 0))), null);
            s_cachedMetaModel = metaModel;
            return s_concreteTypeQuery;
        }

        #region class QueryProcessor
        /// <summary>
        /// Extends the Pump query processor with the Expander-only Route criterion. It reports
        /// "Expander" as both the root entity and the sole concrete subtype.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : PumpSeabedImplAccessor.QueryProcessor
        {
            // static members
            private static string[] ms_ConcreteSubtypeNames = new string[]{"Expander"};

            // constructor
            public QueryProcessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel) : base(metaModel) { }

            protected override string RootEntityTypeName { get { return "Expander"; } }

            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the Route condition in one of three ways. IS_NULL and IS_NOT_NULL give a
            /// unary predicate with no binding. BETWEEN and NOT_BETWEEN give null. Any other
            /// operator gives a binary predicate whose parameter index is the current binding
            /// count, followed by exactly one added binding. For example, with 2 bindings already
            /// present the predicate uses parameter 2 and the new value lands at index 2.
            /// </summary>
            protected IConditional GetRoute(ExpanderAccessor.QueryCriteria criteria,
                System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                var tableReference = GetSimpleTableReference("t1", Model.GetEntity("Expander"));
                if (PredicateOperator.IS_NULL == criteria.Route.Operator || PredicateOperator.IS_NOT_NULL == criteria.Route.Operator)
                {
                    predicate =
                        StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Route"), tableReference), criteria.Route.Operator);
                    return predicate;
                }

                if (PredicateOperator.BETWEEN != criteria.Route.Operator && PredicateOperator.NOT_BETWEEN != criteria.Route.Operator)
                {
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Route"), tableReference),
                        criteria.Route.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, null));
                    if (null != criteria.Route.SetConstraintValues)
                    {
                        // Note we can just cast to an array if we use IReadOnlyList,
                        // We don't presently so create a new array.
                        var setValues = new string[criteria.Route.SetConstraintValues.Count];
                        // The set values must be a List<PumpRoute> at runtime for this cast to
                        // succeed. Each route is converted with
                        // ExpanderSeabedImpl.ConvertToString, and the whole string array is bound
                        // as one parameter.
                        var values = (List<PumpRoute>)criteria.Route.SetConstraintValues;
                        for (int i = 0; i < criteria.Route.SetConstraintValues.Count; i++)
                            setValues[i] = ExpanderSeabedImpl.ConvertToString(values[i]);
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setValues)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ExpanderSeabedImpl.ConvertToString(criteria.Route.SingletonConstraintValue))));
                    return predicate;
                }
                // Reached only for BETWEEN and NOT_BETWEEN. The null result makes AddIfNonNull in
                // MakeQueryFromCriteria add no Route condition.
                return predicate;
            }

            /// <summary>
            /// The primary key is the single ID attribute of the "Expander" entity on alias t1.
            /// </summary>
            public override Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] GetPrimaryKeyAttributes()
            {
                var rootEntity = Model.GetEntity("Expander");
                return new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[]
                {
                    StarfishQueryFactory.CreateAttributeOperand(rootEntity.GetAttribute("ID"), GetSimpleTableReference("t1", rootEntity))
                };
            }

            /// <summary>
            /// Order matters because parameter indexes come from parameterBindings.Count. Route's
            /// condition and binding go first, then the base processor's, then the TypeName filter.
            /// The result is whatever the base processor returned.
            /// </summary>
            public override bool MakeQueryFromCriteria(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryCriteria xcriteria, IList<IConditional> conditions,
                System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                var criteria = (ExpanderAccessor.QueryCriteria)xcriteria;
                bool lret = true;
        
                // Route is considered only when both the criterion and its operator are set;
                // otherwise no Route condition or binding is added.
                if (null != criteria.Route)
                {
                    if (null != criteria.Route.Operator)
                        AddIfNonNull(conditions, GetRoute(criteria, parameterBindings));
                }
        
                lret = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // Replaces whatever the base processing left under the "t1" key with a fresh table
                // reference to the "Expander" entity.
                TableReferences["t1"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("Expander"), "t1");
                IEntityDefinition entityDefinition = Model.GetEntity("Expander");
                var tableReference = GetSimpleTableReference("t1", entityDefinition);
                // The TypeName predicate takes the index before its value is added. For example,
                // with one Route binding present it uses parameter 1, and the "Expander" value
                // added next becomes binding 1.
                conditions.Add(StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("TypeName"), tableReference),
                    PredicateOperator.EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.VARCHAR, null, 0)));
                              
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("Expander")));
        
                return lret;
            }
        }
        #endregion class QueryProcessor

        /// <summary>
        /// Short-circuits in order. A non-good impl returns false at once, and a failing
        /// ExpanderSeabedImpl.Delete skips the base deletion. The cast throws if the impl is not an
        /// ExpanderSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplExpander impl) { return impl.IsGood && ((ExpanderSeabedImpl)impl).Delete() && base.DeleteImpl(impl); }
        
        /// <summary>
        /// Passes the base check first. It then runs the concrete-type query with "Expander" and
        /// the object's integer "ID", allowing zero or one match. The result is true only when the
        /// returned list contains this same object.
        /// </summary>
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
            if (!base.IsCompatibleRootPart(obj)) return false;
            var tQueryGetConcreteType = GetConcreteTypeQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            return OdtDataSource.Cache.FindObject(DataModelType, OdtDataSource, tQueryGetConcreteType,
                               new IValueOperand[] {                   
                               StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("Expander")),
                               StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(obj.GetInt("ID"), QueryDataTypes.INTEGER, null)), }  ,Cardinality.ZERO_OR_ONE).Contains(obj);
        }
    }
}
