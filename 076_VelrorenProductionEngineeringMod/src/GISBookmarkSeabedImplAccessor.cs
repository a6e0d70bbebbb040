/*
 * Builds and removes GIS bookmark implementation objects in the Seabed store, and turns GIS
 * bookmark query criteria into query conditions over the bookmark's root entity. The accessor
 * creates impls through two MakeNewImpl overloads. It forwards the untyped named-item and
 * model-item interface calls to its typed GetImpl, HasImpl and MakeNewImpl. It maps property names
 * to stored attribute names, and it can veto removal through a listener that asks the facade
 * accessor. The nested QueryProcessor turns each filled criterion (Crs, the four extent bounds,
 * Model) into one predicate in a fixed order, then hands off to the named-item processor. Every
 * placeholder index it creates is taken from the current count of parameterBindings just before
 * the matching value is appended, so the bindings list is shared state whose order must follow the
 * order of the predicates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>GISBookmarkSeabedImplAccessor</b> is the implementation accessor for IImplGISBookmark
    /// mapped to the Seabed data store. 
    /// </summary>
    [Description("<b>GISBookmarkSeabedImplAccessor</b> is the implementation accessor for IImplGISBookmark mapped to the Seabed data store.")]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    public partial class GISBookmarkSeabedImplAccessor : ImplAccessor<IImplGISBookmark>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Static and shared by every accessor instance: one data model type object built once from
        /// the root entity name and returned by DataModelType.
        /// </summary>
        private static StringDataModelType ms_DataModelType 
            = new StringDataModelType(g_RootEntityName);

        /// <summary>
        /// Private, so instances come only from Create; the ImplRemoving subscription is made here,
        /// so every accessor built this way takes part in the removal veto in
        /// AccessorEventListener_ImplRemoving.
        /// </summary>
        private GISBookmarkSeabedImplAccessor(
            OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Set up any Impl events listeners
            ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplGISBookmark>>(AccessorEventListener_ImplRemoving);
        }

        /// <summary>
        /// Gets the data model type.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            // Returns the shared static instance rather than a new one, so every call and every
            // accessor yields the same object.
            get
            {
                return ms_DataModelType;
            }
        }

        /// <summary>
        /// Gives code inside the assembly a way to raise the protected OnImplRemoving for a
        /// bookmark impl and pass back its boolean result unchanged.
        /// </summary>
        internal bool CallOnImplRemoving(IImplGISBookmark impl)
        {
            return OnImplRemoving(impl);
        }

        /// <summary>
        /// Sole factory for the accessor; it passes the data source, host and association service
        /// straight to the private constructor.
        /// </summary>
        internal static GISBookmarkSeabedImplAccessor Create(
            OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new GISBookmarkSeabedImplAccessor(dataSource, host, associationService);
        }

        #region implementation of IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>

        /// <summary>
        /// Explicit interface forwarding: the typed GetImpl result is returned as an
        /// IImplModelItem, which the compiler accepts only because IImplGISBookmark converts to
        /// that interface.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(Infrastructure.Data.DurableId bookmarkId)
        {
            return GetImpl(bookmarkId);
        }

        /// <summary>
        /// Same forwarding as the model-item version, returning the typed bookmark impl as an
        /// IImplNamedItem.
        /// </summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(Infrastructure.Data.DurableId bookmarkId)
        {
            return GetImpl(bookmarkId);
        }

        /// <inheritdoc/>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Each recognised property returns true with a null part name and exactly one
            // attribute name, for example "MaxX" maps to the single attribute "MaxX"; the checks
            // are ordinal string comparisons, so case must match exactly and unknown names fall
            // through to the base mapping.
            if ("Name" == propertyName)
            {
                partName = null;	// attribute name containing qualified name
                attributeNames = new string[1] { "Name" };
                return true;
            }

            if ("MaxX" == propertyName)
            {
                partName = null;	// attribute name containing qualified name
                attributeNames = new string[1] { "MaxX" };
                return true;
            }

            if ("MinX" == propertyName)
            {
                partName = null;	// attribute name containing qualified name
                attributeNames = new string[1] { "MinX" };
                return true;
            }

            if ("MaxY" == propertyName)
            {
                partName = null;	// attribute name containing qualified name
                attributeNames = new string[1] { "MaxY" };
                return true;
            }

            if ("MinY" == propertyName)
            {
                partName = null;	// attribute name containing qualified name
                attributeNames = new string[1] { "MinY" };
                return true;
            }

            if ("Comments" == propertyName)
            {
                partName = null;	// attribute name containing qualified name
                attributeNames = new string[1] { "Comments" };
                return true;
            }

            if ("CrsName" == propertyName)
            {
                partName = null;	// attribute name containing qualified name
                attributeNames = new string[1] { "CrsName" };
                return true;
            }

            if ("Model" == propertyName)
            {
                partName = null;	// attribute name containing qualified name
                attributeNames = new string[1] { "Model" };
                return true;
            }

            // This generated property name maps to the primary key attribute "BookmarkID", the
            // same column that GetPrimaryKeyAttributes exposes.
            if ("M2I_bd3eeb34_7ce4_4f84_9678_fc49ed492e47" == propertyName)
            {
                partName = null;	// attribute name containing qualified name
                attributeNames = new string[1] { "BookmarkID" };
                return true;
            }

            // For these numbered properties the stored attribute name differs from the property
            // name, for example "Property11" becomes "Attribute11", so callers must not assume the
            // two names match.
            if ("Property10" == propertyName)
            {
                partName = null;	// attribute name containing qualified name
                attributeNames = new string[1] { "Attribute10" };
                return true;
            }

            if ("Property11" == propertyName)
            {
                partName = null;	// attribute name containing qualified name
                attributeNames = new string[1] { "Attribute11" };
                return true;
            }

            if ("Property12" == propertyName)
            {
                partName = null;	// attribute name containing qualified name
                attributeNames = new string[1] { "Attribute12" };
                return true;
            }

            if ("Property13" == propertyName)
            {
                partName = null;	// attribute name containing qualified name
                attributeNames = new string[1] { "Property13" };
                return true;
            }

            // Anything not matched above, including null, is resolved by the base accessor, which
            // also decides the out values and the return value in that case.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <inheritdoc/>
        protected override string[] GetPartConditionsAndParameters(
            string partName,
            IModel metaModel,
            IStructuredQueryFactory queryFactory,
            GetSimpleTableReference getSimpleTableReference,
            IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings,
            IList<IConditional> conditions,
            IList<IJoinedTableReference> joins,
            IList<string> otherAttributes)
        {
            // Define the root entity
            IEntityDefinition querySeabedEntity = metaModel.GetEntity(g_RootEntityName);

            // Define the root entity's table
            ISimpleTableReference refSeabedEntity = getSimpleTableReference(ModuleName, querySeabedEntity);

            // No part-level conditions or extra parameters are contributed for any part name; the
            // caller always receives an empty array.
            return new string[0];
        }

        /// <summary>
        /// Explicit interface forwarding to the typed HasImpl for the named-item view; the
        /// model-item version below does the same.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(Infrastructure.Data.DurableId bookmarkId)
        {
            return HasImpl(bookmarkId);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(Infrastructure.Data.DurableId bookmarkId)
        {
            return HasImpl(bookmarkId);
        }
        #endregion

        #region Listener Methods
        /// <summary>
        /// Runs on every ImplRemoving event raised by this accessor and cancels the removal when
        /// the facade accessor refuses deletion of the facade.
        /// </summary>
        void AccessorEventListener_ImplRemoving(object sender, ImplDeletingEventArgs<IImplGISBookmark> eventArgs)
        {
            // Turns the impl being removed into its GISBookmark facade through the host's admin
            // service; a null result leaves the removal uncancelled.
            var facade = Host.Admin.ToFacade<GISBookmark>(eventArgs.Impl);
            // The facade accessor is looked up and cast before the null check on the facade, so
            // the cast must hold whenever this handler runs.
            var accessor = (Accessor<GISBookmark, IImplGISBookmark>)Host.Admin.GetFacadeAccessor(eventArgs.Impl);
            // The removal goes ahead unless a facade exists and OnFacadeDeleting returns false;
            // only then is SetCancelled called.
            if (null != facade && false == accessor.OnFacadeDeleting(facade))
            {
                eventArgs.SetCancelled();
            }
        }

        #endregion

        #region implementation of IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>

        /// <summary>
        /// Explicit interface forwarding to the typed MakeNewImpl(rootPart), so impls made through
        /// the model-item view are also registered and given a facade.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <inheritdoc/>
        protected override IImplGISBookmark MakeNewImpl(object[] initValuePairs)
        {
            // This overload builds an impl from init value pairs and returns it without
            // registering it in ImplCache or making a facade, unlike the root-part overload below.
            return new GISBookmarkSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <inheritdoc/>
        protected override IImplGISBookmark MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The root part read from the data dictionary becomes the backing data of a new Seabed
            // impl that shares this accessor's cache and data source.
            IImplGISBookmark impl = new GISBookmarkSeabedImpl(Cache, this, DataSource, rootPart);
            // Registering before the facade is created means the impl can be found in the cache by
            // the time the facade is made for it.
            ImplCache.Register(impl);
            // Creates the GISBookmark facade for the new impl through the host's admin service;
            // the returned facade is not kept here.
            Host.Admin.ToFacade<GISBookmark>(impl);
            return impl;
        }

        /// <inheritdoc />
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // Each call returns a fresh QueryProcessor bound to the given meta model, so per-query
            // state such as table references is not shared between calls.
            return new QueryProcessor(metaModel);
        }
        #endregion

        #region Query processors

        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Only the root entity is listed as a concrete subtype, so queries from this processor
            /// cover that one entity type.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { g_RootEntityName };

            /// <inheritdoc/>
            public QueryProcessor(IModel metaModel) : base(metaModel) { }

            /// <inheritdoc/>
            protected override string RootEntityTypeName
            {
                get
                {
                    // The root entity name is the same one used by the accessor's data model type
                    // and by every table reference this processor builds.
                    return g_RootEntityName;
                }
            }

            /// <inheritdoc/>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the shared static array itself, so callers that change its contents
                // would change it for every processor.
                return ms_ConcreteSubtypeNames;
            }

            #region Query Condition Helper Methods

            /// <summary>
            /// Creates the predicate for the Crs property.
            /// </summary>
            /// <returns>The query conditional for the Crs property. (May be null.)</returns>
            /// <param name="criteria">The query criteria.</param>
            /// <param name="parameterBindings">The query parameter bindings (input parameter).</param>
            protected IConditional GetCrs(GISBookmarkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null when the operator is BETWEEN or NOT_BETWEEN, which this method does
                // not turn into a predicate.
                IConditional conditional = null;

                // Table reference for the root entity under ModuleName; the predicate's attribute
                // operand is tied to this reference.
                ISimpleTableReference refGISBookmarkEntity = GetSimpleTableReference(ModuleName, Model.GetEntity(g_RootEntityName));

                // IS_NULL and IS_NOT_NULL need no value, so no parameter binding is added and the
                // bindings count stays the same.
                if ((criteria.Crs.Operator == PredicateOperator.IS_NULL) || (criteria.Crs.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    // Unary operator: no constraint value.
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("Name"), refGISBookmarkEntity),
                        criteria.Crs.Operator);
                }
                else if ((criteria.Crs.Operator != PredicateOperator.BETWEEN) && (criteria.Crs.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // When case is ignored, UPPER is applied to the stored column and every
                    // constraint value is upper-cased in code, so both sides of the comparison use
                    // the same case; for example "wgs84" is bound as "WGS84".
                    if (criteria.Crs.IsCaseInsensitive)
                    {
                        // The placeholder index is the bindings count before the value is added,
                        // so if two values are already bound this predicate uses index 2 and the
                        // value appended just after lands at position 2.
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(
                                ScalarFunctionType.UPPER,
                                StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("Name"), refGISBookmarkEntity)),
                            criteria.Crs.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count,
                                QueryDataTypes.NVARCHAR,
                                "CrsName"));
                        // A set of values (for IN-style operators) takes precedence over the
                        // singleton value and is bound as one array parameter.
                        if (criteria.Crs.SetConstraintValues != null)
                        {
                            // The set is copied into a new array so the values can be upper-cased
                            // without changing the criteria's own collection.
                            string[] crsNames = new string[criteria.Crs.SetConstraintValues.Count];
                            criteria.Crs.SetConstraintValues.CopyTo(crsNames, 0);
                            for (int i = 0; i < crsNames.Length; ++i)
                            {
                                crsNames[i] = crsNames[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(crsNames)));
                        }
                        else
                        {
                            // Singleton case: ToUpper is called directly on the value, so it must
                            // be non-null on this path.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Crs.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Case-sensitive path: the stored column is compared as it is, with the
                        // value bound as NVARCHAR under the same placeholder rule as above.
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("Name"), refGISBookmarkEntity),
                            criteria.Crs.Operator,
                            StarfishQueryFactory.CreateParameterOperand(
                                parameterBindings.Count,
                                QueryDataTypes.NVARCHAR,
                                "CrsName"));
                        if (criteria.Crs.SetConstraintValues != null)
                        {
                            // The set is cast straight to string[], so the criteria's collection
                            // must actually be a string array here.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Crs.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Crs.SingletonConstraintValue)));
                        }
                    }
                }
                else
                {
                    // BETWEEN and NOT_BETWEEN arrive here; null is returned and parameterBindings
                    // is left as it was.
                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// Creates the predicate for the Maxx property.
            /// </summary>
            /// <returns>The query conditional for the Maxx property. (May be null.)</returns>
            /// <param name="criteria">The query criteria.</param>
            /// <param name="parameterBindings">The query parameter bindings (input parameter).</param>
            protected IConditional GetMaxx(GISBookmarkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same pattern as GetCrs but with DOUBLE values and no case handling; the result
                // is null for BETWEEN and NOT_BETWEEN.
                IConditional conditional = null;

                ISimpleTableReference refGISBookmarkEntity = GetSimpleTableReference(ModuleName, Model.GetEntity(g_RootEntityName));

                // Unary null tests on MaxX add a predicate but no parameter binding.
                if ((criteria.Maxx.Operator == PredicateOperator.IS_NULL) || (criteria.Maxx.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    // Unary operator: no constraint value.
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("MaxX"), refGISBookmarkEntity),
                        criteria.Maxx.Operator);
                }
                else if ((criteria.Maxx.Operator != PredicateOperator.BETWEEN) && (criteria.Maxx.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Index rule again: the placeholder takes the current bindings count and the
                    // value is appended right after, keeping index and position equal.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("MaxX"), refGISBookmarkEntity),
                        criteria.Maxx.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.DOUBLE,
                            "Maxx"));
                    if (criteria.Maxx.SetConstraintValues != null)
                    {
                        // A set of bounds is cast to double[] and bound as one array value;
                        // otherwise the single double is bound.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Maxx.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Maxx.SingletonConstraintValue)));
                    }
                }
                else
                {
                    // Range operators return null with no binding, so no MaxX condition is added
                    // by MakeQueryFromCriteria.
                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// Creates the predicate for the Maxy property.
            /// </summary>
            /// <returns>The query conditional for the Maxy property. (May be null.)</returns>
            /// <param name="criteria">The query criteria.</param>
            /// <param name="parameterBindings">The query parameter bindings (input parameter).</param>
            protected IConditional GetMaxy(GISBookmarkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Mirrors GetMaxx for the MaxY attribute: null-test predicates bind nothing,
                // comparison predicates bind one DOUBLE value, and range operators give null.
                IConditional conditional = null;

                ISimpleTableReference refGISBookmarkEntity = GetSimpleTableReference(ModuleName, Model.GetEntity(g_RootEntityName));

                // IS_NULL and IS_NOT_NULL on MaxY produce a predicate without any parameter.
                if ((criteria.Maxy.Operator == PredicateOperator.IS_NULL) || (criteria.Maxy.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    // Unary operator: no constraint value.
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("MaxY"), refGISBookmarkEntity),
                        criteria.Maxy.Operator);
                }
                else if ((criteria.Maxy.Operator != PredicateOperator.BETWEEN) && (criteria.Maxy.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The placeholder index equals the bindings count at this moment, which is the
                    // position the value added below will take.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("MaxY"), refGISBookmarkEntity),
                        criteria.Maxy.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.DOUBLE,
                            "Maxy"));
                    // A set of values is cast to double[] and bound as a single array parameter;
                    // with no set the singleton value is bound.
                    if (criteria.Maxy.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Maxy.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Maxy.SingletonConstraintValue)));
                    }
                }
                else
                {
                    // BETWEEN and NOT_BETWEEN on MaxY yield null with no binding added.
                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// Creates the predicate for the Minx property.
            /// </summary>
            /// <returns>The query conditional for the Minx property. (May be null.)</returns>
            /// <param name="criteria">The query criteria.</param>
            /// <param name="parameterBindings">The query parameter bindings (input parameter).</param>
            protected IConditional GetMinx(GISBookmarkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Mirrors GetMaxx for the MinX attribute, with DOUBLE parameters and null for the
                // two range operators.
                IConditional conditional = null;

                ISimpleTableReference refGISBookmarkEntity = GetSimpleTableReference(ModuleName, Model.GetEntity(g_RootEntityName));

                // Null tests on MinX need no bound value.
                if ((criteria.Minx.Operator == PredicateOperator.IS_NULL) || (criteria.Minx.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    // Unary operator: no constraint value.
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("MinX"), refGISBookmarkEntity),
                        criteria.Minx.Operator);
                }
                else if ((criteria.Minx.Operator != PredicateOperator.BETWEEN) && (criteria.Minx.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Binary predicate on MinX whose placeholder index is the pre-append bindings
                    // count.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("MinX"), refGISBookmarkEntity),
                        criteria.Minx.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.DOUBLE,
                            "Minx"));
                    // The set of values, when present, must be a double[] for the cast to hold.
                    if (criteria.Minx.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Minx.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Minx.SingletonConstraintValue)));
                    }
                }
                else
                {
                    // Range operators on MinX return null and leave the bindings untouched.
                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// Creates the predicate for the Miny property.
            /// </summary>
            /// <returns>The query conditional for the Miny property. (May be null.)</returns>
            /// <param name="criteria">The query criteria.</param>
            /// <param name="parameterBindings">The query parameter bindings (input parameter).</param>
            protected IConditional GetMiny(GISBookmarkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Mirrors GetMaxx for the MinY attribute, with DOUBLE parameters and null for the
                // two range operators.
                IConditional conditional = null;

                ISimpleTableReference refGISBookmarkEntity = GetSimpleTableReference(ModuleName, Model.GetEntity(g_RootEntityName));

                // Null tests on MinY add no binding.
                if ((criteria.Miny.Operator == PredicateOperator.IS_NULL) || (criteria.Miny.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    // Unary operator: no constraint value.
                    conditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("MinY"), refGISBookmarkEntity),
                        criteria.Miny.Operator);
                }
                else if ((criteria.Miny.Operator != PredicateOperator.BETWEEN) && (criteria.Miny.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // Binary predicate on MinY; the bindings count just before the append becomes
                    // the placeholder index.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("MinY"), refGISBookmarkEntity),
                        criteria.Miny.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.DOUBLE,
                            "Miny"));
                    // A set of values is bound as one double[] array, otherwise the singleton
                    // value is bound.
                    if (criteria.Miny.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Miny.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Miny.SingletonConstraintValue)));
                    }
                }
                else
                {
                    // BETWEEN and NOT_BETWEEN on MinY give null with nothing bound.
                    return conditional;
                }

                return conditional;
            }

            /// <summary>
            /// Creates the predicate for the Model property.
            /// </summary>
            /// <returns>The query conditional for the Model property. (May be null.)</returns>
            /// <param name="criteria">The query criteria.</param>
            /// <param name="parameterBindings">The query parameter bindings (input parameter).</param>
            protected IConditional GetModel(GISBookmarkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Define the GISBookmark entity
                IEntityDefinition GISBookmarkEntity = Model.GetEntity(g_RootEntityName);
                // Define the GISBookmark entity's table
                ISimpleTableReference refGISBookmarkEntity = GetSimpleTableReference(ModuleName, GISBookmarkEntity);
                IModel model = Model;

                // Model criteria filter on the stored link attribute rather than on a model
                // object; the null tests check that attribute directly and bind nothing.
                if (criteria.Model.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(GISBookmarkEntity.GetAttribute("M2I_9805f481_58f8_4123_93ad_e277458a3e6a"), refGISBookmarkEntity),
                        PredicateOperator.IS_NULL
                    );
                }
                else if (criteria.Model.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(GISBookmarkEntity.GetAttribute("M2I_9805f481_58f8_4123_93ad_e277458a3e6a"), refGISBookmarkEntity),
                        PredicateOperator.IS_NOT_NULL
                    );
                }
                else if (criteria.Model.Operator == PredicateOperator.EQUAL_TO)
                {
                    // Equality is on an INTEGER parameter: the model object in the criteria is
                    // turned into its integer key before binding.
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(GISBookmarkEntity.GetAttribute("M2I_9805f481_58f8_4123_93ad_e277458a3e6a"), refGISBookmarkEntity),
                        PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.INTEGER,
                            "Model", 0)
                    );
                    // The criteria value is resolved to its ModelSeabedImpl, and its root part is
                    // read without creating one (CreateNone) to get the integer "ModelID" that is
                    // bound; a value that cannot be resolved this way cannot be turned into a
                    // condition.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateNone).GetInt("ModelID"))));
                    return conditional;
                }
                else if (criteria.Model.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(GISBookmarkEntity.GetAttribute("M2I_9805f481_58f8_4123_93ad_e277458a3e6a"), refGISBookmarkEntity),
                        PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.INTEGER,
                            "Model", 0)
                    );
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                        StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateNone).GetInt("ModelID"))));
                    return conditional;
                }
                else if (criteria.Model.Operator == PredicateOperator.IN)
                {
                    // IN binds either an int array of model keys or, with no set given, a single
                    // key, both through the same placeholder index.
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(GISBookmarkEntity.GetAttribute("M2I_9805f481_58f8_4123_93ad_e277458a3e6a"), refGISBookmarkEntity),
                        PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.INTEGER,
                            "Model", 0)
                    );
                    // For a set, every model in SetConstraintValues is resolved in order, so the
                    // array holds the keys in the same order as the criteria's values.
                    if (criteria.Model.SetConstraintValues != null)
                    {
                        // The key array has one entry per model in the set; an empty set gives an
                        // empty array.
                        int[] ModelIDs = new int[criteria.Model.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Model.SetConstraintValues.Count; ++i)
                        {
                            // Each model is mapped to its ModelID by the same resolve-and-read
                            // path as the singleton case.
                            ModelIDs[i] = ((AbstractDOGObject)ToImpl<ModelSeabedImpl>(criteria.Model.SetConstraintValues[i])).GetRootPart(EntityCreateOption.CreateNone).GetInt("ModelID");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])ModelIDs)));
                    }
                    else
                    {
                        // Without a set, IN falls back to binding the singleton model's key as a
                        // single integer.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateNone).GetInt("ModelID"))));
                    }
                    return conditional;
                }
                else if (criteria.Model.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN follows the same binding path as IN, with the operator negated.
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(GISBookmarkEntity.GetAttribute("M2I_9805f481_58f8_4123_93ad_e277458a3e6a"), refGISBookmarkEntity),
                        PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.INTEGER,
                            "Model", 0)
                    );
                    if (criteria.Model.SetConstraintValues != null)
                    {
                        int[] ModelIDs = new int[criteria.Model.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Model.SetConstraintValues.Count; ++i)
                        {
                            ModelIDs[i] = ((AbstractDOGObject)ToImpl<ModelSeabedImpl>(criteria.Model.SetConstraintValues[i])).GetRootPart(EntityCreateOption.CreateNone).GetInt("ModelID");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])ModelIDs)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue)).GetRootPart(EntityCreateOption.CreateNone).GetInt("ModelID"))));
                    }
                    return conditional;
                }
                // Any other operator, including BETWEEN, yields null; MakeQueryFromCriteria treats
                // a null here as a failure and returns false.
                return null;
            }

            #endregion

            /// <inheritdoc />
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The key is the single "BookmarkID" attribute of the root entity, read through
                // the same ModuleName table reference as the predicates.
                IEntityDefinition querySeabedEntity = Model.GetEntity(g_RootEntityName);

                return new IOperand[] {
                    StarfishQueryFactory.CreateAttributeOperand(
                        querySeabedEntity.GetAttribute("BookmarkID"),
                        GetSimpleTableReference(ModuleName, querySeabedEntity))
            };
            }

            /// <inheritdoc />
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria,
                IList<IConditional> conditions,
                IList<IValueOperand> parameterBindings)
            {
                // New Starfish SQL query factory
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();


                // The cast fails for criteria that are not GIS bookmark criteria, so this
                // processor only accepts that criteria type.
                GISBookmarkAccessor.QueryCriteria criteria = (GISBookmarkAccessor.QueryCriteria)xcriteria;
                // Holds the base processor's result; the only other outcome is the early false
                // return for an unusable Model criterion.
                bool result = true;

                // Crs
                if (criteria.Crs != null)
                {
                    // A criterion with a null operator adds no condition, yet its ordering request
                    // below is still applied, so a criterion can be used purely for sorting.
                    if (criteria.Crs.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCrs(criteria, parameterBindings));
                    }

                    // Add ordering to ORDER BY clause, if ordering was requested.
                    ISimpleTableReference refGISBookmarkEntity = GetSimpleTableReference(ModuleName, Model.GetEntity(g_RootEntityName));
                    // Each filled criterion can add one ORDER BY term with its own rank; the terms
                    // are added in the fixed order Crs, Maxx, Maxy, Minx, Miny.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("Name"), refGISBookmarkEntity), criteria.Crs.Ordering, criteria.Crs.OrderRank);
                }

                // Maxx
                if (criteria.Maxx != null)
                {
                    // Same filter-then-order step as Crs for MaxX; because predicates are built in
                    // this fixed order, the parameter positions follow the same order.
                    if (criteria.Maxx.Operator != null)
                    {
                        AddIfNonNull(conditions, GetMaxx(criteria, parameterBindings));
                    }

                    // Add ordering to ORDER BY clause, if ordering was requested.
                    ISimpleTableReference refGISBookmarkEntity = GetSimpleTableReference(ModuleName, Model.GetEntity(g_RootEntityName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("MaxX"), refGISBookmarkEntity), criteria.Maxx.Ordering, criteria.Maxx.OrderRank);
                }

                // Maxy
                if (criteria.Maxy != null)
                {
                    // MaxY follows MaxX, so its binding, if any, comes after the MaxX binding.
                    if (criteria.Maxy.Operator != null)
                    {
                        AddIfNonNull(conditions, GetMaxy(criteria, parameterBindings));
                    }

                    // Add ordering to ORDER BY clause, if ordering was requested.
                    ISimpleTableReference refGISBookmarkEntity = GetSimpleTableReference(ModuleName, Model.GetEntity(g_RootEntityName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("MaxY"), refGISBookmarkEntity), criteria.Maxy.Ordering, criteria.Maxy.OrderRank);
                }

                // Minx
                if (criteria.Minx != null)
                {
                    // MinX filter and ordering, applied only when its criterion object is present.
                    if (criteria.Minx.Operator != null)
                    {
                        AddIfNonNull(conditions, GetMinx(criteria, parameterBindings));
                    }

                    // Add ordering to ORDER BY clause, if ordering was requested.
                    ISimpleTableReference refGISBookmarkEntity = GetSimpleTableReference(ModuleName, Model.GetEntity(g_RootEntityName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("MinX"), refGISBookmarkEntity), criteria.Minx.Ordering, criteria.Minx.OrderRank);
                }

                // Miny
                if (criteria.Miny != null)
                {
                    // MinY is the last of the scalar criteria handled before Model.
                    if (criteria.Miny.Operator != null)
                    {
                        AddIfNonNull(conditions, GetMiny(criteria, parameterBindings));
                    }

                    // Add ordering to ORDER BY clause, if ordering was requested.
                    ISimpleTableReference refGISBookmarkEntity = GetSimpleTableReference(ModuleName, Model.GetEntity(g_RootEntityName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(refGISBookmarkEntity.QueryEntity.GetAttribute("MinY"), refGISBookmarkEntity), criteria.Miny.Ordering, criteria.Miny.OrderRank);
                }

                // Model
                if (criteria.Model != null)
                {
                    // Unlike the scalar criteria, a Model criterion always needs a usable
                    // operator; it is built without first checking the operator for null.
                    IConditional innerTableConditional = GetModel(criteria, parameterBindings);
                    if (innerTableConditional != null)
                    {
                        AddIfNonNull(conditions, innerTableConditional);
                    }
                    else
                    {
                        // The query is abandoned before the base processor runs, so conditions and
                        // bindings already added above stay in the lists the caller passed in.
                        return false;
                    }
                    // Ordering by the belongs-to Model link is not supported; any ordering other
                    // than NONE throws after the Model condition has already been added.
                    if (criteria.Model.Ordering != Ordering.NONE)
                    {
                        // Belongs-to not ordered by.
                        throw new NotImplementedException();
                    }
                }

                // The named-item base processor adds its own conditions and bindings after the
                // bookmark ones, so its parameter indices continue from the current count.
                result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // After the base call, the table reference stored under ModuleName is replaced
                // with a fresh simple reference to the root entity, whatever the base left there.
                TableReferences[ModuleName] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(g_RootEntityName), ModuleName);

                IEntityDefinition querySeabedEntity = Model.GetEntity(g_RootEntityName);

                // Define the root entity's table
                ISimpleTableReference refSeabedEntity = GetSimpleTableReference(ModuleName, querySeabedEntity);

                // The result is that of the base processor, since every path that reaches here has
                // had no local failure.
                return result;
            }
        }
        #endregion Query processors

        /// <inheritdoc/>
        public override bool DeleteImpl(IImplGISBookmark impl)
        {
            // Short-circuit order matters: an impl that is not good is never deleted, the Seabed
            // delete runs next and must succeed, and the base deletion runs only after it; the
            // cast requires a GISBookmarkSeabedImpl.
            return impl.IsGood && ((GISBookmarkSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
    }
}
