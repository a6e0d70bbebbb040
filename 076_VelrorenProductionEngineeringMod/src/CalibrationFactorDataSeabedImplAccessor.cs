/*
 * Maps calibration factor data objects onto a structured data store. An accessor builds and caches
 * implementation objects, translates facade property names into store attribute names, and routes
 * deletion through the facade layer before a record is removed. The constructor subscribes to the
 * ImplRemoving event so that a facade-level veto can cancel a removal. Query work goes to the
 * nested QueryProcessor, which turns the MIN, MAX and FACTOR criteria into predicates with bound
 * double parameters and ordering clauses, then lets the base processor add the rest. Instances
 * come only from Create, because the constructor is private.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using Velroren.Production.Engineering.Model;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    
    /// <summary>
    /// <para><b>CalibrationFactorDataSeabedImplAccessor</b> is the implementation accessor for IImplCalibrationFactorData mapped to the Seabed data store.</para>
    /// </summary>
    [Description("<b>CalibrationFactorDataSeabedImplAccessor</b> is the implementation accessor for IImplCalibrationFactorData mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class CalibrationFactorDataSeabedImplAccessor : ImplAccessor<IImplCalibrationFactorData>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// <para><b>This constructor is only available to this package.</b></para>
        /// </summary>
        /// <param name="dataSource">The data source to retrieve data from.</param>
        /// <param name="host">The host to register this object with.</param>
        /// <param name="associationService">The CDO association service.</param>
        CalibrationFactorDataSeabedImplAccessor(OdtDataSource dataSource, global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        : base((IStructuredDataSource) dataSource, host, associationService)
        {
            // Subscribed in the constructor so that every removal raised by the base accessor
            // reaches HandleImplRemoving, where the facade accessor can veto it. Without this
            // line, records would be removed without asking the facade accessor.
            ImplRemoving += HandleImplRemoving;
        }

        /// <summary>
        /// One data model type shared by all instances and built from the transformation's target
        /// type name. The same name is used as the entity in every query below, so they must stay
        /// consistent.
        /// </summary>
        private static StringDataModelType ms_DataModelType = new StringDataModelType(Velroren.Production.Engineering.Model.Infrastructure.Streamline.Transformation.CalibrationFactorTransformation.TARGET_TYPE);
        protected override StringDataModelType DataModelType
        {
            get { return ms_DataModelType; }
        }


        /// <summary>
        /// Exposes the base class's OnImplRemoving to other code in the assembly, bypassing any
        /// override in this class. It returns the base result unchanged.
        /// </summary>
        internal bool BaseOnImplRemoving(IImplCalibrationFactorData impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// Because the constructor is private, this is the only way for code outside the class to
        /// get an accessor. It passes the same three arguments straight through.
        /// </summary>
        internal static CalibrationFactorDataSeabedImplAccessor Create(OdtDataSource dataSource, global::Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new CalibrationFactorDataSeabedImplAccessor(dataSource, host, associationService);
        }
        /// <summary>
        /// Explicit interface member that lets callers holding the accessor as a generic model item
        /// accessor look up by durable id. It forwards to the typed GetImpl, whose result is
        /// returned as IImplModelItem.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return GetImpl(id);
        }
        /// <summary>
        /// Maps a facade property name to the part and attribute names held by the store. Every
        /// mapping here uses the root record, so partName is null, and each mapping yields exactly
        /// one attribute. Three properties are renamed: CALIBRATION_FACTOR_DATA reads SOURCE,
        /// FACTORS reads SET_CONSTRAINT_VALUES and TARGET reads TARGET_NAMES. The others keep their
        /// own names. The == checks on strings compare content, not references.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out System.Collections.Generic.IList<string> attributeNames)
        {
            if (Cdo.AttributeNames.MIN == propertyName)
            {
                partName = null;
                attributeNames = new string[]{Cdo.AttributeNames.MIN};
                return true;
            }
            if (Cdo.AttributeNames.MAX == propertyName)
            {
                partName = null;
                attributeNames = new string[]{Cdo.AttributeNames.MAX};
                return true;
            }
            if (Cdo.AttributeNames.FACTOR == propertyName)
            {
                partName = null;
                attributeNames = new string[]{Cdo.AttributeNames.FACTOR};
                return true;
            }
            if (Cdo.AttributeNames.ECLIPSE_ID == propertyName)
            {
                partName = null;
                attributeNames = new string[]{Cdo.AttributeNames.ECLIPSE_ID};
                return true;
            }
            // Example of a renamed property: asking for CALIBRATION_FACTOR_DATA returns true, with
            // partName null and attributeNames holding only SOURCE.
            if (Cdo.AttributeNames.CALIBRATION_FACTOR_DATA == propertyName)
            {
                partName = null;
                attributeNames = new string[]{Cdo.AttributeNames.SOURCE};
                return true;
            }
            if (Cdo.AttributeNames.FACTORS == propertyName)
            {
                partName = null;
                attributeNames = new string[]{Cdo.AttributeNames.SET_CONSTRAINT_VALUES};
                return true;
            }
            if (Cdo.AttributeNames.TARGET == propertyName)
            {
                partName = null;
                attributeNames = new string[]{Cdo.AttributeNames.TARGET_NAMES};
                return true;
            }
            if (Cdo.AttributeNames.NAME == propertyName)
            {
                partName = null;
                attributeNames = new string[]{Cdo.AttributeNames.NAME};
                return true;
            }
            // Names not matched above are resolved by the base class, which then sets both out
            // values and the result.
            return base.GetPartAndAttributeForProperty( propertyName, out partName, out attributeNames);
        }
        /// <summary>
        /// Adds no part conditions for this type. It resolves the subject table reference for the
        /// target entity and returns an empty array. It adds nothing to the conditions, joins,
        /// parameter bindings or other attribute lists.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory, ImplAccessor<IImplCalibrationFactorData>.GetSimpleTableReference getSimpleTableReference, System.Collections.Generic.IDictionary<string, global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference> tableReferences, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IJoinedTableReference> joins, System.Collections.Generic.IList<string> otherAttributes)
        {
            IEntityDefinition subjectEntity = metaModel.GetEntity(Velroren.Production.Engineering.Model.Infrastructure.Streamline.Transformation.CalibrationFactorTransformation.TARGET_TYPE);
            ISimpleTableReference primaryTableReference = getSimpleTableReference( Cdo.EntityNames.SUBJECT, subjectEntity);
            return new string[0];
        }
        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return HasImpl(id);
        }

        /// <summary>
        /// Event handler for removals. It converts the implementation to its CalibrationFactorData
        /// facade, then asks that facade's accessor through OnFacadeDeleting whether deletion may
        /// go ahead. A false answer marks the event cancelled. When no facade is returned, the
        /// removal is not cancelled. The cast on the accessor throws if the admin hands back an
        /// accessor of another type.
        /// </summary>
        private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplCalibrationFactorData> e)
        {
            CalibrationFactorData calibrationfactordata = this.Host.Admin.ToFacade<CalibrationFactorData>(e.Impl);
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<CalibrationFactorData, IImplCalibrationFactorData> calibrationfactorAccessor = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.Accessor<CalibrationFactorData, IImplCalibrationFactorData>)
            this.Host.Admin.GetFacadeAccessor(e.Impl);
            // The null check on the facade comes first and && short-circuits, so OnFacadeDeleting
            // is never called with a null facade.
            if ((calibrationfactordata != null) && (!calibrationfactorAccessor.OnFacadeDeleting(calibrationfactordata)))
            {
                e.SetCancelled();
            }
        }

        /// <summary>
        /// Builds a new implementation from init value pairs, sharing this accessor's cache and
        /// data source. Unlike the overload below, it neither registers the result in ImplCache nor
        /// creates its facade here.
        /// </summary>
        protected override IImplCalibrationFactorData MakeNewImpl(object[] initValuePairs)
        {
            return new CalibrationFactorDataSeabedImpl(Cache, this, DataSource, initValuePairs);
        }
        /// <summary>
        /// Wraps an existing store record, given as its root part, in an implementation. The result
        /// is registered in ImplCache and its facade is created straight away, so later lookups
        /// find both. The facade returned by ToFacade is not used here.
        /// </summary>
        protected override IImplCalibrationFactorData MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The root part is cast to DataObject first and then to IDictionaryObject. The first
            // cast throws if the object is not a DataObject.
            IImplCalibrationFactorData result = new CalibrationFactorDataSeabedImpl(Cache, this, DataSource, (IDictionaryObject) (DataObject) rootPart);
            ImplCache.Register(result);
            Host.Admin.ToFacade<CalibrationFactorData>( (IDomainObjectImpl) result);
            return result;
        }

        /// <summary>
        /// Explicit interface form of the root-part factory. It returns the same registered
        /// implementation as the protected overload.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }
        /// <summary>
        /// Each call returns a new processor instance bound to the given meta model.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel)
        {
            return new CalibrationFactorDataSeabedImplAccessor.QueryProcessor( metaModel);
        }
        /// <summary>
        /// Deletion runs as three steps joined by &amp;&amp;, so each step runs only if the one
        /// before it succeeded. The implementation must be good, its own Delete must succeed, and
        /// only then does the base accessor remove it. If the implementation is not good, the
        /// method returns false and nothing is deleted. The cast throws for implementations that
        /// are not CalibrationFactorDataSeabedImpl.
        /// </summary>
        public override bool DeleteImpl(IImplCalibrationFactorData impl)
        {
            return (impl.IsGood && ((CalibrationFactorDataSeabedImpl) impl).Delete() && base.DeleteImpl( impl));
        }

        /// <summary>
        /// <para><b>CalibrationFactorDataSeabedImplAccessor::QueryProcessor</b> is the implementation query processor for this accessor.</para>
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// The only concrete subtype this processor reports, the same target type name used as
            /// its root entity.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[]{Velroren.Production.Engineering.Model.Infrastructure.Streamline.Transformation.CalibrationFactorTransformation.TARGET_TYPE};
            /// <summary>
            /// <para><b>This constructor is only available to this package.</b></para>
            /// </summary>
            public QueryProcessor(global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel)
                : base(metaModel)
            {}
            /// <summary>
            /// Entity name the base processor queries from. It matches the data model type of the
            /// outer accessor.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return Velroren.Production.Engineering.Model.Infrastructure.Streamline.Transformation.CalibrationFactorTransformation.TARGET_TYPE; }
            }
            protected override string[] GetConcreteSubtypeNames()
            {
                return QueryProcessor.ms_ConcreteSubtypeNames;
            }
            /// <summary>
            /// Builds the predicate on the FACTOR attribute of the subject table. IS_NULL and
            /// IS_NOT_NULL become a unary predicate that takes no parameter. Other operators,
            /// except BETWEEN and NOT_BETWEEN, become a binary predicate whose parameter operand
            /// uses the current count of parameterBindings as its index. The value is then appended
            /// at that index. Example: with two bindings already present, the operand refers to
            /// index 2 and the new value becomes element 2.
            /// </summary>
            protected global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetFactor(CalibrationFactorDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference stableref_0 = GetSimpleTableReference(Cdo.EntityNames.SUBJECT, Model.GetEntity(Velroren.Production.Engineering.Model.Infrastructure.Streamline.Transformation.CalibrationFactorTransformation.TARGET_TYPE));
                if ((criteria.Factor.Operator == PredicateOperator.IS_NULL) || (criteria.Factor.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(stableref_0.QueryEntity.GetAttribute(Cdo.AttributeNames.FACTOR), stableref_0), criteria.Factor.Operator);
                    return conditional;
                }
                if ((criteria.Factor.Operator != PredicateOperator.BETWEEN) && (criteria.Factor.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(stableref_0.QueryEntity.GetAttribute(Cdo.AttributeNames.FACTOR), stableref_0), criteria.Factor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Cdo.ParameterNames.FACTOR));
                    // A set constraint takes priority over the singleton value. The set is cast to
                    // double[], so it must hold doubles.
                    if (criteria.Factor.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.Factor.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Factor.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// Same shape as GetFactor, applied to the MAX attribute and criteria.Max. The value is
            /// bound as a double at the next parameter index.
            /// </summary>
            protected global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetMax(CalibrationFactorDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference stableref_0 = GetSimpleTableReference(Cdo.EntityNames.SUBJECT, Model.GetEntity(Velroren.Production.Engineering.Model.Infrastructure.Streamline.Transformation.CalibrationFactorTransformation.TARGET_TYPE));
                if ((criteria.Max.Operator == PredicateOperator.IS_NULL) || (criteria.Max.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(stableref_0.QueryEntity.GetAttribute(Cdo.AttributeNames.MAX), stableref_0), criteria.Max.Operator);
                    return conditional;
                }
                if ((criteria.Max.Operator != PredicateOperator.BETWEEN) && (criteria.Max.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(stableref_0.QueryEntity.GetAttribute(Cdo.AttributeNames.MAX), stableref_0), criteria.Max.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Cdo.ParameterNames.FACTOR));
                    if (criteria.Max.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.Max.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Max.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// Same shape as GetFactor, applied to the MIN attribute and criteria.Min. The value is
            /// bound as a double at the next parameter index.
            /// </summary>
            protected global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetMin(CalibrationFactorDataAccessor.QueryCriteria criteria, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional conditional = null;
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference stableref_0 = GetSimpleTableReference(Cdo.EntityNames.SUBJECT, Model.GetEntity(Velroren.Production.Engineering.Model.Infrastructure.Streamline.Transformation.CalibrationFactorTransformation.TARGET_TYPE));
                if ((criteria.Min.Operator == PredicateOperator.IS_NULL) || (criteria.Min.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(stableref_0.QueryEntity.GetAttribute(Cdo.AttributeNames.MIN), stableref_0), criteria.Min.Operator);
                    return conditional;
                }
                if ((criteria.Min.Operator != PredicateOperator.BETWEEN) && (criteria.Min.Operator != PredicateOperator.NOT_BETWEEN))
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(stableref_0.QueryEntity.GetAttribute(Cdo.AttributeNames.MIN), stableref_0), criteria.Min.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, Cdo.ParameterNames.FACTOR));
                    if (criteria.Min.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.Min.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Min.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// The primary key is the single ECLIPSE_ID attribute on the subject table, returned as
            /// a one-element operand array.
            /// </summary>
            public override global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IOperand[] GetPrimaryKeyAttributes()
            {
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition entitydefinition_0 = Model.GetEntity(Velroren.Production.Engineering.Model.Infrastructure.Streamline.Transformation.CalibrationFactorTransformation.TARGET_TYPE);
                return new IOperand[]{StarfishQueryFactory.CreateAttributeOperand(entitydefinition_0.GetAttribute(Cdo.AttributeNames.ECLIPSE_ID), GetSimpleTableReference(Cdo.EntityNames.SUBJECT, entitydefinition_0))};
            }
            /// <summary>
            /// Translates this type's criteria into conditions, parameter bindings and ordering.
            /// Min, Max and Factor are each handled only when present. A present field with a null
            /// operator still adds its ordering but no condition. The order of handling fixes the
            /// parameter indices. Example: with all three set to binary operators and n bindings on
            /// entry, Min binds index n, Max n+1 and Factor n+2. The base processor then handles
            /// the inherited criteria, and its result is returned. The cast throws if the criteria
            /// belong to another type.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional> conditions, System.Collections.Generic.IList<global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
            {
                global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
                CalibrationFactorDataAccessor.QueryCriteria criteria = (CalibrationFactorDataAccessor.QueryCriteria) xcriteria;
                bool flag = true;
                IEntityDefinition stmtentity_0;
                ISimpleTableReference stableref_0;
                if (criteria.Min != null)
                {
                    if (criteria.Min.Operator != null)
                    {
                        AddIfNonNull(conditions, GetMin( criteria,  parameterBindings));
                    }
                    ISimpleTableReference querystabref_0 = GetSimpleTableReference(Cdo.EntityNames.SUBJECT, Model.GetEntity(Velroren.Production.Engineering.Model.Infrastructure.Streamline.Transformation.CalibrationFactorTransformation.TARGET_TYPE));
                    // Ordering on MIN is requested whether or not an operator is set, using the
                    // field's own Ordering and OrderRank.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(querystabref_0.QueryEntity.GetAttribute(Cdo.AttributeNames.MIN), querystabref_0), criteria.Min.Ordering, criteria.Min.OrderRank);
                }
                if (criteria.Max != null)
                {
                    if (criteria.Max.Operator != null)
                    {
                        AddIfNonNull(conditions, GetMax( criteria,  parameterBindings));
                    }
                    ISimpleTableReference querystabref_1 = GetSimpleTableReference(Cdo.EntityNames.SUBJECT, Model.GetEntity(Velroren.Production.Engineering.Model.Infrastructure.Streamline.Transformation.CalibrationFactorTransformation.TARGET_TYPE));
                    // Ordering on MAX follows the same rule as MIN, applied after it.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(querystabref_1.QueryEntity.GetAttribute(Cdo.AttributeNames.MAX), querystabref_1), criteria.Max.Ordering, criteria.Max.OrderRank);
                }
                if (criteria.Factor != null)
                {
                    if (criteria.Factor.Operator != null)
                    {
                        AddIfNonNull(conditions, GetFactor( criteria,  parameterBindings));
                    }
                    ISimpleTableReference querystabref_2 = GetSimpleTableReference(Cdo.EntityNames.SUBJECT, Model.GetEntity(Velroren.Production.Engineering.Model.Infrastructure.Streamline.Transformation.CalibrationFactorTransformation.TARGET_TYPE));
                    // Ordering on FACTOR is the last of this type's three ordering requests.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(querystabref_2.QueryEntity.GetAttribute(Cdo.AttributeNames.FACTOR), querystabref_2), criteria.Factor.Ordering, criteria.Factor.OrderRank);
                }
                // Called after this type's own conditions, so bindings for inherited criteria come
                // after those for MIN, MAX and FACTOR.
                flag = base.MakeQueryFromCriteria(xcriteria,  conditions,  parameterBindings);
                // After the base call, the subject entry in TableReferences is replaced with a new
                // simple table reference for the target entity under the subject alias.
                TableReferences[Cdo.EntityNames.SUBJECT] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(Velroren.Production.Engineering.Model.Infrastructure.Streamline.Transformation.CalibrationFactorTransformation.TARGET_TYPE), Cdo.EntityNames.SUBJECT);
                stmtentity_0 = Model.GetEntity(Velroren.Production.Engineering.Model.Infrastructure.Streamline.Transformation.CalibrationFactorTransformation.TARGET_TYPE);
                stableref_0 = GetSimpleTableReference(Cdo.EntityNames.SUBJECT, stmtentity_0);
                return flag;
            }
        }
    }
}
