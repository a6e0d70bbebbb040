/*
 * Maps the AnnotationLocation entity onto the Seabed data store by creating, caching, deleting and
 * querying its implementation objects. The nested QueryProcessor turns typed criteria on XOffset,
 * YOffset and Collapsed into query predicates, positional parameter bindings and orderings, then
 * passes control to its base processor for the remaining criteria. Instances come only from
 * Create, whose constructor hooks OnRemovingImpl to ImplRemoving so a facade-level veto can cancel
 * a removal. Property lookups resolve to attributes of the root part, so part qualification adds
 * no extra conditions.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    [Description("<b>AnnotationLocationSeabedImplAccessor</b> is the implementation accessor for IImplAnnotationLocation mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class AnnotationLocationSeabedImplAccessor : ImplAccessor<IImplAnnotationLocation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Constructor, destructor, and finalize

        /// <summary>
        /// Query processor that adds AnnotationLocation-specific filters and orderings on top of
        /// the inherited model item query handling; every helper resolves its table reference under
        /// the key "AnnotationLocation".
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Holds a single entry, the root entity name itself, and GetConcreteSubtypeNames hands
            /// this shared array out as is.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] {
              "AnnotationLocation"
            };

            public QueryProcessor(IModel metaModel)
              : base(metaModel)
            {
            }

            #region ModelItemAccessor

            /// <summary>
            /// Entity name the base processor uses as the root of generated queries; it matches the
            /// table reference key used throughout this class.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return "AnnotationLocation"; }
            }

            #endregion ModelItemAccessor

            /// <summary>
            /// Builds the condition for the Collapsed criterion and appends any value it needs to
            /// parameterBindings, returning null when no predicate is produced.
            /// </summary>
            protected IConditional GetCollapsed(AnnotationLocationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                // The same reference key and entity are requested in every helper, so all
                // conditions point at one table alias.
                ISimpleTableReference simpleTableReference = this.GetSimpleTableReference("AnnotationLocation", this.Model.GetEntity("AnnotationLocation"));
                // Null tests are checked first because they compare the column alone and must not
                // consume a parameter slot.
                if ((criteria.Collapsed.Operator == PredicateOperator.IS_NULL) || (criteria.Collapsed.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Collapsed"), simpleTableReference), criteria.Collapsed.Operator);
                    return conditional;
                }
                if ((criteria.Collapsed.Operator != PredicateOperator.BETWEEN) && (criteria.Collapsed.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index is the current binding count, taken before the value is
                    // added, so the slot and the bound value line up; with two bindings already
                    // present the operand refers to index 2 and the value below lands at index 2.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Collapsed"), simpleTableReference), criteria.Collapsed.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "CollapsedParam"));
                    if (criteria.Collapsed.SetConstraintValues != null)
                    {
                        // A set constraint is bound as one integer array value rather than one
                        // binding per element, so a single parameter slot serves the whole set.
                        int[] numArray = new int[criteria.Collapsed.SetConstraintValues.Count];
                        // The cast requires the set values to be a List<bool> at runtime; any
                        // other list type throws InvalidCastException here.
                        List<bool> setConstraintValues = (List<bool>)criteria.Collapsed.SetConstraintValues;
                        for (int i = 0; i < criteria.Collapsed.SetConstraintValues.Count; i++)
                        {
                            // Each boolean is converted through the Seabed implementation's own
                            // helper, so query values are encoded the same way as stored values
                            // for the INTEGER-typed parameter.
                            numArray[i] = AnnotationLocationSeabedImpl.ConvertToInt32Internal(setConstraintValues[i]);
                        }
                        // Returning here skips the singleton binding below, so exactly one binding
                        // is added per predicate.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(numArray)));
                        return conditional;
                    }
                    // Without set values the single boolean constraint is converted and bound in
                    // the reserved slot.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(AnnotationLocationSeabedImpl.ConvertToInt32Internal(criteria.Collapsed.SingletonConstraintValue))));
                }
                return conditional;
            }

            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Builds the XOffset condition the same way as GetCollapsed, but binds values as
            /// DOUBLE without any conversion.
            /// </summary>
            protected IConditional GetXOffset(AnnotationLocationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference simpleTableReference = this.GetSimpleTableReference("AnnotationLocation", this.Model.GetEntity("AnnotationLocation"));
                // IS_NULL and IS_NOT_NULL need no operand, so they return before any parameter is
                // reserved.
                if ((criteria.XOffset.Operator == PredicateOperator.IS_NULL) || (criteria.XOffset.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("XOffset"), simpleTableReference), criteria.XOffset.Operator);
                    return conditional;
                }
                if ((criteria.XOffset.Operator != PredicateOperator.BETWEEN) && (criteria.XOffset.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("XOffset"), simpleTableReference), criteria.XOffset.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "XOffsetParam"));
                    if (criteria.XOffset.SetConstraintValues != null)
                    {
                        // The set values must be a double[] at runtime for this cast to succeed;
                        // the whole array is bound as one value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.XOffset.SetConstraintValues)));
                        return conditional;
                    }
                    // A scalar constraint is bound directly in the slot reserved by the parameter
                    // operand above.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.XOffset.SingletonConstraintValue)));
                }
                return conditional;
            }

            /// <summary>
            /// Builds the YOffset condition with the same operator handling and DOUBLE binding as
            /// GetXOffset.
            /// </summary>
            protected IConditional GetYOffset(AnnotationLocationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                ISimpleTableReference simpleTableReference = this.GetSimpleTableReference("AnnotationLocation", this.Model.GetEntity("AnnotationLocation"));
                if ((criteria.YOffset.Operator == PredicateOperator.IS_NULL) || (criteria.YOffset.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("YOffset"), simpleTableReference), criteria.YOffset.Operator);
                    return conditional;
                }
                if ((criteria.YOffset.Operator != PredicateOperator.BETWEEN) && (criteria.YOffset.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("YOffset"), simpleTableReference), criteria.YOffset.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "XOffsetParam"));
                    if (criteria.YOffset.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.YOffset.SetConstraintValues)));
                        return conditional;
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.YOffset.SingletonConstraintValue)));
                }
                return conditional;
            }

            /// <summary>
            /// Identifies AnnotationLocation rows by the single ID attribute, referenced through
            /// the same table alias used for filters.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = base.Model.GetEntity("AnnotationLocation");
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), base.GetSimpleTableReference("AnnotationLocation", entity)) };
            }

            /// <summary>
            /// Applies XOffset, YOffset and Collapsed in that fixed order, so their parameter
            /// bindings take consecutive positions in that order before the base processor appends
            /// its own; the returned flag comes solely from the base call.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory factory = new StructuredQueryFactory();
                // The cast requires the caller to pass AnnotationLocationAccessor.QueryCriteria;
                // another criteria type throws InvalidCastException.
                AnnotationLocationAccessor.QueryCriteria criteria = (AnnotationLocationAccessor.QueryCriteria)xcriteria;

                // A null criterion contributes neither a condition nor an ordering.
                if (criteria.XOffset != null)
                {
                    // A criterion without an operator still reaches the ordering step below, so a
                    // property can be sorted on without being filtered.
                    if (criteria.XOffset.Operator != null)
                    {
                        base.AddIfNonNull(conditions, this.GetXOffset(criteria, parameterBindings));
                    }
                    ISimpleTableReference reference = this.GetSimpleTableReference("AnnotationLocation", base.Model.GetEntity("AnnotationLocation"));
                    // AddOrderingIfNotNone leaves the ordering out when the criterion requests
                    // none; OrderRank is passed through to decide its place among several
                    // orderings.
                    base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute("XOffset"), reference), criteria.XOffset.Ordering, criteria.XOffset.OrderRank);
                }

                if (criteria.YOffset != null)
                {
                    if (criteria.YOffset.Operator != null)
                    {
                        base.AddIfNonNull(conditions, this.GetYOffset(criteria, parameterBindings));
                    }
                    ISimpleTableReference reference2 = this.GetSimpleTableReference("AnnotationLocation", base.Model.GetEntity("AnnotationLocation"));
                    base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference2.QueryEntity.GetAttribute("YOffset"), reference2), criteria.YOffset.Ordering, criteria.YOffset.OrderRank);
                }

                if (criteria.Collapsed != null)
                {
                    if (criteria.Collapsed.Operator != null)
                    {
                        // AddIfNonNull discards a null result from GetCollapsed, so no empty
                        // condition enters the list.
                        base.AddIfNonNull(conditions, this.GetCollapsed(criteria, parameterBindings));
                    }
                    ISimpleTableReference reference3 = this.GetSimpleTableReference("AnnotationLocation", base.Model.GetEntity("AnnotationLocation"));
                    base.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(reference3.QueryEntity.GetAttribute("Collapsed"), reference3), criteria.Collapsed.Ordering, criteria.Collapsed.OrderRank);
                }
                // Base criteria are processed after the local ones, so their bindings follow the
                // local bindings in parameterBindings.
                bool flag = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // After the base call the "AnnotationLocation" entry is replaced with a newly
                // created simple table reference, overwriting whatever reference was stored under
                // that key.
                this.TableReferences["AnnotationLocation"] = StarfishQueryFactory.CreateSimpleTableReference(base.Model.GetEntity("AnnotationLocation"), "AnnotationLocation");
                IEntityDefinition entity = base.Model.GetEntity("AnnotationLocation");
                ISimpleTableReference reference4 = this.GetSimpleTableReference("AnnotationLocation", entity);
                return flag;
            }
        }

        /// <summary>
        /// One shared instance serves as the data model type for every accessor of this class.
        /// </summary>
        static StringDataModelType s_AnnotationLocationTypeName = new StringDataModelType("AnnotationLocation");

        /// <summary>
        /// Has no access modifier, so it is private and instances are built only through Create.
        /// </summary>
        [ExcludeFromCodeCoverage]
        AnnotationLocationSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribing here ties every removal of an AnnotationLocation implementation to the
            // facade check in OnRemovingImpl for the accessor's whole lifetime.
            ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplAnnotationLocation>>(OnRemovingImpl);
        }

        #endregion Constructor, destructor, and finalize

        #region Protected methods

        /// <summary>
        /// Returns the shared static type name, so every instance reports the same data model type.
        /// </summary>
        protected override StringDataModelType DataModelType
        {
            get { return s_AnnotationLocationTypeName; }
        }

        /// <summary>
        /// Hides the inherited member with an internal entry point that forwards the call to it
        /// unchanged and returns its result.
        /// </summary>
        internal new bool OnImplRemoving(IImplAnnotationLocation impl)
        {
            return base.OnImplRemoving(impl);
        }

        #endregion Protected methods

        #region Static methods

        /// <summary>
        /// Sole way to construct this accessor; it forwards all three dependencies to the private
        /// constructor.
        /// </summary>
        internal static AnnotationLocationSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new AnnotationLocationSeabedImplAccessor(dataSource, host, associationService);
        }

        #endregion Static methods

        #region Interface IAbstractEntityImplAccessor<IImplModelItem> support

        /// <summary>
        /// This operation returns a handle object used to access
        /// the properties of the identified object.
        /// </summary>
        /// <param name="durableId"> Durable Id for target instance.</param>
        /// <returns>Implementation object defining access to AnnotationLocation instance.</returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            // Forwards to the accessor's own GetImpl and returns the result through the
            // IImplModelItem interface.
            return GetImpl(durableId);
        }

        /// <summary>
        /// This operation maps a property name to that property's
        /// part and attribute names.
        /// </summary>
        /// <param name="propertyName">Name of property.</param>
        /// <param name="partName">Name of part defining the property.</param>
        /// <param name="attributeNames">List of attribute names in part defining the property.</param>
        /// <returns><c>true</c> if successful.</returns>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Comparisons use string equality, which is ordinal and case-sensitive, so each
            // property name must match exactly.
            if ("Orientation" == propertyName)
            {
                // Part name is null for attribute defined in root part.
                partName = null;
                attributeNames = new string[] { "Orientation" };
                return true;
            }

            if ("Collapsed" == propertyName)
            {
                // Part name is null for attribute defined in root part.
                partName = null;
                attributeNames = new string[] { "Collapsed" };
                return true;
            }

            if ("ID" == propertyName)
            {
                // Part name is null for attribute defined in root part.
                partName = null;
                attributeNames = new string[] { "ID" };
                return true;
            }

            // This branch alone changes the name: the property "hoodVariationProvider" maps to the
            // attribute "HoodVariationProvider", while "HoodVariationProvider" as a property name
            // matches nothing here and goes to the base.
            if ("hoodVariationProvider" == propertyName)
            {
                // Part name is null for attribute defined in root part.
                partName = null;
                attributeNames = new string[] { "HoodVariationProvider" };
                return true;
            }

            if ("XOffset" == propertyName)
            {
                // Part name is null for attribute defined in root part.
                partName = null;
                attributeNames = new string[] { "XOffset" };
                return true;
            }

            if ("YOffset" == propertyName)
            {
                // Part name is null for attribute defined in root part.
                partName = null;
                attributeNames = new string[] { "YOffset" };
                return true;
            }

            if ("XLabel" == propertyName)
            {
                // Part name is null for attribute defined in root part.
                partName = null;
                attributeNames = new string[] { "XLabel" };
                return true;
            }

            if ("YLabel" == propertyName)
            {
                // Part name is null for attribute defined in root part.
                partName = null;
                attributeNames = new string[] { "YLabel" };
                return true;
            }

            // Names not matched above are resolved by the base accessor, which also sets both out
            // values and the return flag.
            return (base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames));
        }

        /// <summary>
        /// This operation provides qualification details for
        /// a data element part in an implementation object facade's raw data collection.
        /// </summary>
        /// <param name="partName">Name of part for access.</param>
        /// <param name="metaModel">Innovator model for detail organization.</param>
        /// <param name="queryFactory">Interface for query services.</param>
        /// <param name="getSimpleTableReference">Simple table reference retrieval method.</param>
        /// <param name="tableReferences">Collection of table references.</param>
        /// <param name="parameterBindings">Collection of parameter bindings for use in query.</param>
        /// <param name="conditions">Collection of conditions for use in query.</param>
        /// <param name="joins">Collection of joins for use in query.</param>
        /// <param name="otherAttributes">Collection of additional attributes for use in query.</param>
        /// <returns>Array of parameters required for enumeration of relationship source objects.</returns>
        protected override string[] GetPartConditionsAndParameters(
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
            // All attributes are in the root part, so we need not qualify specific rows in this data element.
            IEntityDefinition annLoc = metaModel.GetEntity("AnnotationLocation");
            ISimpleTableReference annLocReference = getSimpleTableReference("AnnotationLocation", annLoc);
            // Returned unchanged for every part name, so no relationship parameters are ever
            // produced and no conditions, bindings or joins are added here.
            string[] parameters = new string[0];
            if (String.IsNullOrEmpty(partName))
            {
                // No qualification required.
            }

            return parameters;
        }

        /// <summary>
        /// Forwards to the accessor's own HasImpl so the interface and class answers are the same.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }

        /// <summary>
        /// Lets the facade layer veto a removal: the event is cancelled only when a facade exists
        /// and its accessor declines the deletion.
        /// </summary>
        private void OnRemovingImpl(object sender, ImplDeletingEventArgs<IImplAnnotationLocation> e)
        {
            AnnotationLocation facade = Host.Admin.ToFacade<AnnotationLocation>(e.Impl);
            // The facade accessor must be an Accessor<AnnotationLocation,
            // IImplAnnotationLocation>; another type makes this cast throw.
            Accessor<AnnotationLocation, IImplAnnotationLocation> coreAccessor = (Accessor<AnnotationLocation, IImplAnnotationLocation>)Host.Admin.GetFacadeAccessor(e.Impl);
            // A null facade skips the check entirely, so the removal proceeds without a veto.
            if (facade != null && !coreAccessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
            }
        }

        /// <summary>
        /// Builds a new implementation from initial value pairs; unlike the root-part overload it
        /// neither registers the object in ImplCache nor creates a facade here.
        /// </summary>
        protected override IImplAnnotationLocation MakeNewImpl(object[] initValuePairs)
        {
            return new AnnotationLocationSeabedImpl(Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Wraps an existing root data part, which must be a DataObject for the cast to succeed,
        /// and registers the implementation in ImplCache before its facade is created.
        /// </summary>
        protected override IImplAnnotationLocation MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            IImplAnnotationLocation impl = new AnnotationLocationSeabedImpl(Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(impl);

            // Immediately create the corresponding facade object to
            // enable timely event forwarding.
            AnnotationLocation facade = Host.Admin.ToFacade<AnnotationLocation>(impl);

            return impl;
        }

        /// <summary>
        /// Interface entry that delegates to the protected root-part overload, so cache
        /// registration and facade creation happen on this path too.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Supplies the nested QueryProcessor, so queries for this accessor receive the
        /// AnnotationLocation criteria handling.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new QueryProcessor(metaModel);
        }

        #endregion Interface IAbstractEntityImplAccessor<IImplModelItem> support

        #region IImplAccessor<IImplAnnotationLocation> Members

        /// <summary>
        /// Deletes the data item associated with this domain object.
        /// </summary>
        /// <param name="impl">Domain object to be deleted.</param>
        public override bool DeleteImpl(IImplAnnotationLocation impl)
        {
            // Only implementations reporting IsGood are deleted; any other returns false without
            // touching the store.
            if (impl.IsGood)
            {
                // Deletion assumes the implementation is the Seabed type; another implementation
                // type throws InvalidCastException.
                AnnotationLocationSeabedImpl seabedImpl = (AnnotationLocationSeabedImpl)impl;
                // The store-level delete must succeed before the base accessor runs its own
                // deletion, and the base result becomes the return value.
                if (seabedImpl.Delete())
                {
                    return base.DeleteImpl(impl);
                }
            }
            // Reached when the implementation is not good or its store-level delete fails.
            return false;
        }
        #endregion IImplAccessor<IImplAnnotationLocation> Members
    }

}
