/*
 * Connects trajectory measurement objects to a structured data store. The outer accessor creates,
 * looks up and deletes store-backed impls. Its nested query processor turns typed query criteria
 * into conditions, parameter bindings and orderings over the root storage entity. Accessors are
 * built only through Create, which attaches a removal handler so the facade layer can veto a
 * deletion. Impls loaded from a root part are registered in the impl cache and given a facade
 * before they are returned. Each recognised property resolves to one attribute with a null part
 * name, and each value comparison adds one binding whose index is the binding count just before
 * the add.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using D = Velroren.Production.Engineering.Model.StandardDomain.Dictionary;

    [Description ("<b>TrajectoryMeasurementSeabedImplAccessor</b> is the implementation accessor for IImplTrajectoryMeasurement mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class TrajectoryMeasurementSeabedImplAccessor : ImplAccessor<IImplTrajectoryMeasurement>,
                                                            IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Private constructors

        /// <summary>
        /// Private, so Create is the only way to build an accessor. The OdtDataSource is cast to
        /// IStructuredDataSource for the base constructor, so a data source that does not implement
        /// that interface makes construction throw InvalidCastException.
        /// </summary>
        private TrajectoryMeasurementSeabedImplAccessor( OdtDataSource dataSource,
                                                         IDomainObjectHost host,
                                                         IDomainObjectAssociationService<AbstractDOGObject> associationService )
            : base( (IStructuredDataSource) dataSource, host, associationService )
        {
            // The handler is attached in the constructor, before the accessor can be used. This
            // way every ImplRemoving event this accessor raises reaches OnImplRemoving, which can
            // cancel it. The subscription is never removed in this class.
            this.ImplRemoving += new EventHandler<ImplDeletingEventArgs<IImplTrajectoryMeasurement>>(
                this.OnImplRemoving );
        }
        #endregion // Private constructors

        #region Properties

        /// <summary>
        /// Gets the DataModelType of the impl.
        /// </summary>
        /// <value>The data model type of the impl.</value>
        protected override StringDataModelType DataModelType
        {
            // Every accessor returns the same static StringDataModelType, built once from
            // D.RootStorageModelType. This ties the accessor to the same root storage entity that
            // the query processor queries.
            get
            {
                return ms_dataModelType;
            }
        }
        #endregion // Properties

        #region Private event handler implementations

        /// <summary>
        /// Gives other types in the assembly access to the single-argument OnImplRemoving and
        /// returns its answer unchanged. That method is a different overload from the private
        /// two-argument event handler further down; the compiler picks between them by argument
        /// count.
        /// </summary>
        internal bool OnImplRemovingPublic( IImplTrajectoryMeasurement impl )
        {
            return this.OnImplRemoving( impl );
        }
        #endregion // Private event handler implementations

        #region Internal factory method

        /// <summary>
        /// Does no more than the private constructor. The accessor it returns already has its
        /// removal handler attached.
        /// </summary>
        internal static TrajectoryMeasurementSeabedImplAccessor Create(
            OdtDataSource dataSource,
            IDomainObjectHost host,
            IDomainObjectAssociationService<AbstractDOGObject> associationService )
        {
            TrajectoryMeasurementSeabedImplAccessor result = new TrajectoryMeasurementSeabedImplAccessor(
                dataSource,
                host,
                associationService );

            return result;
        }
        #endregion // Internal factory method
        #region IAbstractEntityImplAccessor<IImplModelItem> Members

        /// <summary>
        /// Lets code that holds only the abstract-entity interface look up an impl by DurableId.
        /// The lookup is the accessor's own GetImpl, and its typed result is returned as
        /// IImplModelItem.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(
            DurableId id )
        {
            return this.GetImpl( id );
        }

        /// <summary>
        /// Resolves a property name to the stored attribute that backs it. Each recognised name
        /// returns true, a null part name and a one-element attribute list. The checks run top to
        /// bottom and the first match wins, so a name equal to two constants gets the earlier
        /// mapping. Example: D.Inclination yields partName null and attributeNames { D.Inclination
        /// }. Unrecognised names fall through to the base implementation.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out System.Collections.Generic.IList<string> attributeNames)
        {
            if (D.Azimuth == propertyName)
            {
                partName = null;
                attributeNames = new string[] { D.Azimuth };
                return true;
            }
            if (D.Inclination == propertyName)
            {
                partName = null;
                attributeNames = new string[] { D.Inclination };
                return true;
            }
            if (D.MeasuredDepth == propertyName)
            {
                partName = null;
                attributeNames = new string[] { D.MeasuredDepth };
                return true;
            }
            if (D.TrueVerticalDepth == propertyName)
            {
                partName = null;
                attributeNames = new string[] { D.TrueVerticalDepth };
                return true;
            }
            if (D.MaxDogLegSeverity == propertyName)
            {
                partName = null;
                attributeNames = new string[] { D.MaxDogLegSeverity };
                return true;
            }
            // The id attribute is mapped here as well, so callers can filter or sort on the same
            // key column that GetPrimaryKeyAttributes returns.
            if (ModelItemAccessor.IdAttributeName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { ModelItemAccessor.IdAttributeName };
                return true;
            }
            // The accessor-level names below map a property-name constant to a separate
            // attribute-name constant. The name a caller uses can therefore differ from the stored
            // attribute it resolves to.
            if (TrajectoryMeasurementAccessor.TrajectoryAzimuthPropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TrajectoryMeasurementAccessor.TrajectoryAzimuthAttributeName };
                return true;
            }
            if (TrajectoryMeasurementAccessor.TrajectoryInclinationPropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TrajectoryMeasurementAccessor.TrajectoryInclinationAttributeName };
                return true;
            }
            if (TrajectoryMeasurementAccessor.MaximumDogLegSeverityPropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TrajectoryMeasurementAccessor.MaximumDogLegSeverityAttributeName };
                return true;
            }
            // The WellTrajectory relation property resolves to its attribute-name constant. The
            // raw D.WellTrajectoryId column below is also mapped to itself, so either name can
            // address the stored link.
            if (TrajectoryMeasurementAccessor.WellTrajectoryPropertyName == propertyName)
            {
                partName = null;
                attributeNames = new string[] { TrajectoryMeasurementAccessor.WellTrajectoryAttributeName };
                return true;
            }
            if (D.WellTrajectoryId == propertyName)
            {
                partName = null;
                attributeNames = new string[] { D.WellTrajectoryId };
                return true;
            }

            // Any name not matched above is left to the base mapping, including its true/false
            // result and out values.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Adds nothing to tableReferences, parameterBindings, conditions, joins or otherAttributes
        /// for any partName, null or empty included, and always returns an empty array. This
        /// matches GetPartAndAttributeForProperty, which never names a part for the properties it
        /// maps.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
            ImplAccessor<IImplTrajectoryMeasurement>.GetSimpleTableReference getSimpleTableReference,
            IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions,
            IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entity = metaModel.GetEntity(D.RootStorageModelType);
            ISimpleTableReference store = getSimpleTableReference(AbstractImplAccessor.RootTableAlias, entity);
            if (!String.IsNullOrEmpty(partName))
            {
            }
            return new string[] { };
        }
        /// <summary>
        /// Forwards the interface's existence check to this accessor's own HasImpl for the same
        /// DurableId.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(
            DurableId id )
        {
            return this.HasImpl(id);
        }
        #endregion // IAbstractEntityImplAccessor<IImplModelItem> Members

        #region Private Methods
        /// <summary>
        /// Runs for each ImplRemoving event. It converts the impl to its TrajectoryMeasurement
        /// facade and fetches that impl's facade accessor. Only when a facade exists is the
        /// accessor asked through OnFacadeDeleting. A false answer marks the event cancelled. With
        /// no facade, the event passes through unchanged.
        /// </summary>
        private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplTrajectoryMeasurement> ea)
        {
            // Test facade - if it exists...
            TrajectoryMeasurement facade = Host.Admin.ToFacade<TrajectoryMeasurement>(ea.Impl);
            // The facade accessor is fetched and cast before the facade null check. The cast
            // requires the accessor registered for this impl to be an
            // Accessor<TrajectoryMeasurement, IImplTrajectoryMeasurement>; any other type throws
            // InvalidCastException.
            Accessor<TrajectoryMeasurement, IImplTrajectoryMeasurement> fa = (Accessor<TrajectoryMeasurement, IImplTrajectoryMeasurement>)Host.Admin.GetFacadeAccessor(ea.Impl);
            // Broadcasting only when a facade exists means impls that never got a facade are
            // removed without asking the facade accessor.
            if (facade != null)
            {
                // ... broadcast
                if (!fa.OnFacadeDeleting(facade))
                {
                    // .. or not
                    ea.SetCancelled();
                }
            }
        }
        #endregion // Private Methods

        #region ImplAccessor overrides

        /// <summary>
        /// Creates a new impl.
        /// </summary>
        /// <param name="initValuePairs">Array of initial attribute name/attribute value pairs.</param>
        /// <returns>The new impl.</returns>
        protected override IImplTrajectoryMeasurement MakeNewImpl(
            object[] initValuePairs )
        {
            // Builds a fresh impl from alternating attribute name/value pairs. Unlike the
            // root-part overload below, it neither registers the impl in ImplCache nor creates a
            // facade for it.
            return new TrajectoryMeasurementSeabedImpl(
                this.Cache, // base ImplCache
                this, // impl accessor
                this.DataSource, // data source
                initValuePairs ); // initial values
        }

        /// <summary>
        /// Creates a new impl from the indicated dicobject.
        /// </summary>
        /// <param name="rootPart">The root dicobject.</param>
        /// <returns></returns>
        protected override IImplTrajectoryMeasurement MakeNewImpl(
            IDictionaryObjectEx rootPart )
        {
            // Wraps an existing stored root part. The impl is registered in ImplCache and then
            // converted to a facade, so when this returns the impl is cached and has a facade. A
            // later removal of this impl therefore goes through the veto in OnImplRemoving.
            IImplTrajectoryMeasurement impl = new TrajectoryMeasurementSeabedImpl(
                this.Cache, // base ImplCache
                this, // impl accessor
                this.DataSource, // data source
                rootPart ); // root part

            // Register in caches
            this.ImplCache.Register( impl );

            // Now create facade
            this.Host.Admin.ToFacade<TrajectoryMeasurement>( impl );

            return impl;
        }
        /// <summary>
        /// Creates a new impl from the indicated dicobject.
        /// </summary>
        /// <param name="rootPart">The root dicobject.</param>
        /// <returns>The new impl.</returns>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(
            IDictionaryObjectEx rootPart )
        {
            // Calls the protected root-part overload, so impls made through the interface are also
            // registered and given a facade.
            return MakeNewImpl( rootPart );
        }

        /// <summary>
        /// Makes the query processor.
        /// </summary>
        /// <param name="metaModel">The meta model.</param>
        /// <returns></returns>
        protected override AbstractQueryProcessor MakeQueryProcessor(
            IModel metaModel )
        {
            // Each call returns a new nested QueryProcessor bound to metaModel. Table references
            // and conditions built for one query stay in that processor instance.
            return new QueryProcessor( metaModel );
        }

        /// <summary>
        /// Deletes the impl with the identified name.
        /// </summary>
        /// <param name="impl">The impl.</param>
        /// <returns><c>true if impl deleted, false otherwise.</c></returns>
        public override bool DeleteImpl(
            IImplTrajectoryMeasurement impl )
        {
            // Short-circuits left to right. An impl whose IsGood is false is refused at once. Next
            // the impl's own Delete runs, and base.DeleteImpl runs only if that succeeds. The cast
            // requires a TrajectoryMeasurementSeabedImpl, the type both MakeNewImpl overloads
            // create; any other implementation throws InvalidCastException. If Delete succeeds but
            // the base returns false, the result is false even though the impl's Delete has
            // already run.
            return impl.IsGood &&
                   ((TrajectoryMeasurementSeabedImpl) impl).Delete() &&
                   base.DeleteImpl( impl );
        }
        #endregion // ImplAccessor overrides

        #region Data Members

        #region DataModelType Instances

        /// <summary>
        /// Static and built once for the type. DataModelType hands this same instance to every
        /// accessor.
        /// </summary>
        private static StringDataModelType ms_dataModelType = new StringDataModelType( D.RootStorageModelType );

        #endregion // DataModelType Instances

        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            #region Constructors

            /// <summary>
            /// Adds no state of its own. The meta model goes to the model-item query processor
            /// base, and the Model property read throughout this class returns it.
            /// </summary>
            public QueryProcessor(
                IModel metaModel )
                : base(
                      metaModel )
            {
            }
            #endregion // Constructors

            #region Protected Conversion Methods 

            /// <summary>
            /// Names the single root storage entity. Every criterion getter below resolves its
            /// table reference and attributes from this same entity under the root alias.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get
                {
                    return D.RootStorageModelType;
                }
            }
            #endregion // Protected Conversion Methods 

            #region Protected Raw Attribute Getters

            /// <summary>
            /// Builds the condition for the Azimuth criterion. IS_NULL and IS_NOT_NULL become a
            /// unary predicate and add no binding. Any other operator except BETWEEN and
            /// NOT_BETWEEN becomes a binary predicate with a DOUBLE parameter operand, plus one
            /// binding. The operand's index is parameterBindings.Count read before the add, so
            /// index and binding line up. Example: with three bindings already present, the operand
            /// gets index 3 and the value lands at position 3. BETWEEN and NOT_BETWEEN return null,
            /// and AddIfNonNull in MakeQueryFromCriteria skips a null.
            /// </summary>
            protected IConditional GetAzimuth(TrajectoryMeasurementAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                // The table reference is fetched under the root alias, so the attribute operand
                // refers to the same alias that MakeQueryFromCriteria later resets in
                // TableReferences.
                ISimpleTableReference aliasT = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, Model.GetEntity(D.RootStorageModelType));
                if (criteria.Azimuth.Operator == PredicateOperator.IS_NULL ||
                    criteria.Azimuth.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(aliasT.QueryEntity.GetAttribute(D.Azimuth), aliasT), criteria.Azimuth.Operator);
                    return condition;
                }
                if (criteria.Azimuth.Operator != PredicateOperator.BETWEEN && criteria.Azimuth.Operator != PredicateOperator.NOT_BETWEEN)
                { 
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(aliasT.QueryEntity.GetAttribute(D.Azimuth), aliasT), criteria.Azimuth.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ms_Id)); 
                    // A non-null set takes precedence over the singleton value. The set must be a
                    // double[]; any other type makes the cast throw InvalidCastException. The
                    // whole array is bound once, as a single value at one parameter index.
                    if (criteria.Azimuth.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue( (double[]) criteria.Azimuth.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue( criteria.Azimuth.SingletonConstraintValue )));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// Gets the concrete subtype names.
            /// </summary>
            /// <returns>an array of subtype names.</returns>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the shared static array holding only D.RootStorageModelType, so the
                // query targets one concrete type. Each caller receives the same array instance.
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Same rules as GetAzimuth, applied to the D.Inclination attribute and the Inclination
            /// criterion: unary for null tests, one DOUBLE binding otherwise, null for the two
            /// range operators.
            /// </summary>
            protected IConditional GetInclination(TrajectoryMeasurementAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference aliasT = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, Model.GetEntity(D.RootStorageModelType));
                if (criteria.Inclination.Operator == PredicateOperator.IS_NULL ||
                    criteria.Inclination.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(aliasT.QueryEntity.GetAttribute(D.Inclination), aliasT), criteria.Inclination.Operator);
                    return condition;
                }
                if (criteria.Inclination.Operator != PredicateOperator.BETWEEN && criteria.Inclination.Operator != PredicateOperator.NOT_BETWEEN)
                { 
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(aliasT.QueryEntity.GetAttribute(D.Inclination), aliasT), criteria.Inclination.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ms_Id)); 
                    if (criteria.Inclination.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue( (double[]) criteria.Inclination.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue( criteria.Inclination.SingletonConstraintValue )));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// Same rules as GetAzimuth, applied to D.MaxDogLegSeverity. The binding index is
            /// likewise the binding count just before the add.
            /// </summary>
            protected IConditional GetMaxDogLegSeverity(TrajectoryMeasurementAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference aliasT = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, Model.GetEntity(D.RootStorageModelType));
                if (criteria.MaxDogLegSeverity.Operator == PredicateOperator.IS_NULL ||
                    criteria.MaxDogLegSeverity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(aliasT.QueryEntity.GetAttribute(D.MaxDogLegSeverity), aliasT), criteria.MaxDogLegSeverity.Operator);
                    return condition;
                }
                if (criteria.MaxDogLegSeverity.Operator != PredicateOperator.BETWEEN && criteria.MaxDogLegSeverity.Operator != PredicateOperator.NOT_BETWEEN)
                { 
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(aliasT.QueryEntity.GetAttribute(D.MaxDogLegSeverity), aliasT), criteria.MaxDogLegSeverity.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ms_Id)); 
                    if (criteria.MaxDogLegSeverity.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue( (double[]) criteria.MaxDogLegSeverity.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue( criteria.MaxDogLegSeverity.SingletonConstraintValue )));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// Same rules as GetAzimuth, applied to D.MeasuredDepth. A set value, when present, is
            /// bound instead of the singleton.
            /// </summary>
            protected IConditional GetMeasuredDepth(TrajectoryMeasurementAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference aliasT = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, Model.GetEntity(D.RootStorageModelType));
                if (criteria.MeasuredDepth.Operator == PredicateOperator.IS_NULL ||
                    criteria.MeasuredDepth.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(aliasT.QueryEntity.GetAttribute(D.MeasuredDepth), aliasT), criteria.MeasuredDepth.Operator);
                    return condition;
                }
                if (criteria.MeasuredDepth.Operator != PredicateOperator.BETWEEN && criteria.MeasuredDepth.Operator != PredicateOperator.NOT_BETWEEN)
                { 
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(aliasT.QueryEntity.GetAttribute(D.MeasuredDepth), aliasT), criteria.MeasuredDepth.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ms_Id)); 
                    if (criteria.MeasuredDepth.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue( (double[]) criteria.MeasuredDepth.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue( criteria.MeasuredDepth.SingletonConstraintValue )));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// Same rules as GetAzimuth, applied to D.TrueVerticalDepth, with a DOUBLE parameter
            /// for the comparison operators.
            /// </summary>
            protected IConditional GetTrueVerticalDepth(TrajectoryMeasurementAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference aliasT = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, Model.GetEntity(D.RootStorageModelType));
                if (criteria.TrueVerticalDepth.Operator == PredicateOperator.IS_NULL ||
                    criteria.TrueVerticalDepth.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    condition = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(aliasT.QueryEntity.GetAttribute(D.TrueVerticalDepth), aliasT), criteria.TrueVerticalDepth.Operator);
                    return condition;
                }
                if (criteria.TrueVerticalDepth.Operator != PredicateOperator.BETWEEN && criteria.TrueVerticalDepth.Operator != PredicateOperator.NOT_BETWEEN)
                { 
                    condition = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(aliasT.QueryEntity.GetAttribute(D.TrueVerticalDepth), aliasT), criteria.TrueVerticalDepth.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ms_Id)); 
                    if (criteria.TrueVerticalDepth.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue( (double[]) criteria.TrueVerticalDepth.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue( criteria.TrueVerticalDepth.SingletonConstraintValue )));
                    }
                    return condition;
                }
                return condition;
            }

            /// <summary>
            /// Filters on the WellTrajectory relation by comparing the stored D.WellTrajectoryId
            /// column with integer ids. Each WellTrajectory value is converted to its Seabed impl,
            /// and its root part is read with EntityCreateOption.DoNotCreate to get the
            /// IdAttributeName integer. Null tests add no binding. EQUAL_TO, NOT_EQUAL_TO, IN and
            /// NOT_IN each add one INTEGER binding at index parameterBindings.Count. Any other
            /// operator returns null.
            /// </summary>
            protected IConditional GetWellTrajectory(TrajectoryMeasurementAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entity = Model.GetEntity(D.RootStorageModelType);
                ISimpleTableReference store = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, entity);
                IModel model = Model;
                // The null tests compare only the stored id column, so no related trajectory is
                // resolved and no parameter is bound.
                if (criteria.WellTrajectory.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(
                        entity.GetAttribute(D.WellTrajectoryId), store), PredicateOperator.IS_NULL);
                }
                if (criteria.WellTrajectory.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(
                        entity.GetAttribute(D.WellTrajectoryId), store), PredicateOperator.IS_NOT_NULL);
                }
                if (criteria.WellTrajectory.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional c = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(
                        entity.GetAttribute(D.WellTrajectoryId), store), PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ms_ToOneRelationIndex, 0) );
                    // The singleton value must be a WellTrajectory, or the cast throws. The value
                    // bound is that trajectory's stored integer id, not the object itself.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellTrajectorySeabedImpl>( (WellTrajectory)criteria.WellTrajectory.SingletonConstraintValue ).GetRootPart( EntityCreateOption.DoNotCreate ).GetInt( ModelItemAccessor.IdAttributeName ))));
                    return c;
                }
                if (criteria.WellTrajectory.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional c = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(
                        entity.GetAttribute(D.WellTrajectoryId), store), PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ms_ToOneRelationIndex, 0) );
                    // Mirrors EQUAL_TO, with the same single integer id binding under
                    // NOT_EQUAL_TO.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellTrajectorySeabedImpl>( (WellTrajectory)criteria.WellTrajectory.SingletonConstraintValue ).GetRootPart( EntityCreateOption.DoNotCreate ).GetInt( ModelItemAccessor.IdAttributeName ))));
                    return c;
                }
                if (criteria.WellTrajectory.Operator == PredicateOperator.IN)
                {
                    IConditional c = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(
                        entity.GetAttribute(D.WellTrajectoryId), store), PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ms_ToOneRelationIndex, 0) );
                    // Each trajectory in the set is turned into its stored id and the ids are
                    // bound together as one int array. Example: two trajectories with stored ids 7
                    // and 12 become { 7, 12 }, bound once at the operand's index.
                    if (criteria.WellTrajectory.SetConstraintValues != null)
                    {
                        int[] a = new int[criteria.WellTrajectory.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.WellTrajectory.SetConstraintValues.Count; i++)
                        {
                            // The set must be castable to IList<WellTrajectory>. The loop bound
                            // and the array size both use the same Count, so every slot is filled.
                            a[i] = ToImpl<WellTrajectorySeabedImpl>( ((IList<WellTrajectory>)criteria.WellTrajectory.SetConstraintValues)[i] ).GetRootPart( EntityCreateOption.DoNotCreate ).GetInt( ModelItemAccessor.IdAttributeName );
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(a)));
                    }
                    else
                    {
                        // With no set, IN falls back to the singleton WellTrajectory and binds its
                        // single integer id.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellTrajectorySeabedImpl>( (WellTrajectory)criteria.WellTrajectory.SingletonConstraintValue ).GetRootPart( EntityCreateOption.DoNotCreate ).GetInt( ModelItemAccessor.IdAttributeName ))));
                    }
                    return c;
                }
                // Builds ids the same way as IN, from the set when present and otherwise from the
                // singleton.
                if (criteria.WellTrajectory.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional c = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(
                        entity.GetAttribute(D.WellTrajectoryId), store), PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ms_ToOneRelationIndex, 0) );
                    if (criteria.WellTrajectory.SetConstraintValues != null)
                    {
                        int[] a = new int[criteria.WellTrajectory.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.WellTrajectory.SetConstraintValues.Count; i++)
                        {
                            a[i] = ToImpl<WellTrajectorySeabedImpl>( ((IList<WellTrajectory>)criteria.WellTrajectory.SetConstraintValues)[i] ).GetRootPart( EntityCreateOption.DoNotCreate ).GetInt( ModelItemAccessor.IdAttributeName );
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(a)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<WellTrajectorySeabedImpl>( (WellTrajectory)criteria.WellTrajectory.SingletonConstraintValue ).GetRootPart( EntityCreateOption.DoNotCreate ).GetInt( ModelItemAccessor.IdAttributeName ))));
                    }
                    return c;
                }
                // Reached for any operator not handled above. MakeQueryFromCriteria treats this
                // null as a criterion it cannot express and returns false.
                return null;
            }
            #endregion // Protected Raw Attribute Getters

            #region Public Overrides

            /// <summary>
            /// Gets the primary key attributes.
            /// </summary>
            /// <returns>The primary key attributes.</returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The key is the single IdAttributeName column of the root entity under the root
                // alias. This is the same integer id that GetWellTrajectory reads from related
                // trajectories.
                IEntityDefinition entity = Model.GetEntity( D.RootStorageModelType );
                return new IOperand[]
                {
                    StarfishQueryFactory.CreateAttributeOperand( entity.GetAttribute( ModelItemAccessor.IdAttributeName ),
                                                                 GetSimpleTableReference( AbstractImplAccessor.RootTableAlias, entity ) )
                };
            }

            /// <summary>
            /// Makes the query from criteria.
            /// </summary>
            /// <param name="xcriteria">The criteria.</param>
            /// <param name="conditions">The conditions.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            /// <returns></returns>
            public override bool MakeQueryFromCriteria(
                AbstractQueryCriteria xcriteria,
                IList<IConditional> conditions,
                IList<IValueOperand> parameterBindings )
            {
                // Applies the five numeric criteria and then the WellTrajectory relation in a
                // fixed order. Each binding's index is the count at the moment it is added, so
                // this order fixes the parameter positions. Example: with Azimuth EQUAL_TO 10 and
                // MeasuredDepth IN a two-element array, Azimuth binds at index 0 and the depth
                // array at index 1. The base then handles the same criteria, and its answer
                // becomes the result.
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                TrajectoryMeasurementAccessor.QueryCriteria criteria = (TrajectoryMeasurementAccessor.QueryCriteria)xcriteria;
                bool result = true;
                if (criteria.Azimuth != null)
                {
                    // A criterion with a null operator adds no condition, but its ordering is
                    // still registered below. This lets a criterion be used only to sort.
                    if (criteria.Azimuth.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetAzimuth(criteria, parameterBindings));
                    }
                    // The ordering uses the same root-alias attribute as the condition and passes
                    // the criterion's Ordering and OrderRank to AddOrderingIfNotNone.
                    ISimpleTableReference aliasT = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, Model.GetEntity(D.RootStorageModelType));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            aliasT.QueryEntity.GetAttribute(D.Azimuth),
                            aliasT), criteria.Azimuth.Ordering, criteria.Azimuth.OrderRank);
                }
                if (criteria.Inclination != null)
                {
                    if (criteria.Inclination.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetInclination(criteria, parameterBindings));
                    }
                    ISimpleTableReference aliasT = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, Model.GetEntity(D.RootStorageModelType));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            aliasT.QueryEntity.GetAttribute(D.Inclination),
                            aliasT), criteria.Inclination.Ordering, criteria.Inclination.OrderRank);
                }
                // The depth criteria come after Inclination, so their bindings follow any added
                // for Azimuth and Inclination.
                if (criteria.MeasuredDepth != null)
                {
                    if (criteria.MeasuredDepth.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetMeasuredDepth(criteria, parameterBindings));
                    }
                    ISimpleTableReference aliasT = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, Model.GetEntity(D.RootStorageModelType));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            aliasT.QueryEntity.GetAttribute(D.MeasuredDepth),
                            aliasT), criteria.MeasuredDepth.Ordering, criteria.MeasuredDepth.OrderRank);
                }
                if (criteria.TrueVerticalDepth != null)
                {
                    if (criteria.TrueVerticalDepth.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetTrueVerticalDepth(criteria, parameterBindings));
                    }
                    ISimpleTableReference aliasT = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, Model.GetEntity(D.RootStorageModelType));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            aliasT.QueryEntity.GetAttribute(D.TrueVerticalDepth),
                            aliasT), criteria.TrueVerticalDepth.Ordering, criteria.TrueVerticalDepth.OrderRank);
                }
                // MaxDogLegSeverity is the last numeric criterion, so its binding comes after
                // those of the four before it.
                if (criteria.MaxDogLegSeverity != null)
                {
                    if (criteria.MaxDogLegSeverity.Operator != null)
                    {
                        this.AddIfNonNull(conditions, GetMaxDogLegSeverity(criteria, parameterBindings));
                    }
                    ISimpleTableReference aliasT = GetSimpleTableReference(AbstractImplAccessor.RootTableAlias, Model.GetEntity(D.RootStorageModelType));
                    AddOrderingIfNotNone(
                        StarfishQueryFactory.CreateAttributeOperand(
                            aliasT.QueryEntity.GetAttribute(D.MaxDogLegSeverity),
                            aliasT), criteria.MaxDogLegSeverity.Ordering, criteria.MaxDogLegSeverity.OrderRank);
                }
                // The relation is handled differently from the numeric criteria. GetWellTrajectory
                // is called without first checking the operator. A null condition returns false
                // before the base runs, leaving earlier conditions and bindings in the caller's
                // lists. An ordering other than Unsorted throws NotSupportedException after the
                // condition has already been added.
                if (criteria.WellTrajectory != null)
                {
                    IConditional condition = GetWellTrajectory(criteria, parameterBindings);
                    if (condition != null)
                    {
                        this.AddIfNonNull(conditions, condition);
                    }
                    else
                    {
                        return false;
                    }
                    if (criteria.WellTrajectory.Ordering != Ordering.Unsorted)
                    {
                        throw new NotSupportedException();
                    }
                }
                // The base runs after this class's criteria, so any bindings it adds take indices
                // after those added here.
                result = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                // After the base has run, the root-alias entry in TableReferences is replaced with
                // a newly created simple table reference for the root storage entity. Whatever was
                // stored under that alias before is overwritten.
                this.TableReferences[AbstractImplAccessor.RootTableAlias] = StarfishQueryFactory.CreateSimpleTableReference( Model.GetEntity(D.RootStorageModelType), AbstractImplAccessor.RootTableAlias );
                IEntityDefinition entity = Model.GetEntity( D.RootStorageModelType );
                ISimpleTableReference store = GetSimpleTableReference( AbstractImplAccessor.RootTableAlias, entity );
                return result;
            }
            #endregion // Public Overrides

            #region Data Members

            /// <summary>
            /// Holds just the root storage type name. GetConcreteSubtypeNames hands this single
            /// array to every caller.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { D.RootStorageModelType };

            #endregion // Data Members

        } // end of nested class QueryProcessor
        #endregion // Data Members
    } // end of class TrajectoryMeasurementSeabedImplAccessor
} // end of namespace Velroren.Production.Engineering.Model.StandardDomain
