/*
 * Creates, looks up, deletes and queries folder view implementation objects whose data lives in
 * the table reached under the alias "structured_view". The accessor's constructor hooks a removal
 * handler that first materialises the facade and then lets the facade accessor veto the removal.
 * Property names are mapped one to one onto attributes of the main part, and new implementations
 * are made either from init value pairs (unregistered) or from an existing root part (registered
 * and given a facade at once). The nested QueryProcessor turns FolderViewAccessor.QueryCriteria
 * into conditions, orderings and parameter bindings in a fixed criterion order, then hands the
 * same lists to the base processor. Each parameter operand takes its index from the current size
 * of parameterBindings just before the matching value is added, so conditions and bindings must be
 * built strictly in step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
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
    /// <b>FolderViewSeabedImplAccessor</b> is the implementation accessor for IImplFolderView mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class FolderViewSeabedImplAccessor : ImplAccessor<IImplFolderView>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Private so that instances come only from Create; the base class receives the data
        /// source, host and association service unchanged.
        /// </summary>
        private FolderViewSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribed once per instance, so every removal raised through ImplRemoving on this
            // accessor passes the association check below and can be cancelled there.
            ImplRemoving += CheckAssociationConstraintsBeforeDeletingLinkedFacadeIfAny;
        }

        /// <summary>
        /// Accessor to data model type.
        /// </summary>
        protected override StringDataModelType DataModelType => ms_StringDataModelType;

        /// <summary>
        /// One static instance shared by all accessors of this type, so DataModelType returns the
        /// same object on every call.
        /// </summary>
        private static readonly StringDataModelType ms_StringDataModelType = new StringDataModelType("FolderView");

        /// <summary>
        /// Gives code in the same assembly access to the protected base OnImplRemoving and passes
        /// its boolean result through unchanged.
        /// </summary>
        internal bool SeabedOnImplRemoving(IImplFolderView impl)
        {
            return OnImplRemoving(impl);
        }

        /// <summary>
        /// The only way to construct this accessor from outside, since the constructor is private;
        /// each call returns a fresh instance with its own removal handler.
        /// </summary>
        internal static FolderViewSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new FolderViewSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <inheritdoc />
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(global::Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId durableId)
        {
            // Forwards to the typed lookup; the IImplFolderView result is returned through the
            // IImplModelItem interface without any further conversion.
            return GetImpl(durableId);
        }

        /// <summary>
        /// Gets the entity part and attribute of the entity representing the given feature.
        /// </summary>
        /// <param name="propertyName">name of the property to inquire part/attribute for</param>
        /// <param name="partName">name of part containing the attribute</param>
        /// <param name="attributeNames">names of the attributes representing a feature</param>
        /// <returns>true for success</returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Every recognised property maps to exactly one attribute of the same name on the main
            // part, shown by a null partName; for example "FolderView.X" yields partName null and
            // attributeNames { "FolderView.X" }, and the method returns true.
            if (propertyName == "expanded")
            {
                partName = null;
                attributeNames = new[] { "expanded" };
                return true;
            }
            if (propertyName == "Name")
            {
                partName = null;
                attributeNames = new[] { "Name" };
                return true;
            }
            if (propertyName == "X")
            {
                partName = null;
                attributeNames = new[] { "X" };
                return true;
            }
            if (propertyName == "Y")
            {
                partName = null;
                attributeNames = new[] { "Y" };
                return true;
            }
            if (propertyName == "segment")
            {
                partName = null;
                attributeNames = new[] { "segment" };
                return true;
            }
            if (propertyName == "is_expanded")
            {
                partName = null;
                attributeNames = new[] { "is_expanded" };
                return true;
            }
            if (propertyName == "network")
            {
                partName = null;
                attributeNames = new[] { "network" };
                return true;
            }
            if (propertyName == "parent")
            {
                partName = null;
                attributeNames = new[] { "parent" };
                return true;
            }
            if (propertyName == "FolderView.Name")
            {
                partName = null;
                attributeNames = new[] { "FolderView.Name" };
                return true;
            }
            if (propertyName == "FolderView.X")
            {
                partName = null;
                attributeNames = new[] { "FolderView.X" };
                return true;
            }
            if (propertyName == "FolderView.Y")
            {
                partName = null;
                attributeNames = new[] { "FolderView.Y" };
                return true;
            }
            if (propertyName == "") { }
            if (propertyName == null) { }

            // Every name not matched above, including the empty string and null, is resolved by
            // the base class, which also decides the return value.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Maps the associations for a given entity part to its conditions and join tables.
        /// </summary>
        /// <param name="partName">name of the entity part</param>
        /// <param name="metaModel">meta data model</param>
        /// <param name="queryFactory">factory</param>
        /// <param name="getSimpleTableReference">accessor to the table references</param>
        /// <param name="tableReferences">table references</param>
        /// <param name="parameterBindings">parameters to query</param>
        /// <param name="conditions">conditions</param>
        /// <param name="joins">joins</param>
        /// <param name="otherAttributes">other attributes (element1_ref, element2_ref, index, parentIndex...)</param>
        /// <returns>an array of additional attributes to property names</returns>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            // The entity is looked up by name in the meta model and a table reference is fetched
            // for it under the alias "structured_view", the same alias the query processor uses
            // throughout.
            var tableStructuredView = metaModel.GetEntity("FolderView");
            var structuredView = getSimpleTableReference("structured_view", tableStructuredView);

            if (string.IsNullOrEmpty(partName))
            {
                // main part
            }
            // No conditions, joins, bindings or other attributes are added for any part name, and
            // an empty array is returned in all cases.
            return new string[0];
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(global::Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId impl)
        {
            // Forwards the durable id check to the base HasImpl so interface callers and typed
            // callers get the same answer.
            return HasImpl(impl);
        }

        /// <summary>
        /// Removal handler: it obtains the facade (creating it if needed) and its accessor, and
        /// cancels the removal when OnFacadeDeleting returns false; when ToFacade returns null the
        /// removal is left to go ahead.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Facade",
            Justification = "Fixed the analysis warning CA1806. The method has a side effect: an " +
                            "instance of the entity is created if it does not exist.")]
        private void CheckAssociationConstraintsBeforeDeletingLinkedFacadeIfAny(object sender, ImplDeletingEventArgs<IImplFolderView> e)
        {
            var facade = Host.Admin.ToFacade<FolderView>(e.Impl); // it is executed to create the facade if it does not exist yet, in order to take part in the validation process.
            // The accessor is cast to the concrete Accessor type because OnFacadeDeleting is
            // called on it; a host returning another accessor type would make this cast throw.
            var accessor = (Accessor<FolderView, IImplFolderView>)Host.Admin.GetFacadeAccessor(e.Impl);
            if (facade != null && !accessor.OnFacadeDeleting(facade))
            {
                // Cancelling through the event arguments is what stops the removal; returning from
                // the handler alone would not.
                e.SetCancelled();
            }            
        }

        /// <summary>
        /// Creates a new implementation instance that is not stored in the persistency mapping
        /// yet. If you want to store the instance you have to call 'Register' explicitly.
        /// </summary>
        /// <remarks>
        /// This method is using the admin interface 'IDomainObjectAdmin' to create the
        /// implementation. Creating instances directly using the operator 'new' is forbidden
        /// (and in place only because of backward compatibility reasons).
        /// </remarks>
        /// <returns>new implementation instance</returns>
        protected override IImplFolderView MakeNewImpl(object[] initValuePairs)
        {
            // The new implementation shares this accessor's cache and data source; unlike the root
            // part overload below, nothing is registered here.
            return new FolderViewSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Creates a new instance of the implementation cached by this manager. The new implementation
        /// object is neither registered within the implementation cache not known to the facade/impl
        /// mapping.
        /// After a successful save operation using the method save of the AbstractDataSource
        /// - including the AbstractAttributedDataSources - this new implementation is implicitly
        /// registered within the AbstractDomainObjectAdmin and can be used to create the associated
        /// facade instance.
        /// The internal dictionary object instance is adopted by the implementation object instance.
        /// The root part of the data object instance is never an attributed object, therefore the
        /// attributed namespaces are not tidied up.
        /// </summary>
        /// <param name="rootPart">root part of the data object to use to create the implementation</param>
        /// <returns>The new created implementation object instance.</returns>
        protected override IImplFolderView MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Wraps the given root part as the implementation's data; the cast to
            // IDictionaryObject is needed because this constructor takes the narrower interface.
            IImplFolderView aResult = new FolderViewSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart);
            // Registered in the implementation cache before the facade is requested on the next
            // line, so the impl is already cached when the facade is made.
            ImplCache.Register(aResult);
            Host.Admin.ToFacade<FolderView>(aResult); // We instantiate the facade, because we want it to be retrievable after this call.
            return aResult;
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // Forwards to the protected overload so callers through the interface get the same
            // cache registration and facade creation.
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Creates a query processor suited to work with this accessor.
        /// </summary>
        /// <param name="metaModel">Model of data to query</param>
        /// <returns>a query processor</returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // Each call builds a new processor bound to the given meta model; no processor is
            // cached by the accessor.
            return new QueryProcessor(metaModel);
        }

        /// <summary>
        /// Deletes an entity from the database.
        /// </summary>
        /// <param name="impl">the entity to be persisted</param>
        /// <returns>true for success</returns>
        public override bool DeleteImpl(IImplFolderView impl)
        {
            // Short-circuit order matters: an impl that is not IsGood returns false with nothing
            // deleted, and when the impl's own Delete fails the base DeleteImpl is never reached;
            // only when both succeed does the base result decide.
            return impl.IsGood && ((FolderViewSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        /// <summary>
        /// <see cref="StandardQueryProcessor"/> for the FolderViewSeabedImpl. IMPORTANT: DOESN'T COMMIT TRANSACTION, THAT'S LEFT TO THE ACCESSOR.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="metaModel">data model</param>
            public QueryProcessor(IModel metaModel)
                : base(metaModel) { }
            /// <summary>
            /// Shared by every processor instance and returned as the same array on every call; it
            /// names "FolderView" as the single concrete subtype queried.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = { "FolderView" };
            /// <summary>
            /// Tells the interface that query for this entity.
            /// </summary>
            protected override string RootEntityTypeName => "FolderView";

            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the shared static array itself rather than a copy.
                return ms_ConcreteSubtypeNames;
            }
            /// <summary>
            /// Generates a query term based on the given criteria.s
            /// </summary>
            /// <param name="criteria">criteria</param>
            /// <param name="parameterBindings"></param>
            /// <returns>a query term or null</returns>
            protected IConditional GetIsExpanded(FolderViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // IS_NULL and IS_NOT_NULL build a unary predicate with no binding; any other
                // operator except BETWEEN and NOT_BETWEEN builds a binary predicate on the
                // "expanded" column with one bound value.
                var conditions = default(IConditional);
                var tableStructuredView = Model.GetEntity("FolderView");
                var structuredView = GetSimpleTableReference("structured_view", tableStructuredView);
                
                // Null checks need no parameter, so nothing is appended to parameterBindings on
                // this path and later parameter indices stay unchanged.
                if ((criteria.IsExpanded.Operator == PredicateOperator.IS_NULL || criteria.IsExpanded.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredView.QueryEntity.GetAttribute("expanded"), structuredView), criteria.IsExpanded.Operator);
                    return conditions;
                }
                if (criteria.IsExpanded.Operator != PredicateOperator.BETWEEN && criteria.IsExpanded.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand's index is parameterBindings.Count taken before the
                    // Add below; with two bindings already present, the operand gets index 2 and
                    // the value added next lands at position 2, which keeps operand and value
                    // paired.
                    conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredView.QueryEntity.GetAttribute("expanded"), structuredView), criteria.IsExpanded.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "INTEGER"));
                    if (criteria.IsExpanded.SetConstraintValues != null)
                    {
                        // A set of booleans (as used with IN) is converted element by element to
                        // integers, since the column is bound as INTEGER, and bound as one array
                        // value.
                        var values = new int[criteria.IsExpanded.SetConstraintValues.Count];
                        var array = (List<bool>)criteria.IsExpanded.SetConstraintValues;
                        for (var index = 0; index < criteria.IsExpanded.SetConstraintValues.Count; ++index)
                            values[index] = FolderViewSeabedImpl.ConvertToInt32Internal(array[index]);
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                        return conditions;
                    }
                    // A single constraint value is converted the same way and bound as one scalar.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(FolderViewSeabedImpl.ConvertToInt32Internal(criteria.IsExpanded.SingletonConstraintValue))));
                    return conditions;
                }
                return conditions;
            }
            /// <summary>
            /// Generates a query term based on the given criteria.s
            /// </summary>
            /// <param name="criteria">criteria</param>
            /// <param name="parameterBindings"></param>
            /// <returns>a query term or null</returns>
            protected IConditional GetItems(FolderViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The "structured_view" table reference is fetched here as in the other term
                // builders; no condition is built and null is returned, so MakeQueryFromCriteria
                // adds nothing for this criterion.
                var tableStructuredView = Model.GetEntity("FolderView");
                var structuredView = GetSimpleTableReference("structured_view", tableStructuredView);
                var model = Model;
                
                return null;
            }
            /// <summary>
            /// Generates a query term based on the given criteria.s
            /// </summary>
            /// <param name="criteria">criteria</param>
            /// <param name="parameterBindings"></param>
            /// <returns>a query term or null</returns>
            protected IConditional GetName(FolderViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Name terms work like the boolean one, but are bound as NVARCHAR and can be made
                // case-insensitive.
                var conditions = default(IConditional);
                var tableStructuredView = Model.GetEntity("FolderView");
                var structuredView = GetSimpleTableReference("structured_view", tableStructuredView);
                
                if ((criteria.Name.Operator == PredicateOperator.IS_NULL || criteria.Name.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredView.QueryEntity.GetAttribute("Name"), structuredView), criteria.Name.Operator);
                    return conditions;
                }
                if (criteria.Name.Operator != PredicateOperator.BETWEEN && criteria.Name.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // For a case-insensitive match both sides are upper-cased: the column is
                    // wrapped in the UPPER scalar function and each value is upper-cased with
                    // ToUpper, so "abc" compares as "ABC" on both sides.
                    if (criteria.Name.IsCaseInsensitive)
                    {
                        conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(structuredView.QueryEntity.GetAttribute("Name"), structuredView)), criteria.Name.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR"));
                        if (criteria.Name.SetConstraintValues != null)
                        {
                            // The set is copied into a new array before upper-casing so the
                            // strings held by the criteria object are left unchanged.
                            var array = new string[criteria.Name.SetConstraintValues.Count];
                            criteria.Name.SetConstraintValues.CopyTo(array, 0);
                            for (var index = 0; index < array.Length; ++index)
                                array[index] = array[index].ToUpper();
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(array)));
                        }
                        else
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue.ToUpper())));
                    }
                    else
                    {
                        // Case-sensitive comparison binds the column directly; a set of values is
                        // bound through a cast to string[], so SetConstraintValues must actually
                        // be a string array here.
                        conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredView.QueryEntity.GetAttribute("Name"), structuredView), criteria.Name.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "NVARCHAR"));
                        if (criteria.Name.SetConstraintValues != null)
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])criteria.Name.SetConstraintValues)));
                        else
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue)));
                    }
                    return conditions;
                }
                return conditions;
            }
            /// <summary>
            /// Generates a query term based on the given criteria.s
            /// </summary>
            /// <param name="criteria">criteria</param>
            /// <param name="parameterBindings"></param>
            /// <returns>a query term or null</returns>
            protected IConditional GetNetworkView(FolderViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // References to a network view are compared by number: the "network" column is
                // matched against the "segment" integer read from the referenced object's root
                // part.
                var tableStructuredView = Model.GetEntity("FolderView");
                var structuredView = GetSimpleTableReference("structured_view", tableStructuredView);
                var model = Model;
                
                // Six operators are handled: IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and
                // NOT_IN; any other operator falls through to the final null.
                if (criteria.NetworkView.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableStructuredView.GetAttribute("network"), structuredView), PredicateOperator.IS_NULL);
                }
                if (criteria.NetworkView.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableStructuredView.GetAttribute("network"), structuredView), PredicateOperator.IS_NOT_NULL);
                }
                if (criteria.NetworkView.Operator == PredicateOperator.EQUAL_TO)
                {
                    var conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableStructuredView.GetAttribute("network"), structuredView), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "INTEGER", 0));
                    // The facade value is turned into its NetworkViewSeabedImpl, and the "segment"
                    // integer of that impl's root part is the value bound for the comparison.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<NetworkViewSeabedImpl>(criteria.NetworkView.SingletonConstraintValue)).GetRootPart().GetInt("segment"))));
                    return conditions;
                }
                if (criteria.NetworkView.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableStructuredView.GetAttribute("network"), structuredView), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "INTEGER", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<NetworkViewSeabedImpl>(criteria.NetworkView.SingletonConstraintValue)).GetRootPart().GetInt("segment"))));
                    return conditions;
                }
                if (criteria.NetworkView.Operator == PredicateOperator.IN)
                {
                    // For IN, a set of views becomes an int array of their segments, bound as a
                    // single parameter; without a set, the single value is bound as one integer
                    // instead.
                    var conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableStructuredView.GetAttribute("network"), structuredView), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "INTEGER", 0));
                    if (criteria.NetworkView.SetConstraintValues != null)
                    {
                        var values = new int[criteria.NetworkView.SetConstraintValues.Count];
                        // Each element is resolved to its implementation one by one, so every
                        // referenced view must be convertible by ToImpl.
                        for (var index = 0; index < criteria.NetworkView.SetConstraintValues.Count; ++index)
                            values[index] = ((AbstractDOGObject)ToImpl<NetworkViewSeabedImpl>(criteria.NetworkView.SetConstraintValues[index])).GetRootPart().GetInt("segment");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<NetworkViewSeabedImpl>(criteria.NetworkView.SingletonConstraintValue)).GetRootPart().GetInt("segment"))));
                    return conditions;
                }
                if (criteria.NetworkView.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN mirrors IN, only with the negated operator.
                    var conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableStructuredView.GetAttribute("network"), structuredView), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "INTEGER", 0));
                    if (criteria.NetworkView.SetConstraintValues != null)
                    {
                        var values = new int[criteria.NetworkView.SetConstraintValues.Count];
                        for (var index = 0; index < criteria.NetworkView.SetConstraintValues.Count; ++index)
                            values[index] = ((AbstractDOGObject)ToImpl<NetworkViewSeabedImpl>(criteria.NetworkView.SetConstraintValues[index])).GetRootPart().GetInt("segment");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<NetworkViewSeabedImpl>(criteria.NetworkView.SingletonConstraintValue)).GetRootPart().GetInt("segment"))));
                    return conditions;
                }
                // A null result here makes MakeQueryFromCriteria stop and return false.
                return null;
            }
            /// <summary>
            /// Generates a query term based on the given criteria.s
            /// </summary>
            /// <param name="criteria">criteria</param>
            /// <param name="parameterBindings"></param>
            /// <returns>a query term or null</returns>
            protected IConditional GetParentFolder(FolderViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Parent folder references follow the same scheme as network views, matching the
                // "parent" column against the "segment" integer of the referenced folder's root
                // part.
                var tableStructuredView = Model.GetEntity("FolderView");
                var structuredView = GetSimpleTableReference("structured_view", tableStructuredView);
                var model = Model;
                
                if (criteria.ParentFolder.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableStructuredView.GetAttribute("parent"), structuredView), PredicateOperator.IS_NULL);
                }
                if (criteria.ParentFolder.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableStructuredView.GetAttribute("parent"), structuredView), PredicateOperator.IS_NOT_NULL);
                }
                if (criteria.ParentFolder.Operator == PredicateOperator.EQUAL_TO)
                {
                    var conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableStructuredView.GetAttribute("parent"), structuredView), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "INTEGER", 0));
                    // The referenced folder is resolved with ToImpl to a FolderViewSeabedImpl of
                    // this same entity type before its segment is read.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<FolderViewSeabedImpl>(criteria.ParentFolder.SingletonConstraintValue)).GetRootPart().GetInt("segment"))));
                    return conditions;
                }
                if (criteria.ParentFolder.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableStructuredView.GetAttribute("parent"), structuredView), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "INTEGER", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<FolderViewSeabedImpl>(criteria.ParentFolder.SingletonConstraintValue)).GetRootPart().GetInt("segment"))));
                    return conditions;
                }
                if (criteria.ParentFolder.Operator == PredicateOperator.IN)
                {
                    // For IN, the segments of all listed folders are collected into one int array
                    // and bound as a single parameter.
                    var conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableStructuredView.GetAttribute("parent"), structuredView), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "INTEGER", 0));
                    if (criteria.ParentFolder.SetConstraintValues != null)
                    {
                        var values = new int[criteria.ParentFolder.SetConstraintValues.Count];
                        for (var index = 0; index < criteria.ParentFolder.SetConstraintValues.Count; ++index)
                            values[index] = ((AbstractDOGObject)ToImpl<FolderViewSeabedImpl>(criteria.ParentFolder.SetConstraintValues[index])).GetRootPart().GetInt("segment");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<FolderViewSeabedImpl>(criteria.ParentFolder.SingletonConstraintValue)).GetRootPart().GetInt("segment"))));
                    return conditions;
                }
                if (criteria.ParentFolder.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN builds the same array binding as IN with the negated operator.
                    var conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableStructuredView.GetAttribute("parent"), structuredView), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "INTEGER", 0));
                    if (criteria.ParentFolder.SetConstraintValues != null)
                    {
                        var values = new int[criteria.ParentFolder.SetConstraintValues.Count];
                        for (var index = 0; index < criteria.ParentFolder.SetConstraintValues.Count; ++index)
                            values[index] = ((AbstractDOGObject)ToImpl<FolderViewSeabedImpl>(criteria.ParentFolder.SetConstraintValues[index])).GetRootPart().GetInt("segment");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<FolderViewSeabedImpl>(criteria.ParentFolder.SingletonConstraintValue)).GetRootPart().GetInt("segment"))));
                    return conditions;
                }
                // Operators outside the six handled above return null, which makes the caller
                // report failure.
                return null;
            }
            /// <summary>
            /// Generates a query term based on the given criteria.s
            /// </summary>
            /// <param name="criteria">criteria</param>
            /// <param name="parameterBindings"></param>
            /// <returns>a query term or null</returns>
            protected IConditional GetSubFolders(FolderViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // As with the items criterion, no condition is built and null is returned, so
                // nothing is added for sub folders.
                var tableStructuredView = Model.GetEntity("FolderView");
                var structuredView = GetSimpleTableReference("structured_view", tableStructuredView);
                var model = Model;
                
                return null;
            }
            /// <summary>
            /// Generates a query term based on the given criteria.s
            /// </summary>
            /// <param name="criteria">criteria</param>
            /// <param name="parameterBindings"></param>
            /// <returns>a query term or null</returns>
            protected IConditional GetX(FolderViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // X is a numeric coordinate: null checks need no binding, other operators except
                // BETWEEN and NOT_BETWEEN bind a DOUBLE parameter declared with the type name
                // "FLOAT".
                var conditions = default(IConditional);
                var tableStructuredView = Model.GetEntity("FolderView");
                var structuredView = GetSimpleTableReference("structured_view", tableStructuredView);
                
                if ((criteria.X.Operator == PredicateOperator.IS_NULL || criteria.X.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredView.QueryEntity.GetAttribute("X"), structuredView), criteria.X.Operator);
                    return conditions;
                }
                if (criteria.X.Operator != PredicateOperator.BETWEEN && criteria.X.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredView.QueryEntity.GetAttribute("X"), structuredView), criteria.X.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "FLOAT"));
                    // A set of values is bound through a cast to double[], so SetConstraintValues
                    // must be a double array here; otherwise the single value is bound.
                    if (criteria.X.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.X.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.X.SingletonConstraintValue)));
                    return conditions;
                }
                return conditions;
            }
            /// <summary>
            /// Generates a query term based on the given criteria.s
            /// </summary>
            /// <param name="criteria">criteria</param>
            /// <param name="parameterBindings"></param>
            /// <returns>a query term or null</returns>
            protected IConditional GetY(FolderViewAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Y is handled exactly like X, on the "Y" column with the same DOUBLE binding and
                // "FLOAT" type name.
                var conditions = default(IConditional);
                var tableStructuredView = Model.GetEntity("FolderView");
                var structuredView = GetSimpleTableReference("structured_view", tableStructuredView);
                
                if ((criteria.Y.Operator == PredicateOperator.IS_NULL || criteria.Y.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(structuredView.QueryEntity.GetAttribute("Y"), structuredView), criteria.Y.Operator);
                    return conditions;
                }
                if (criteria.Y.Operator != PredicateOperator.BETWEEN && criteria.Y.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(structuredView.QueryEntity.GetAttribute("Y"), structuredView), criteria.Y.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "FLOAT"));
                    // As for X, a set is expected to be a double[] and is bound as one array
                    // parameter.
                    if (criteria.Y.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Y.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Y.SingletonConstraintValue)));
                    return conditions;
                }
                return conditions;
            }


            /// <summary>
            /// Gets the primary key attributes of the queried impl.
            /// </summary>
            /// <returns>array of attribute operands</returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The primary key is the single "segment" column of "structured_view", the same
                // integer that reference criteria bind when they point at a folder.
                var toplevelEntity = Model.GetEntity("FolderView");
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(toplevelEntity.GetAttribute("segment"), GetSimpleTableReference("structured_view", toplevelEntity)) };
            }

            /// <summary>
            /// Creates an Starfish query using the given AbstractQueryCriteria.
            /// </summary>
            /// <param name="xcriteria">query criteria</param>
            /// <param name="conditions">query conditions</param>
            /// <param name="parameterBindings">parameters to query</param>
            /// <returns>true for success</returns>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory factory = new StructuredQueryFactory();
                // The cast expects the criteria built for FolderViewAccessor; any other
                // AbstractQueryCriteria type makes this line throw InvalidCastException.
                FolderViewAccessor.QueryCriteria criteria = (FolderViewAccessor.QueryCriteria)xcriteria;
                bool aResult = true;

                // Criteria are handled in a fixed order (expanded, name, X, Y, network, parent,
                // sub folders, items), which also fixes the order of the parameter bindings they
                // append.
                if (criteria.IsExpanded != null)
                {
                    if (criteria.IsExpanded.Operator != null)
                    {
                        // A condition is added only when an operator is set, while the ordering
                        // below is registered even without one, so a criterion can be used purely
                        // for sorting.
                        AddIfNonNull(conditions, GetIsExpanded(criteria, parameterBindings));
                    }
                    var orderView = GetSimpleTableReference("structured_view", Model.GetEntity("FolderView"));
                    // AddOrderingIfNotNone receives the ordering direction and OrderRank, so
                    // sorting on "expanded" can be combined and ranked with the other simple
                    // columns.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderView.QueryEntity.GetAttribute("expanded"), orderView), criteria.IsExpanded.Ordering, criteria.IsExpanded.OrderRank);
                }

                if (criteria.Name != null)
                {
                    if (criteria.Name.Operator != null)
                    {
                        AddIfNonNull(conditions, GetName(criteria, parameterBindings));
                    }
                    var orderView = GetSimpleTableReference("structured_view", Model.GetEntity("FolderView"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderView.QueryEntity.GetAttribute("Name"), orderView), criteria.Name.Ordering, criteria.Name.OrderRank);
                }

                if (criteria.X != null)
                {
                    if (criteria.X.Operator != null)
                    {
                        AddIfNonNull(conditions, GetX(criteria, parameterBindings));
                    }
                    var orderView = GetSimpleTableReference("structured_view", Model.GetEntity("FolderView"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderView.QueryEntity.GetAttribute("X"), orderView), criteria.X.Ordering, criteria.X.OrderRank);
                }

                if (criteria.Y != null)
                {
                    if (criteria.Y.Operator != null)
                    {
                        AddIfNonNull(conditions, GetY(criteria, parameterBindings));
                    }
                    var orderView = GetSimpleTableReference("structured_view", Model.GetEntity("FolderView"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(orderView.QueryEntity.GetAttribute("Y"), orderView), criteria.Y.Ordering, criteria.Y.OrderRank);
                }

                // Reference criteria have no operator check: the term builder decides, and a null
                // term aborts the whole translation.
                if (criteria.NetworkView != null)
                {
                    var conditionNetworkView = GetNetworkView(criteria, parameterBindings);
                    if (conditionNetworkView != null)
                    {
                        AddIfNonNull(conditions, conditionNetworkView);
                    }
                    else
                    {
                        // Returning false here leaves in the lists whatever conditions and
                        // bindings earlier criteria already added, and skips the base translation.
                        return false;
                    }
                    if (criteria.NetworkView.Ordering != Ordering.NONE)
                    {
                        // Sorting by the referenced network view is not supported and throws.
                        throw new NotImplementedException();
                    }
                }

                if (criteria.ParentFolder != null)
                {
                    var conditionParentFolder = GetParentFolder(criteria, parameterBindings);
                    if (conditionParentFolder != null)
                    {
                        AddIfNonNull(conditions, conditionParentFolder);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.ParentFolder.Ordering != Ordering.NONE)
                    {
                        // Sorting by parent folder throws in the same way as for the network view.
                        throw new NotImplementedException();
                    }
                }

                // For sub folders, AddIfNonNull adds a condition only if GetSubFolders returns
                // one; any ordering other than NONE throws.
                if (criteria.SubFolders != null)
                {
                    if (criteria.SubFolders.Operator != null)
                    {
                        AddIfNonNull(conditions, GetSubFolders(criteria, parameterBindings));
                    }
                    if (criteria.SubFolders.Ordering != Ordering.NONE)
                    {
                        throw new NotImplementedException();
                    }
                }

                // Items are treated the same way as sub folders: conditional add, and any ordering
                // other than NONE throws.
                if (criteria.Items != null)
                {
                    if (criteria.Items.Operator != null)
                    {
                        AddIfNonNull(conditions, GetItems(criteria, parameterBindings));
                    }
                    if (criteria.Items.Ordering != Ordering.NONE)
                    {
                        throw new NotImplementedException();
                    }
                }

                // The base processor runs after all FolderView-specific terms, on the same lists,
                // so any bindings it adds come after the ones added above; its result becomes the
                // return value.
                aResult = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // Populate cache
                TableReferences["structured_view"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("FolderView"), "structured_view");
                var tableStructuredView = Model.GetEntity("FolderView");
                var structuredView = GetSimpleTableReference("structured_view", tableStructuredView);
                
                return aResult;

            }
        }
    }
}
