/*
 * Maps the ScalarDataItem entity onto the Seabed store. The accessor creates, finds, checks and
 * deletes ScalarDataItem impls, and its explicit interface members serve the same impls where
 * UnstructureDataItem or DataItem accessors are expected. Domain property names are translated to
 * store attribute names, and several alias properties resolve to DataItemId, ItemName or
 * ElementId. Queries are built by the nested QueryProcessor, which turns each filled field of a
 * ScalarDataItemAccessor.QueryCriteria into a predicate, a parameter binding and an optional
 * ordering, then lets its UnstructureDataItem base add the inherited criteria. Removal goes
 * through the ImplRemoving event, where the facade accessor may refuse it, while DeleteImpl runs
 * the impl's own Delete before the base deletion.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Accessor for ScalarDataItem impls in the Seabed store. Because the constructor is private,
    /// instances are obtained only through Create, and each instance wires its own ImplRemoving
    /// handler when it is constructed.
    /// </summary>
    [System.ComponentModel.Description("<b>ScalarDataItemSeabedImplAccessor</b> is the implementation accessor for IImplScalarDataItem mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public class ScalarDataItemSeabedImplAccessor : ImplAccessor<IImplScalarDataItem>, IAbstractEntityImplAccessor<IImplUnstructureDataItem>, IAbstractEntityImplAccessor<IImplDataItem>
    {
        #region class members

        /// <summary>
        /// default DataModelType for the impl class, it's a constant.
        /// </summary>
        private static StringDataModelType ms_ConcreteDataModelType = new StringDataModelType("ScalarDataItem");

        /// <summary>
        /// Every instance reports the one shared static StringDataModelType for ScalarDataItem, so
        /// all accessors of this class agree on the model type without a per-instance allocation.
        /// </summary>
        protected override StringDataModelType DataModelType { get { return ms_ConcreteDataModelType; } }

        #endregion
        
        /// <summary>
        /// Constructor for Implementation class. 
        /// </summary>
        /// <param name="dataSource">DataSource</param>
        private ScalarDataItemSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
            : base(dataSource, host, associationService)
        {
            // Subscribing here, before Create hands the accessor out, makes sure removals raised
            // through ImplRemoving on this accessor reach OnImplRemoving, where the facade
            // accessor may cancel them.
            ImplRemoving += OnImplRemoving;
        }

        /// <summary>
        /// Internal entry point that forwards the impl to the inherited single-argument
        /// OnImplRemoving and returns its bool unchanged.
        /// </summary>
        internal bool MYOnImplRemoving(IImplScalarDataItem impl)
        {
            return OnImplRemoving(impl); // no ImplCache coherency to manage when another accessor is being used
        }

        #region Implementation of simple query related

        /// <summary>
        /// Sole way to build an instance, since the constructor is private; each call makes a new
        /// accessor with its own removal subscription.
        /// </summary>
        internal static ScalarDataItemSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new ScalarDataItemSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Explicit implementation that lets this accessor answer lookups for the DataItem
        /// abstraction; it delegates to the class's own GetImpl, and the IImplScalarDataItem result
        /// is converted implicitly to IImplDataItem.
        /// </summary>
        IImplDataItem IAbstractEntityImplAccessor<IImplDataItem>.GetImpl(DurableId implId)
        {
            return GetImpl(implId);
        }
        /// <summary>
        /// Same delegation for callers holding the UnstructureDataItem abstraction, so both
        /// abstractions see the same impl for a given DurableId.
        /// </summary>
        IImplUnstructureDataItem IAbstractEntityImplAccessor<IImplUnstructureDataItem>.GetImpl(DurableId implId)
        {
            return GetImpl(implId);
        }

        /// <summary>
        /// Resolves a domain property name to the store part and attribute holding it. Every name
        /// handled here yields a null partName and exactly one attribute name. The match is an
        /// exact, case-sensitive string comparison, so "doublevalue" would fall through to the
        /// base. Names not handled here go to the base implementation, which then fills the out
        /// parameters and decides the return value.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("DoubleValue" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "DoubleValue" };
                return true;
            }
            if ("IntegerValue" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "IntegerValue" };
                return true;
            }
            if ("NumberOfValue" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "NumberOfValue" };
                return true;
            }
            if ("StringValue" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "StringValue" };
                return true;
            }
            if ("ItemValueMeasurement" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ItemValueMeasurement" };
                return true;
            }
            if ("ItemName" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ItemName" };
                return true;
            }
            if ("ItemUom" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ItemUom" };
                return true;
            }
            if ("DataItemId" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "DataItemId" };
                return true;
            }
            // Alias property: geometryElementDataId reads the same DataItemId attribute as
            // DataItemId and modelGroupDataItems_DataItemId, so a query on any of these names
            // targets one attribute.
            if ("geometryElementDataId" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "DataItemId" };
                return true;
            }
            // geometryElementDataValueType is stored in ItemName, the attribute also used for
            // ItemName and modelGroupDataItems_GeoElementDataValueType.
            if ("geometryElementDataValueType" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ItemName" };
                return true;
            }
            // The modelGroupDataItems_ prefixed names map to unprefixed attributes: ElementId
            // here, and DataItemId and ItemName further down.
            if ("modelGroupDataItems_ElementId" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ElementId" };
                return true;
            }
            if ("modelGroupDataItems_DataItemId" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "DataItemId" };
                return true;
            }
            if ("ElementId" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ElementId" };
                return true;
            }
            if ("modelGroupDataItems_GeoElementDataValueType" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ItemName" };
                return true;
            }
            if ("GroupElementDataId" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "GroupElementDataId" };
                return true;
            }
            if ("HostElementType" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "HostElementType" };
                return true;
            }
            if ("HostElementId" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "HostElementId" };
                return true;
            }

            // Any property not matched above, including inherited ones, is resolved by the base
            // accessor.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Contributes no part conditions. It returns an empty array and adds nothing itself to
        /// conditions, joins, parameterBindings or otherAttributes.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(
            string partName, IModel metaModel, IStructuredQueryFactory queryFactory,
            GetSimpleTableReference getSimpleTableReference,
            IDictionary<string, ISimpleTableReference> tableReferences,
            IList<IValueOperand> parameterBindings, IList<IConditional> conditions,
            IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition queryEntity0 = metaModel.GetEntity("ScalarDataItem");
            ISimpleTableReference tableReference0 = getSimpleTableReference("ScalarDataItem", queryEntity0);

            return new string[] { };
        }

        /// <summary>
        /// Both explicit HasImpl members forward to the class's HasImpl, so the answer is the same
        /// whichever abstraction the caller holds.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplUnstructureDataItem>.HasImpl(DurableId implId)
        {
            return HasImpl(implId);
        }

        bool IAbstractEntityImplAccessor<IImplDataItem>.HasImpl(DurableId implId)
        {
            return HasImpl(implId);
        }

        #endregion

        /// <summary>
        /// Handler for ImplRemoving that maps the impl to its ScalarDataItem facade and lets the
        /// facade accessor decide. Deletion goes ahead when no facade is returned or when
        /// OnFacadeDeleting returns true; only a false answer for an existing facade cancels it.
        /// The facade accessor must be an Accessor&lt;ScalarDataItem, IImplScalarDataItem&gt;, and
        /// because the cast runs before the null check, this holds even when the facade is null.
        /// </summary>
        private void OnImplRemoving(object sender, ImplDeletingEventArgs<IImplScalarDataItem> e)
        {
            ScalarDataItem facade = Host.Admin.ToFacade<ScalarDataItem>(e.Impl); // it is possible to request a facade for an object that is not yet fully constituted
            Accessor<ScalarDataItem, IImplScalarDataItem> facadeAccessor = (Accessor<ScalarDataItem, IImplScalarDataItem>)Host.Admin.GetFacadeAccessor(e.Impl);
            if (facade != null && (!facadeAccessor.OnFacadeDeleting(facade)))
            {
                e.SetCancelled(); // cancel originating request to delete impl
            }
        }

        #region Other Methods

        #region Methods to create an implementation object and instruct the system about that creation

        /// <summary>
        /// Creates an impl from a root part for callers holding the UnstructureDataItem
        /// abstraction, going through the registering overload below.
        /// </summary>
        IImplUnstructureDataItem IAbstractEntityImplAccessor<IImplUnstructureDataItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// Builds an impl by passing initValuePairs straight to the ScalarDataItemSeabedImpl
        /// constructor. Unlike the rootPart overload, it does not register the impl with ImplCache
        /// here.
        /// </summary>
        protected override IImplScalarDataItem MakeNewImpl(object[] initValuePairs)
        {
            return new ScalarDataItemSeabedImpl(this.Cache, this, DataSource, initValuePairs);
        }

        /// <summary>
        /// Same creation path for callers holding the DataItem abstraction.
        /// </summary>
        IImplDataItem IAbstractEntityImplAccessor<IImplDataItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            return MakeNewImpl(rootPart);
        }

        /// <summary>
        /// This methods creates the impl from the given rootPart
        /// </summary>
        /// <param name="rootPart"></param>
        /// <returns></returns>
        protected override IImplScalarDataItem MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The root part is cast to DataObject, so any other IDictionaryObjectEx implementation
            // throws InvalidCastException here, before anything is registered.
            IImplScalarDataItem impl = new ScalarDataItemSeabedImpl(this.Cache, this, DataSource, (DataObject)rootPart);
            ImplCache.Register(impl); // force the impl to attach itself to domain
            ScalarDataItem scalarDataItem = Host.Admin.ToFacade<ScalarDataItem>(impl);
            return impl;
        }

        /// <summary>
        /// Each call supplies a new nested QueryProcessor bound to the given metamodel.
        /// </summary>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            return new ScalarDataItemSeabedImplAccessor.QueryProcessor(metaModel);
        }

        #endregion

        #region class QueryProcessor: inner class that defines an object that completes the implementation of query

        /// <summary>
        /// QueryProcessor is a nested class which extends AbstractQueryProcessor supplying implementations of abstract methods 
        /// as well as overriding virtual methods to generate query structures, which will be passed to metamodel when  calling GetImpl.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : UnstructureDataItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Sole entry returned by GetConcreteSubtypeNames. The same static array instance is
            /// handed out on every call and shared by all processors.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new string[] { "ScalarDataItem" };

            /// <summary>
            /// Constructor for QueryProcessor
            /// </summary>
            /// <param name="metaModel"></param>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
               
            }

			/// <summary>
			/// Root entity name for this processor's queries; it matches the entity name looked up
			/// by every query method below.
			/// </summary>
			protected override string RootEntityTypeName { get { return "ScalarDataItem"; } }

            #region setting values from criteria to querystructure

            /// <summary>
            /// Builds the filter for the BooleanValue criterion, matching booleans against the
            /// NumberOfValue attribute as integers. IS_NULL and IS_NOT_NULL give a unary predicate
            /// with no binding. BETWEEN and NOT_BETWEEN return null, so no condition results. Every
            /// other operator gives a binary predicate against one INTEGER parameter.
            /// </summary>
            protected IConditional GetBooleanValue(ScalarDataItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
               IConditional result = null;

                // Table reference for the ScalarDataItem entity, to which the attribute operand
                // below is bound.
                ISimpleTableReference tableReference0 = GetSimpleTableReference("ScalarDataItem", Model.GetEntity("ScalarDataItem"));

               
                if (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL == criteria.BooleanValue.Operator
                    || Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL == criteria.BooleanValue.Operator)
                {
                    // A null test needs no value, so the predicate is unary and parameterBindings
                    // is left untouched.
                    result = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("NumberOfValue"), tableReference0), criteria.BooleanValue.Operator);
                    return result;
                }
                if (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN != criteria.BooleanValue.Operator
                    && Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN != criteria.BooleanValue.Operator)
                {
                    // The parameter index is the binding count taken before the value is appended
                    // below, which keeps operand and value aligned. With two bindings already
                    // present, the operand gets index 2 and the value added next becomes element
                    // 2.
                    result = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("NumberOfValue"), tableReference0), criteria.BooleanValue.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "IntegerValue"));

                    // A null set means a single comparison value; otherwise the whole set is bound
                    // as one array value.
                    if (null == criteria.BooleanValue.SetConstraintValues)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ScalarDataItemSeabedImpl.ConvertToInt32Internal(
                            criteria.BooleanValue.SingletonConstraintValue))));
                    }
                    else
                    {
                        // SetConstraintValues must be a List<bool> at runtime for the cast below.
                        // Each element is turned into an Int32 by ConvertToInt32Internal so the
                        // array matches the INTEGER parameter type.
                        var setConstraintValues = new System.Int32[criteria.BooleanValue.SetConstraintValues.Count];

                        var setConstraintValuesAsList = (List<bool>)criteria.BooleanValue.SetConstraintValues;
                        for (int valueIndex = 0; valueIndex < criteria.BooleanValue.SetConstraintValues.Count; ++valueIndex)
                        {
                            setConstraintValues[valueIndex] = ScalarDataItemSeabedImpl.ConvertToInt32Internal(setConstraintValuesAsList[valueIndex]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValues)));
                    }
                    return result;
                }
                // Reached only for BETWEEN and NOT_BETWEEN, returning the initial null.
                return result;
            }

            #endregion

            #region setting subtypes

            /// <summary>
            /// Supplies the shared one-entry array of concrete subtype names to the base processor.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
            #endregion

            #region setting values from criteria to querystructure

           /// <summary>
           /// Same pattern as GetBooleanValue, but against the DoubleValue attribute with a DOUBLE
           /// parameter. A singleton double is bound directly, and a set must be a double[] at
           /// runtime for its cast.
           /// </summary>
           protected IConditional GetDoubleValue(ScalarDataItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
               IConditional result = null;

                ISimpleTableReference tableReference0 = GetSimpleTableReference("ScalarDataItem", Model.GetEntity("ScalarDataItem"));

               
                if (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL == criteria.DoubleValue.Operator
                    || Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL == criteria.DoubleValue.Operator)
                {
                    result = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("DoubleValue"), tableReference0), criteria.DoubleValue.Operator);
                    return result;
                }
                if (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN != criteria.DoubleValue.Operator
                    && Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN != criteria.DoubleValue.Operator)
                {
                    // As in every getter here, the index is the current binding count, so this
                    // operand pairs with the value appended next.
                    result = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("DoubleValue"), tableReference0), criteria.DoubleValue.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "DoubleValue"));

                    if (null == criteria.DoubleValue.SetConstraintValues)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            criteria.DoubleValue.SingletonConstraintValue)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            (double[])criteria.DoubleValue.SetConstraintValues)));
                    }
                    return result;
                }
                return result;
            }

           /// <summary>
           /// IntegerValue filter. IS_NULL and IS_NOT_NULL add no binding, BETWEEN and NOT_BETWEEN
           /// yield null, and other operators bind one INTEGER parameter; a set must be an int[] at
           /// runtime.
           /// </summary>
           protected IConditional GetIntegerValue(ScalarDataItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
               IConditional result = null;

                ISimpleTableReference tableReference0 = GetSimpleTableReference("ScalarDataItem", Model.GetEntity("ScalarDataItem"));

               
                if (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL == criteria.IntegerValue.Operator
                    || Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL == criteria.IntegerValue.Operator)
                {
                    result = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("IntegerValue"), tableReference0), criteria.IntegerValue.Operator);
                    return result;
                }
                if (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN != criteria.IntegerValue.Operator
                    && Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN != criteria.IntegerValue.Operator)
                {
                    result = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("IntegerValue"), tableReference0), criteria.IntegerValue.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "IntegerValue"));

                    if (null == criteria.IntegerValue.SetConstraintValues)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            criteria.IntegerValue.SingletonConstraintValue)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            (int[])criteria.IntegerValue.SetConstraintValues)));
                    }
                    return result;
                }
                return result;
            }

           /// <summary>
           /// Filter for the string attribute ItemValueMeasurement. When IsCaseInsensitive is set,
           /// both sides are upper-cased: the attribute through the UPPER scalar function and the
           /// bound values through ToUpper, which follows the current culture's casing rules. A
           /// criterion "mpa" is therefore bound as "MPA" and matches a stored "MPa".
           /// </summary>
           protected IConditional GetItemValueMeasurement(ScalarDataItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
               IConditional result = null;

                ISimpleTableReference tableReference0 = GetSimpleTableReference("ScalarDataItem", Model.GetEntity("ScalarDataItem"));

               
                if (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL == criteria.ItemValueMeasurement.Operator
                    || Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL == criteria.ItemValueMeasurement.Operator)
                {
                    result = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("ItemValueMeasurement"), tableReference0), criteria.ItemValueMeasurement.Operator);
                    return result;
                }
                if (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN != criteria.ItemValueMeasurement.Operator
                    && Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN != criteria.ItemValueMeasurement.Operator)
                {
                    if (criteria.ItemValueMeasurement.IsCaseInsensitive) 
                    {
                        // UPPER wraps the attribute operand so the stored value is compared after
                        // upper-casing, on the same footing as the upper-cased parameter.
                        result = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, 
                                      new IAttributeOperand[] { StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("ItemValueMeasurement"), tableReference0) }),
                            criteria.ItemValueMeasurement.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "caseinsensitive"));
                        // The singleton is upper-cased before binding, so a null
                        // SingletonConstraintValue throws NullReferenceException at ToUpper.
                        if (null == criteria.ItemValueMeasurement.SetConstraintValues)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                criteria.ItemValueMeasurement.SingletonConstraintValue.ToUpper())));
                        }
                        else
                        {
                            // Values are copied into a new array before upper-casing, which leaves
                            // the criterion's own set unchanged; a null element would throw at
                            // ToUpper.
                            string[] setConstraintValuesUpperCase = new string[criteria.ItemValueMeasurement.SetConstraintValues.Count];
                            criteria.ItemValueMeasurement.SetConstraintValues.CopyTo(setConstraintValuesUpperCase, 0);
                            for (int i = 0; i < setConstraintValuesUpperCase.Length; i++)
                            {
                                setConstraintValuesUpperCase[i] = setConstraintValuesUpperCase[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValuesUpperCase)));
                        }
                    }
                    else
                    {
                        // Case-sensitive branch: the raw attribute is compared with the values as
                        // given, and a set must be a string[] at runtime for the cast.
                        result = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("ItemValueMeasurement"), tableReference0), criteria.ItemValueMeasurement.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "caseinsensitive"));
                        if (null == criteria.ItemValueMeasurement.SetConstraintValues)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                criteria.ItemValueMeasurement.SingletonConstraintValue)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                (string[])criteria.ItemValueMeasurement.SetConstraintValues)));
                        }
                    }
                    return result;
                }
                return result;
            }

           /// <summary>
           /// Same construction as GetItemValueMeasurement, applied to the StringValue attribute,
           /// including the UPPER and ToUpper handling when IsCaseInsensitive is set.
           /// </summary>
           protected IConditional GetStringValue(ScalarDataItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
               IConditional result = null;

                ISimpleTableReference tableReference0 = GetSimpleTableReference("ScalarDataItem", Model.GetEntity("ScalarDataItem"));

               
                if (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL == criteria.StringValue.Operator
                    || Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL == criteria.StringValue.Operator)
                {
                    result = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("StringValue"), tableReference0), criteria.StringValue.Operator);
                    return result;
                }
                if (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN != criteria.StringValue.Operator
                    && Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN != criteria.StringValue.Operator)
                {
                    if (criteria.StringValue.IsCaseInsensitive) 
                    {
                        result = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, 
                                      new IAttributeOperand[] { StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("StringValue"), tableReference0) }),
                            criteria.StringValue.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "caseinsensitive"));
                        if (null == criteria.StringValue.SetConstraintValues)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                criteria.StringValue.SingletonConstraintValue.ToUpper())));
                        }
                        else
                        {
                            // The upper-cased copy again keeps the criterion's set unchanged for
                            // any later use.
                            string[] setConstraintValuesUpperCase = new string[criteria.StringValue.SetConstraintValues.Count];
                            criteria.StringValue.SetConstraintValues.CopyTo(setConstraintValuesUpperCase, 0);
                            for (int i = 0; i < setConstraintValuesUpperCase.Length; i++)
                            {
                                setConstraintValuesUpperCase[i] = setConstraintValuesUpperCase[i].ToUpper();
                            }
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(setConstraintValuesUpperCase)));
                        }
                    }
                    else
                    {
                        result = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(tableReference0.QueryEntity.GetAttribute("StringValue"), tableReference0), criteria.StringValue.Operator,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "caseinsensitive"));
                        if (null == criteria.StringValue.SetConstraintValues)
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                criteria.StringValue.SingletonConstraintValue)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                                (string[])criteria.StringValue.SetConstraintValues)));
                        }
                    }
                    return result;
                }
                return result;
            }

            #endregion

            /// <summary>
            /// Implementation of abstract method GetPrimaryKeyAttributes()
            /// It returns the id attributes of structured query factory
            /// </summary>
            /// <returns></returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The primary key is the single DataItemId attribute of the ScalarDataItem table
                // reference, returned as a one-element operand array.
                IEntityDefinition queryEntity0 = Model.GetEntity("ScalarDataItem");
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(
                    queryEntity0.GetAttribute("DataItemId"), GetSimpleTableReference("ScalarDataItem", queryEntity0)) };
            }

            /// <summary>
            /// Implementation of abstract method MakeQueryFromCriteria(IStructuredQuery query, AbstractQueryCriteria xcriteria)
            /// Depending on the criteria attributes will be added to the query structure.
            /// </summary>
            /// <param name="xcriteria">XCriteria</param>
            /// <param name="conditions"></param>
            /// <param name="parameterBindings"></param>
            /// <returns></returns>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria,
                IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
                // The cast requires a ScalarDataItemAccessor.QueryCriteria; any other
                // AbstractQueryCriteria throws InvalidCastException.
                Velroren.Production.Engineering.Model.StandardDomain.ScalarDataItemAccessor.QueryCriteria criteria =
                    (ScalarDataItemAccessor.QueryCriteria)xcriteria;
                bool moreToQueryWithCriteria = true;
                
                #region make queries from criteria

                // Fields are handled in a fixed order: DoubleValue, IntegerValue, BooleanValue,
                // StringValue and ItemValueMeasurement, then the base fields. Each predicate takes
                // the next parameter index, so this order fixes the binding positions. Starting
                // from an empty list, a DoubleValue equality plus a case-insensitive StringValue
                // of "abc" yields the double at index 0 and "ABC" at index 1.
                if (null != criteria.DoubleValue)
                {
                    // A field without an operator adds no condition, but it can still order the
                    // results below.
                    if (null != criteria.DoubleValue.Operator)
                    {
                        // AddIfNonNull receives the getter's result, which is null for BETWEEN and
                        // NOT_BETWEEN.
                        AddIfNonNull(conditions, GetDoubleValue(criteria, parameterBindings));
                    }
                    // Ordering uses the same attribute as the filter and receives the field's
                    // Ordering and OrderRank whether or not an operator was set.
                    ISimpleTableReference tableReference0 = GetSimpleTableReference("ScalarDataItem", Model.GetEntity("ScalarDataItem"));

                    // ordering +
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                        tableReference0.QueryEntity.GetAttribute("DoubleValue"),
                        tableReference0), criteria.DoubleValue.Ordering, criteria.DoubleValue.OrderRank);
                    // ordering -
                }
                if (null != criteria.IntegerValue)
                {
                    if (null != criteria.IntegerValue.Operator)
                    {
                        AddIfNonNull(conditions, GetIntegerValue(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableReference0 = GetSimpleTableReference("ScalarDataItem", Model.GetEntity("ScalarDataItem"));

                    // ordering +
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                        tableReference0.QueryEntity.GetAttribute("IntegerValue"),
                        tableReference0), criteria.IntegerValue.Ordering, criteria.IntegerValue.OrderRank);
                    // ordering -
                }
                // BooleanValue filters and orders on NumberOfValue, matching GetBooleanValue.
                if (null != criteria.BooleanValue)
                {
                    if (null != criteria.BooleanValue.Operator)
                    {
                        AddIfNonNull(conditions, GetBooleanValue(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableReference0 = GetSimpleTableReference("ScalarDataItem", Model.GetEntity("ScalarDataItem"));

                    // ordering +
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                        tableReference0.QueryEntity.GetAttribute("NumberOfValue"),
                        tableReference0), criteria.BooleanValue.Ordering, criteria.BooleanValue.OrderRank);
                    // ordering -
                }
                if (null != criteria.StringValue)
                {
                    if (null != criteria.StringValue.Operator)
                    {
                        AddIfNonNull(conditions, GetStringValue(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableReference0 = GetSimpleTableReference("ScalarDataItem", Model.GetEntity("ScalarDataItem"));

                    // ordering +
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                        tableReference0.QueryEntity.GetAttribute("StringValue"),
                        tableReference0), criteria.StringValue.Ordering, criteria.StringValue.OrderRank);
                    // ordering -
                }
                if (null != criteria.ItemValueMeasurement)
                {
                    if (null != criteria.ItemValueMeasurement.Operator)
                    {
                        AddIfNonNull(conditions, GetItemValueMeasurement(criteria, parameterBindings));
                    }
                    ISimpleTableReference tableReference0 = GetSimpleTableReference("ScalarDataItem", Model.GetEntity("ScalarDataItem"));

                    // ordering +
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                        tableReference0.QueryEntity.GetAttribute("ItemValueMeasurement"),
                        tableReference0), criteria.ItemValueMeasurement.Ordering, criteria.ItemValueMeasurement.OrderRank);
                    // ordering -
                }
                
                // The UnstructureDataItem base processor then adds its own criteria after these
                // fields, continuing the same binding list, and its return value becomes this
                // method's result.
                moreToQueryWithCriteria = base.MakeQueryFromCriteria(
                    xcriteria, conditions, parameterBindings);
                #endregion
                #region initialize simple table references

                // Stores a newly created simple table reference for ScalarDataItem under that key
                // after all conditions are built, replacing any entry already stored there.
                TableReferences["ScalarDataItem"] =
                StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity("ScalarDataItem"), "ScalarDataItem");

                IEntityDefinition queryEntity0 = Model.GetEntity("ScalarDataItem");
                ISimpleTableReference tableReference = GetSimpleTableReference("ScalarDataItem", queryEntity0);

                #endregion

                return moreToQueryWithCriteria;
            }
        }
        #endregion

        /// <summary>
        /// Deletion runs in short-circuit order. An impl that is not IsGood returns false at once;
        /// otherwise the Seabed impl's own Delete runs, and the base DeleteImpl runs only if that
        /// succeeded. The impl must be a ScalarDataItemSeabedImpl, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public override bool DeleteImpl(IImplScalarDataItem impl)
        {
            return impl.IsGood &&
                ((ScalarDataItemSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }

        #endregion

    }
}
