/*
 * Maps the GENERICBOOSTERPARAMETERBAG entity between the Seabed data store and its impl objects.
 * Queries built against the StarfishMetaModel find, check and filter records, and factory methods
 * turn the returned records into impls and facades. The find-all, compatibility and criteria
 * queries each filter on the DATA_MODEL_TYPE column equal to that type name, so rows of other
 * types in the same table are left out. The two static select queries are built once and reused
 * until a different metamodel reference is passed in. The nested QueryProcessor turns criteria on
 * the two efficiency fields into predicates, ordering and parameter bindings, then hands off to
 * the base processor. A handler, wired in the private constructor, routes each impl removal
 * through the facade's accessor, which can cancel it.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    /// <summary><b>GenericBoosterParameterBagSeabedImplAccessor</b> is the implementation accessor for IImplGenericBoosterParameterBag mapped to the Seabed data store.</summary>
    
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "CS1570")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "CS1591")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "CS1587")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "CS1572")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "CS1573")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "SA1200")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "SA1600")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "SA1633")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "SA1604")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "SA1649")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "SA1615")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "SA1616")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "SA1629")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "SA1617")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "SA1651")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "SA1601")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("xxStyleCopxx", "SA1402")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1823")] // Unused field(s)

    // Note: This class does not support subtype polymorphism.

    [System.ComponentModel.Description(
        "<b>GenericBoosterParameterBagSeabedImplAccessor</b> is the implementation accessor for IImplGenericBoosterParameterBag "
        + "mapped to the Seabed data store.")] 
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class GenericBoosterParameterBagSeabedImplAccessor :
                         ImplAccessor<IImplGenericBoosterParameterBag>,
                         IAbstractEntityImplAccessor<IImplBoosterParameterBag>, // extended
                         IAbstractEntityImplAccessor<IImplModelItem> // extended
    {
        //> TRIGGER SetupAccessor
        
        private GenericBoosterParameterBagSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // The handler is subscribed here, and instances can only come from Create because this
            // constructor is private, so every accessor asks the facade accessor before an impl is
            // removed.
            this.ImplRemoving += OnImplRemoving;
        }

        //< TRIGGER SetupAccessor

// IImplAccessor methods (and related methods) ---------------------------------------------------

        /// <summary>Gets the name defined for this concrete IImplGenericBoosterParameterBag subtype in the OdtDataSource.StarfishMetaModel.</summary>
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected override StringDataModelType DataModelType
        {
            get
            {
                // Returns the shared static instance, so every accessor of this type reports the
                // same data model type object.
                return ms_DataModelType;
            }
        }
        // Gives internal callers the inherited OnImplRemoving for an impl, along with its bool
        // result. The base qualifier picks the inherited member, not the private event handler of
        // the same name declared further down.
        internal bool RaiseImplRemovingEvent(IImplGenericBoosterParameterBag impl) { return base.OnImplRemoving(impl); }

        /// <summary>Factory method to initialize a new instance of this accessor for the implementation type IImplGenericBoosterParameterBag.</summary>
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        internal static GenericBoosterParameterBagSeabedImplAccessor Create(
            OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            // This is the only way to construct the accessor; it passes the three services
            // straight to the base constructor.
            return new GenericBoosterParameterBagSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>Returns all the implementations corresponding to all instances of this implementation accessor's associated type.</summary>
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected override System.Collections.Generic.IList<IDictionaryObjectEx> FindAllImpl()
        {
            // Reuses the cached query while the metamodel reference is unchanged. The query has
            // one parameter, at index 0, for the type name.
            var query = GetFindAllQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            // The single value operand binds parameter 0, so only rows whose DATA_MODEL_TYPE is
            // GENERICBOOSTERPARAMETERBAG come back. ZERO_OR_MORE allows an empty list when no such
            // row exists.
            var idicts = OdtDataSource.Cache.FindObject(
                DataModelType, OdtDataSource, query, 
                new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("GENERICBOOSTERPARAMETERBAG")) },
                Cardinality.ZERO_OR_MORE);
            return idicts;
        }

        /// <summary>Returns the implementation corresponding to the specified <paramref name="id"/>, or null if not found.</summary>
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            // Both explicit interface versions delegate to the inherited GetImpl and cast the
            // result. A null result stays null through the reference cast.
            return (IImplModelItem)GetImpl(id);
        }

        /// <summary>Returns the implementation corresponding to the specified <paramref name="id"/>, or null if not found.</summary>
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        IImplBoosterParameterBag IAbstractEntityImplAccessor<IImplBoosterParameterBag>.GetImpl(DurableId id)
        {
            return (IImplBoosterParameterBag)GetImpl(id);
        }

        /// <summary>Sets <paramref name="partName"/> to the name of the entity subtype in which the attribute named <paramref name="propertyName"/> is defined,
        /// and sets <paramref name="attributeNames"/> to a list of all the attribute names (for subsequent queries to synthesize from lower-level attributes).
        /// Returns <c>true</c> if a list of attribute names is available, otherwise <c>false</c>.</summary>
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // Comparisons are exact and case-sensitive, so a property must be spelled as listed.
            // Each match sets a null partName and a one-element attribute list, then returns true.
            if ("EFFICIENCY" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "EFFICIENCY" };
                return true;
            }

            if ("BOOSTEREFFICIENCY" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "BOOSTEREFFICIENCY" };
                return true;
            }

            if ("ID" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ID" };
                return true;
            }

            // Lower-camel property names map to upper-case column names here, for example
            // engineVersion to ENGINE_VERSION and managedBoosterparameterbag to
            // MANAGEDBOOSTERPARAMETERBAG.
            if ("managedBoosterparameterbag" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MANAGEDBOOSTERPARAMETERBAG" };
                return true;
            }

            if ("engineVersion" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ENGINE_VERSION" };
                return true;
            }

            if ("createdAt" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "CREATED_AT" };
                return true;
            }

            if ("modifiedAt" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MODIFIED_AT" };
                return true;
            }

            if ("NAME" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "NAME" };
                return true;
            }

            // Any other name, including a listed name in a different casing, is left to the base
            // accessor, which then assigns both out parameters.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>Returns a set of conditions and parameters for the entity part whose name is named <paramref name="partName"/>.</summary>
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, 
                                                                   GetSimpleTableReference getSimpleTableReference,
                                                                   IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, 
                                                                   IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entity = metaModel.GetEntity("GENERICBOOSTERPARAMETERBAG");
            ISimpleTableReference tableRef = getSimpleTableReference("TOPENTITY_0", entity);

            if (String.IsNullOrEmpty(partName)) { /* Returns no conditions and no parameters. */ }

            // Every part name, whether null, empty or otherwise, gets an empty array, so this type
            // adds no part-specific strings of its own.
            return new string[0];
        }

        /// <summary>Return true if the specified concrete subtype <paramref name="id"/> has a corresponding real impl instance, otherwise false.
        /// Note: This method has been removed from the public base type (ImplAccessor) because there is no ideal way to model multiple inheritance.</summary>
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        bool IAbstractEntityImplAccessor<IImplBoosterParameterBag>.HasImpl(DurableId id)
        {
            // Forwards to the inherited HasImpl, so both interface views give the same answer for
            // a given id.
            return HasImpl(id);
        }

        /// <summary>Returns true if a corresponding real impl instance can be be found for the specified <paramref name="id"/>; otherwise returns false.
        /// Note: This method has been removed from the public base type (ImplAccessor) because there is no ideal way to model multiple inheritance.</summary>
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

// IAccessor<_IGenericBoosterParameterBag, IImplGenericBoosterParameterBag> methods (and related methods) ----------------------------------

        void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplGenericBoosterParameterBag> e)
        {
            // The facade is looked up first. When it is null, the check below is skipped and
            // removal goes ahead.
            var facade = Host.Admin.ToFacade<GenericBoosterParameterBag>(e.Impl);
            var accessor = (Accessor<GenericBoosterParameterBag, IImplGenericBoosterParameterBag>)Host.Admin.GetFacadeAccessor(e.Impl);
            // Removal is cancelled only when a facade exists and its accessor's OnFacadeDeleting
            // returns false. The cast runs before the null test, so GetFacadeAccessor must return
            // null or an accessor of exactly this generic pair.
            if (facade != null && !accessor.OnFacadeDeleting(facade))
            {
                e.SetCancelled();
            }
        }

        // Builds an impl from raw value pairs. Unlike the IDictionaryObjectEx overload further
        // down, it does not register the impl in ImplCache or create a facade.
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected override IImplGenericBoosterParameterBag MakeNewImpl(object[] initValuePairs)
        {
            return new GenericBoosterParameterBagSeabedImpl(Cache, this, DataSource, initValuePairs); 
        }

        /// <summary>Returns a new impl instance for the specified <paramref name="initValuePairs"/> database record.</summary>
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        IImplBoosterParameterBag IAbstractEntityImplAccessor<IImplBoosterParameterBag>.MakeNewImpl(IDictionaryObjectEx initValuePairs)
        {
            // Overload resolution picks the IDictionaryObjectEx overload, not the object[] one, so
            // impls made through either interface are registered and get a facade.
            return this.MakeNewImpl(initValuePairs);
        }

        /// <summary>Returns a new impl instance.</summary>
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx initValuePairs)
        {
            // Takes the same route as the IImplBoosterParameterBag version above.
            return this.MakeNewImpl(initValuePairs);
        }

        /// <summary>Returns a new impl instance for the specified <paramref name="rootPart"/> database record.</summary>
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected override IImplGenericBoosterParameterBag MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The root part is handed to the impl constructor as a plain IDictionaryObject.
            var impl = new GenericBoosterParameterBagSeabedImpl(Cache, this, DataSource, (IDictionaryObject)rootPart); 
            // Registration comes before the facade call, so the impl is already in ImplCache when
            // ToFacade receives it.
            ImplCache.Register(impl);
            Host.Admin.ToFacade<GenericBoosterParameterBag>(impl); // Ensure facade is also created.
            return impl;
        }

// Other partial methods of this and related classes ------------------------------------------------

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1811")]
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // Supplies the nested QueryProcessor below, so criteria queries for this type get its
            // efficiency handling and its subtype filter.
            return new QueryProcessor(metaModel);
        }

        /// <summary>QueryProcessor converts fields of class AbstractQueryCriteria into a compatible SelectQuery.</summary>
        
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "CA1823", Justification = "Unused field(s)")]
        internal new class QueryProcessor : BoosterParameterBagSeabedImplAccessor.QueryProcessor
        {
            public QueryProcessor(IModel metaModel) : base(metaModel) {}

            /// <summary>
            /// Names the root entity that this processor queries from.
            /// </summary>
            protected override string RootEntityTypeName { get { return "GENERICBOOSTERPARAMETERBAG"; } }
            /// <summary>
            /// Builds the predicate on BOOSTEREFFICIENCY from the criteria operator and appends any
            /// value it needs to parameterBindings. MakeQueryFromCriteria calls it only when the
            /// operator is non-null.
            /// </summary>
            protected IConditional GetBoosterEfficiency(GenericBoosterParameterBagAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableRef = GetSimpleTableReference("TOPENTITY_0", Model.GetEntity("GENERICBOOSTERPARAMETERBAG"));
                // IS_NULL and IS_NOT_NULL take no value, so a unary predicate is returned and
                // parameterBindings is left as it was.
                if (PredicateOperator.IS_NULL == criteria.BoosterEfficiency.Operator || PredicateOperator.IS_NOT_NULL == criteria.BoosterEfficiency.Operator)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("BOOSTEREFFICIENCY"), tableRef), 
                        criteria.BoosterEfficiency.Operator);
                    return condition;
                }
                // Every other operator except BETWEEN and NOT_BETWEEN becomes a binary predicate
                // with one double parameter. Those two reach the final return with a null
                // condition, which AddIfNonNull then skips.
                if (PredicateOperator.BETWEEN != criteria.BoosterEfficiency.Operator && PredicateOperator.NOT_BETWEEN != criteria.BoosterEfficiency.Operator)
                {
                    // The parameter index is the bindings count taken before the value is
                    // appended, so operand and value line up. For example, with two bindings
                    // already present, the operand uses index 2 and the value lands at position 2.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("BOOSTEREFFICIENCY"), tableRef),
                        criteria.BoosterEfficiency.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "double"));
                    // A non-null set of values is bound as one double array; otherwise the single
                    // constraint value is bound. The cast requires the set to be a double[].
                    if (null != criteria.BoosterEfficiency.SetConstraintValues)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.BoosterEfficiency.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.BoosterEfficiency.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
            /// <summary>
            /// This entity has a single concrete subtype, so the list holds only its own type name.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new[] { "GENERICBOOSTERPARAMETERBAG" };
            /// <summary>
            /// Uses the same operator handling and parameter indexing as GetBoosterEfficiency,
            /// applied to the EFFICIENCY column and criteria.Efficiency.
            /// </summary>
            protected IConditional GetEfficiency(GenericBoosterParameterBagAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableRef = GetSimpleTableReference("TOPENTITY_0", Model.GetEntity("GENERICBOOSTERPARAMETERBAG"));
                if (PredicateOperator.IS_NULL == criteria.Efficiency.Operator || PredicateOperator.IS_NOT_NULL == criteria.Efficiency.Operator)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("EFFICIENCY"), tableRef), 
                        criteria.Efficiency.Operator);
                    return condition;
                }
                if (PredicateOperator.BETWEEN != criteria.Efficiency.Operator && PredicateOperator.NOT_BETWEEN != criteria.Efficiency.Operator)
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("EFFICIENCY"), tableRef),
                        criteria.Efficiency.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "double"));
                    if (null != criteria.Efficiency.SetConstraintValues)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Efficiency.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Efficiency.SingletonConstraintValue)));
                    }
                    return condition;
                }
                return condition;
            }
            
            /// <summary>Returns an array of operands corresponding to the entity part's primary key attribute(s), if any.</summary>
            
            [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                IEntityDefinition entity = Model.GetEntity("GENERICBOOSTERPARAMETERBAG");
                // The key is the single ID column of the top entity, reached through the
                // TOPENTITY_0 alias.
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ID"), GetSimpleTableReference("TOPENTITY_0", entity)) };
            }

            /// <summary>Converts the criteria into a compatible SelectQuery. Subclasses should call the base method, which synthesizes AND predicates from
            /// inherited NavigFilterFields. Returns true if the conditions list will return result; otherwise returns false.</summary>

            [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory factory = new StructuredQueryFactory();
                // The cast requires criteria of this entity's own QueryCriteria type; any other
                // criteria type throws InvalidCastException here.
                var criteria = (GenericBoosterParameterBagAccessor.QueryCriteria)xcriteria;
                bool queryCanReturnResult = true;

                if (criteria.Efficiency != null)
                {
                    // The ordering step below runs even when the operator is null, so a field can
                    // set sort order without filtering on its column.
                    if (null != criteria.Efficiency.Operator)  AddIfNonNull(conditions, GetEfficiency(criteria, parameterBindings));
                    ISimpleTableReference tableRef = GetSimpleTableReference("TOPENTITY_0", Model.GetEntity("GENERICBOOSTERPARAMETERBAG"));
                    // Passes the field's Ordering and OrderRank together with the EFFICIENCY
                    // column of the top entity.
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("EFFICIENCY"), tableRef),
                        criteria.Efficiency.Ordering, criteria.Efficiency.OrderRank);
                }
                if (criteria.BoosterEfficiency != null)
                {
                    // BoosterEfficiency is handled after Efficiency, so its condition and any
                    // parameter follow those of Efficiency in both lists.
                    if (null != criteria.BoosterEfficiency.Operator)  AddIfNonNull(conditions, GetBoosterEfficiency(criteria, parameterBindings));
                    ISimpleTableReference tableRef = GetSimpleTableReference("TOPENTITY_0", Model.GetEntity("GENERICBOOSTERPARAMETERBAG"));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(tableRef.QueryEntity.GetAttribute("BOOSTEREFFICIENCY"), tableRef),
                        criteria.BoosterEfficiency.Ordering, criteria.BoosterEfficiency.OrderRank);
                }

                // The base processor adds conditions for the inherited fields. Its result becomes
                // this method's result, since nothing here sets the flag to false.
                queryCanReturnResult = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // After the base call, the TOPENTITY_0 key is set to a fresh reference to this
                // entity, replacing whatever the base call stored under that key.
                TableReferences["TOPENTITY_0"] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("GENERICBOOSTERPARAMETERBAG"), "TOPENTITY_0");

                // Add condition to specify the concrete subtype(s) to be selected.
                var entity = Model.GetEntity("GENERICBOOSTERPARAMETERBAG");
                var tableRef2 = GetSimpleTableReference("TOPENTITY_0", entity);
                // Adds DATA_MODEL_TYPE equal to a string parameter, bound in the next statement,
                // so rows of other types sharing the table are excluded. As before, the parameter
                // index is the bindings count before the value is appended.
                conditions.Add(StarfishQueryFactory.CreateBinaryPredicate(
                    StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("DATA_MODEL_TYPE"), tableRef2),
                    PredicateOperator.EQUAL_TO,
                    StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.VARCHAR, "String", 0)));
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("GENERICBOOSTERPARAMETERBAG")));

                return queryCanReturnResult; 
            }

        } //////// end of class QueryProcessor

        public override bool DeleteImpl(IImplGenericBoosterParameterBag impl) // override virtual
        {
            // The && chain stops at the first false. An impl that is not good returns false
            // untouched, and the base deletion runs only after the Seabed impl's own Delete
            // succeeds. The cast requires the impl to be a GenericBoosterParameterBagSeabedImpl.
            return impl.IsGood && ((GenericBoosterParameterBagSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
        
        public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
        {
			// The base check runs first; a false result returns false without any store lookup.
			if (base.IsCompatibleRootPart(obj))
			{
				var query = GetIsCompatibleRootPartQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
				// Looks up a record with this type name and the candidate's ID, which bind
				// parameters 0 and 1 in array order. ZERO_OR_ONE allows no match.
				var dict = OdtDataSource.Cache.FindObject(
					DataModelType,
					OdtDataSource,
					query,
					new IValueOperand[] { 
					   StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue("GENERICBOOSTERPARAMETERBAG")),
					   StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((object)obj.GetInt("ID"), QueryDataTypes.INTEGER, "int"))
					},
					Cardinality.ZERO_OR_ONE);
				// The record counts as compatible only if the result contains the very object
				// passed in. An ID whose row has another DATA_MODEL_TYPE returns no row, and so
				// gives false.
				return dict.Contains(obj);
			}
            return false;
        }
        private static ISelectQuery GetIsCompatibleRootPartQuery(IModel lMetaModel, IStructuredQueryFactory lFactory)
        {
            // The cached query is reused only for the same metamodel reference. A different one
            // rebuilds the query and replaces both static fields.
            if (sf_IsCompatibleRootPartSelectQuery != null && lMetaModel == sf_IsCompatibleRootPartCurrentModel) return sf_IsCompatibleRootPartSelectQuery;
            var entity = lMetaModel.GetEntity("GENERICBOOSTERPARAMETERBAG");
            var tableRef = lFactory.CreateSimpleTableReference(entity, "TOPENTITY_0");
            // Projects only ID, because the query serves as an existence test for one row.
            var projections = lFactory.CreateAttributeExpression(false, false, lFactory.CreateAttributeOperand(entity.GetAttribute("ID"), tableRef));
            var conditions =
                lFactory.CreateBinaryPredicate(
                    lFactory.CreateAttributeOperand(entity.GetAttribute("DATA_MODEL_TYPE"), tableRef),
                    PredicateOperator.EQUAL_TO,
                    lFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "String", 0));
            // The WHERE clause is DATA_MODEL_TYPE = parameter 0 (a string) AND ID = parameter 1
            // (an integer). This matches the value array built in IsCompatibleRootPart.
            var @where =
                lFactory.CreateBinaryConditional(
                    conditions,
                    LogicalOperator.AND,
                    lFactory.CreateBinaryPredicate(
                    lFactory.CreateAttributeOperand(entity.GetAttribute("ID"), tableRef),
                    PredicateOperator.EQUAL_TO,
                    lFactory.CreateParameterOperand(1, QueryDataTypes.INTEGER, "int", 0)));
            sf_IsCompatibleRootPartSelectQuery =
                lFactory.CreateSelectQuery(
                    projections,
                    tableRef,
                    @where);
            sf_IsCompatibleRootPartCurrentModel = lMetaModel;
            return sf_IsCompatibleRootPartSelectQuery;
        }

        // Builds the query used by FindAllImpl, or reuses it for the same metamodel reference. It
        // projects DATA_MODEL_TYPE and ID of every row whose DATA_MODEL_TYPE equals parameter 0.
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private static ISelectQuery GetFindAllQuery(IModel lMetaModel, IStructuredQueryFactory lFactory)
        {
            if (sf_FindAllSelectQuery != null && lMetaModel == sf_FindAllCurrentModel) return sf_FindAllSelectQuery;
            var entity = lMetaModel.GetEntity("GENERICBOOSTERPARAMETERBAG");
            var tableRef = lFactory.CreateSimpleTableReference(entity, "TOPENTITY_0");
            var projections = lFactory.CreateAttributeExpression(false, false, lFactory.CreateAttributeOperand(entity.GetAttribute("DATA_MODEL_TYPE"), tableRef), lFactory.CreateAttributeOperand(entity.GetAttribute("ID"), tableRef));
            var @where = lFactory.CreateBinaryPredicate(
                              lFactory.CreateAttributeOperand(entity.GetAttribute("DATA_MODEL_TYPE"), tableRef),
                              PredicateOperator.EQUAL_TO,
                              lFactory.CreateParameterOperand(0, QueryDataTypes.VARCHAR, "String", 0));
            sf_FindAllSelectQuery =
                lFactory.CreateSelectQuery(
                    projections,
                    tableRef,
                    @where
            );
            sf_FindAllCurrentModel = lMetaModel;
            return sf_FindAllSelectQuery;
        }

        // Each cached query is paired with the metamodel it was built from. The null starting
        // values force a build on first use.
        private static IModel sf_FindAllCurrentModel = null;
        private static ISelectQuery sf_FindAllSelectQuery = null;

        private static IModel sf_IsCompatibleRootPartCurrentModel = null;
        private static ISelectQuery sf_IsCompatibleRootPartSelectQuery = null;

        // The following fields support Flyweight behavior.

        private static readonly StringDataModelType ms_DataModelType = new StringDataModelType("GENERICBOOSTERPARAMETERBAG");

    }
}
