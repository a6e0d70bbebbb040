/*
 * Maps multiphase booster domain objects onto the Seabed data store. It builds implementation
 * objects from a stored root part or from init value pairs, deletes them, translates property
 * names into storage attribute names, and turns booster query criteria into query conditions
 * through the nested QueryProcessor. A query runs through MakeQueryFromCriteria: each range member
 * that is present (Power, Pressure, PressureDifferential, PressureRatio), then the parameter-bag
 * members, then the base equipment processor. All of them append to one shared list of conditions
 * and one shared list of parameter bindings, and every placeholder index is taken from the current
 * length of that binding list. The constructor hooks ImplRemoving so that the facade accessor can
 * veto a removal. Explicit interface members forward to the typed members, so the same accessor
 * also answers as an equipment, named item or model item accessor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>MultiphaseBoosterSeabedImplAccessor</b> is the implementation accessor for IImplMultiphaseBooster mapped to
    /// the Seabed data store.
    /// </summary>
    [Description("<b>MultiphaseBoosterSeabedImplAccessor</b> is the implementation accessor for IImplMultiphaseBooster mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage()]
    public class MultiphaseBoosterSeabedImplAccessor : ImplAccessor<IImplMultiphaseBooster>,
        IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>,
        IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region Type-specific Members

        /// <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor.DataModelType"/>
        protected override StringDataModelType DataModelType
        {
            // Hands back the single static instance, so every accessor of this type reports the
            // same data model type object.
            get { return m_DataModelType; }
        }

        /// <summary>
        /// Created once when the type is first used and shared by all instances; it ties this
        /// accessor to the model type named by the string.
        /// </summary>
        private static readonly StringDataModelType m_DataModelType = new StringDataModelType("MultiphaseBooster");

        /// <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor.MQueryProcessor(IModel)"/>
        [ExcludeFromCodeCoverage()]
        internal class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            #region Construct(ion/or)

            /// <summary>
            /// Default constructor.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }

            #endregion

            #region Overridden/virtual members

            /// <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.RootEntityTypeName"/>
            protected override string RootEntityTypeName
            {
                // Every Model.GetEntity(RootEntityTypeName) call in this processor resolves
                // through this name. Table references and attribute lookups therefore target the
                // booster entity and not the entity of the inherited equipment processor.
                get { return StandardMetaModel.MultiphaseBoosterEntityName; }
            }

            /// <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.GetConcreteSubtypeNames"/>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the shared static array itself rather than a copy, so a caller that
                // writes into it changes it for every processor; it holds only the booster entity
                // name.
                return ms_ConcreteSubtypeNames;
            }

            protected IConditional GetDefinedParameterBags(MultiphaseBoosterAccessor.QueryCriteria criteria,
                                                           IList<IValueOperand> parameterBindings)
            {
                // Subquery on this accessor's metamodel entity.
                IEntityDefinition thisEntity = Model.GetEntity(RootEntityTypeName);
                // Ensure test for BoosterParameterBag is against same table reference.
                ISimpleTableReference thisSimpleTableReference = GetSimpleTableReference(
                    MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable, thisEntity);
                IModel qmodel = this.Model;
                return null;

            }

            /// <summary>
            /// Builds the filter for the Power range member. IS_NULL and IS_NOT_NULL give a unary
            /// predicate with no binding. Any other operator except BETWEEN and NOT_BETWEEN gives a
            /// binary predicate against a DOUBLE placeholder, and the matching value is appended
            /// right after. Example: with two bindings already present, the placeholder gets index
            /// 2 and the power value becomes bindings[2].
            /// </summary>
            protected IConditional GetPower(MultiphaseBoosterAccessor.QueryCriteria criteria,
                                            IList<IValueOperand> parameterBindings)
            {
                IConditional rtnConditional = null;
                // Uses the majorSqlTable alias, the same alias the rest of the processor uses for
                // the booster table, so this predicate and the ordering added by the caller point
                // at one table reference.
                ISimpleTableReference tableRef = GetSimpleTableReference(
                    MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable,
                    Model.GetEntity(RootEntityTypeName));
                // Null tests compare against no value, so this branch returns without touching
                // parameterBindings. Adding a binding here would push every later placeholder
                // index one off its value.
                if (criteria.Power.Operator == PredicateOperator.IS_NULL ||
                    criteria.Power.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    rtnConditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tableRef.QueryEntity.GetAttribute(StandardMetaModel.PowerAttributeName),
                            tableRef), criteria.Power.Operator);
                    return rtnConditional;
                }

                // Every operator that is not a null test and not a range pair lands here,
                // including EQUAL_TO, comparisons, IN and NOT_IN.
                if (criteria.Power.Operator != PredicateOperator.BETWEEN &&
                    criteria.Power.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // parameterBindings.Count is read when the placeholder is created, before the
                    // Add below. If the Add moved above this call, the placeholder would point one
                    // past its own value.
                    rtnConditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                tableRef.QueryEntity.GetAttribute(StandardMetaModel.PowerAttributeName), tableRef),
                                criteria.Power.Operator,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
                                                                            QueryDataTypes.DOUBLE, 
                                                                            StandardMetaModel.PowerAttributeName));
                    // A set value, as used with IN, is bound as one array value. The explicit cast
                    // needs the stored set to be a double[] at run time; any other collection type
                    // throws InvalidCastException.
                    if (criteria.Power.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.Power.SetConstraintValues)));                        
                    }
                    else
                    {
                        // With no set, the single scalar value fills the placeholder created
                        // above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.Power.SingletonConstraintValue)));    
                    }
                    return rtnConditional;
                }

                // Reached only for BETWEEN and NOT_BETWEEN. No predicate and no binding are
                // produced, and null goes back to the caller's AddIfNonNull.
                return rtnConditional;
            }

            /// <summary>
            /// Builds the Pressure filter with the same rules as GetPower. Null tests bind nothing,
            /// BETWEEN and NOT_BETWEEN return null, and every other operator gets a DOUBLE
            /// placeholder at index parameterBindings.Count, followed by its value.
            /// </summary>
            protected IConditional GetPressure(MultiphaseBoosterAccessor.QueryCriteria criteria,
                                               IList<IValueOperand> parameterBindings)
            {
                IConditional rtnConditional = null;
                ISimpleTableReference tableRef = GetSimpleTableReference(
                    MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable,
                    Model.GetEntity(RootEntityTypeName));
                // Unary null test; parameterBindings stays unchanged, so later placeholders keep
                // their indices.
                if (criteria.Pressure.Operator == PredicateOperator.IS_NULL ||
                    criteria.Pressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    rtnConditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tableRef.QueryEntity.GetAttribute(StandardMetaModel.PressureAttributeName),
                            tableRef), criteria.Pressure.Operator);
                    return rtnConditional;
                }

                if (criteria.Pressure.Operator != PredicateOperator.BETWEEN &&
                    criteria.Pressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is fixed here from the binding count before the value
                    // is appended below, which keeps index and position equal.
                    rtnConditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                tableRef.QueryEntity.GetAttribute(StandardMetaModel.PressureAttributeName), tableRef),
                                criteria.Pressure.Operator,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
                                                                            QueryDataTypes.DOUBLE, 
                                                                            StandardMetaModel.PressureAttributeName));
                    // The set is bound as one double array; the cast throws if the set is stored
                    // as any other type.
                    if (criteria.Pressure.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.Pressure.SetConstraintValues)));                        
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.Pressure.SingletonConstraintValue)));    
                    }
                    return rtnConditional;
                }

                // Reached only for BETWEEN and NOT_BETWEEN, which produce no condition here.
                return rtnConditional;
            }

            /// <summary>
            /// Builds the PressureDifferential filter in the same three ways as GetPower: a unary
            /// predicate for null tests, null for BETWEEN and NOT_BETWEEN, and a DOUBLE placeholder
            /// plus one binding for the rest.
            /// </summary>
            protected IConditional GetPressureDifferential(MultiphaseBoosterAccessor.QueryCriteria criteria,
                                                           IList<IValueOperand> parameterBindings)
            {
                IConditional rtnConditional = null;
                ISimpleTableReference tableRef = GetSimpleTableReference(
                    MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable,
                    Model.GetEntity(RootEntityTypeName));
                // Null tests take no operand, so no value is pushed onto parameterBindings.
                if (criteria.PressureDifferential.Operator == PredicateOperator.IS_NULL ||
                    criteria.PressureDifferential.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    rtnConditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tableRef.QueryEntity.GetAttribute(StandardMetaModel.PressureDifferentialAttributeName),
                            tableRef), criteria.PressureDifferential.Operator);
                    return rtnConditional;
                }

                if (criteria.PressureDifferential.Operator != PredicateOperator.BETWEEN &&
                    criteria.PressureDifferential.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Placeholder index equals the binding count at this moment. The Add that
                    // follows fills exactly that slot.
                    rtnConditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                tableRef.QueryEntity.GetAttribute(StandardMetaModel.PressureDifferentialAttributeName),
                                tableRef),
                                criteria.PressureDifferential.Operator,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
                                                                            QueryDataTypes.DOUBLE, 
                                                                            StandardMetaModel.PressureDifferentialAttributeName));
                    // A set (for example for IN) is bound as a single double[] value; a singleton
                    // is bound otherwise.
                    if (criteria.PressureDifferential.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.PressureDifferential.SetConstraintValues)));                        
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.PressureDifferential.SingletonConstraintValue)));    
                    }
                    return rtnConditional;
                }

                // Only BETWEEN and NOT_BETWEEN arrive here; null is returned and nothing is bound.
                return rtnConditional;
            }

            /// <summary>
            /// Builds the PressureRatio filter following GetPower's pattern. The DOUBLE
            /// placeholder's index comes from the binding count, and its value is appended straight
            /// after.
            /// </summary>
            protected IConditional GetPressureRatio(MultiphaseBoosterAccessor.QueryCriteria criteria,
                                                    IList<IValueOperand> parameterBindings)
            {
                IConditional rtnConditional = null;
                ISimpleTableReference tableRef = GetSimpleTableReference(
                    MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable,
                    Model.GetEntity(RootEntityTypeName));
                // The null-test branch returns before any binding is created.
                if (criteria.PressureRatio.Operator == PredicateOperator.IS_NULL ||
                    criteria.PressureRatio.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    rtnConditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            tableRef.QueryEntity.GetAttribute(StandardMetaModel.PressureRatioAttributeName),
                            tableRef), criteria.PressureRatio.Operator);
                    return rtnConditional;
                }

                if (criteria.PressureRatio.Operator != PredicateOperator.BETWEEN &&
                    criteria.PressureRatio.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The binary predicate's placeholder is numbered before the Add below, so a
                    // ratio value bound at index n is read from bindings[n].
                    rtnConditional = StarfishQueryFactory.CreateBinaryPredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                                tableRef.QueryEntity.GetAttribute(StandardMetaModel.PressureRatioAttributeName), tableRef),
                                criteria.PressureRatio.Operator,
                                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
                                                                            QueryDataTypes.DOUBLE, 
                                                                            StandardMetaModel.PressureRatioAttributeName));
                    // The cast to double[] requires the set to be stored as that array type at run
                    // time.
                    if (criteria.PressureRatio.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[])criteria.PressureRatio.SetConstraintValues)));                        
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.PressureRatio.SingletonConstraintValue)));    
                    }
                    return rtnConditional;
                }

                // Reached only for BETWEEN and NOT_BETWEEN; no condition results.
                return rtnConditional;
            }

            /// <summary>
            /// Filters on the column that holds the selected parameter bag. Criterion values are
            /// BoosterParameterBag domain objects: each is converted to its Seabed impl, and its
            /// root part's LayoutId integer is bound as an INTEGER parameter, so the match is made
            /// on layout ids. Six operators are handled: IS_NULL, IS_NOT_NULL, EQUAL_TO,
            /// NOT_EQUAL_TO, IN and NOT_IN. Any other operator returns null, which makes
            /// MakeQueryFromCriteria stop and return false.
            /// </summary>
            protected IConditional GetSelectedParameterBag(MultiphaseBoosterAccessor.QueryCriteria criteria,
                                                           IList<IValueOperand> parameterBindings)
            {
                // Subquery on this accessor's metamodel entity.
                IEntityDefinition thisEntity = Model.GetEntity(RootEntityTypeName);
                // Ensure test for BoosterParameterBag is against same table reference.
                ISimpleTableReference thisSimpleTableReference = GetSimpleTableReference(
                    MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable, thisEntity);
                IModel qmodel = this.Model;
                // The null tests read the SelectedParameterBagTag attribute on the major table
                // reference and bind no value.
                if (criteria.SelectedParameterBag.Operator == PredicateOperator.IS_NULL)
                {
                    IConditional rtnConditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            thisEntity.GetAttribute(StandardMetaModel.SelectedParameterBagTag), thisSimpleTableReference),
                        PredicateOperator.IS_NULL);
                    return rtnConditional;
                }
                if (criteria.SelectedParameterBag.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional rtnConditional = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            thisEntity.GetAttribute(StandardMetaModel.SelectedParameterBagTag), thisSimpleTableReference),
                        PredicateOperator.IS_NOT_NULL);
                    return rtnConditional;
                }

                // A single bag is compared through its layout id. The placeholder is numbered from
                // parameterBindings.Count before the id is appended, so the two line up.
                if (criteria.SelectedParameterBag.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional rtnConditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            thisEntity.GetAttribute(StandardMetaModel.SelectedParameterBagTag), thisSimpleTableReference),
                            PredicateOperator.EQUAL_TO,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
                                                    QueryDataTypes.INTEGER, 
                                                    StandardMetaModel.SelectedParameterBagTag, 0));
                    // ToImpl needs a bag object that converts to a BoosterParameterBagSeabedImpl.
                    // The bound integer is read from that impl's root part under the LayoutId
                    // attribute, which matches the INTEGER type declared on the placeholder.
                    parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                                ToImpl<BoosterParameterBagSeabedImpl>(criteria.SelectedParameterBag.SingletonConstraintValue).
                                   GetRootPart(EntityCreateOption.NEVER).GetInt(StandardMetaModel.LayoutIdAttributeName))));
                    return rtnConditional;
                }
                // Same as EQUAL_TO with the inequality operator: one placeholder, one layout-id
                // binding.
                if (criteria.SelectedParameterBag.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional rtnConditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            thisEntity.GetAttribute(StandardMetaModel.SelectedParameterBagTag), thisSimpleTableReference),
                            PredicateOperator.NOT_EQUAL_TO,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
                                                    QueryDataTypes.INTEGER, 
                                                    StandardMetaModel.SelectedParameterBagTag, 0));
                    parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                                ToImpl<BoosterParameterBagSeabedImpl>(criteria.SelectedParameterBag.SingletonConstraintValue).
                                   GetRootPart(EntityCreateOption.NEVER).GetInt(StandardMetaModel.LayoutIdAttributeName))));
                    return rtnConditional;
                }
                // IN uses one placeholder for the whole list; the whole id array is bound as a
                // single value.
                if (criteria.SelectedParameterBag.Operator == PredicateOperator.IN)
                {
                    IConditional rtnConditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            thisEntity.GetAttribute(StandardMetaModel.SelectedParameterBagTag), thisSimpleTableReference),
                            PredicateOperator.IN,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
                                                    QueryDataTypes.INTEGER, 
                                                    StandardMetaModel.SelectedParameterBagTag, 0));
                    // Each bag in the set is mapped, in order, to its layout id. Example: bags
                    // with layout ids 4, 9 and 12 bind the single value {4, 9, 12} at one index.
                    // The cast needs the set to be an IList<BoosterParameterBag>.
                    if (criteria.SelectedParameterBag.SetConstraintValues != null)
                    {
                        int[] layoutIds = new int[criteria.SelectedParameterBag.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.SelectedParameterBag.SetConstraintValues.Count; i++)
                        {
                            layoutIds[i] = ToImpl<BoosterParameterBagSeabedImpl>(
                                ((IList<BoosterParameterBag>)criteria.SelectedParameterBag.SetConstraintValues)[i]).GetRootPart(
                                    EntityCreateOption.NEVER).GetInt(StandardMetaModel.LayoutIdAttributeName);
                        }
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(layoutIds)));
                    }
                    else
                    {
                        // With no set, IN binds the single bag's layout id as a scalar.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                               ToImpl<BoosterParameterBagSeabedImpl>(criteria.SelectedParameterBag.SingletonConstraintValue).
                                   GetRootPart(EntityCreateOption.NEVER).GetInt(StandardMetaModel.LayoutIdAttributeName))));    
                    }
                    return rtnConditional;
                }
                // NOT_IN mirrors IN: a list of layout ids, or a single id when no set is given,
                // bound at one placeholder.
                if (criteria.SelectedParameterBag.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional rtnConditional = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            thisEntity.GetAttribute(StandardMetaModel.SelectedParameterBagTag), thisSimpleTableReference),
                            PredicateOperator.NOT_IN,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, 
                                                    QueryDataTypes.INTEGER, 
                                                    StandardMetaModel.SelectedParameterBagTag, 0));
                    if (criteria.SelectedParameterBag.SetConstraintValues != null)
                    {
                        int[] layoutIds = new int[criteria.SelectedParameterBag.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.SelectedParameterBag.SetConstraintValues.Count; i++)
                        {
                            layoutIds[i] = ToImpl<BoosterParameterBagSeabedImpl>(
                                ((IList<BoosterParameterBag>)criteria.SelectedParameterBag.SetConstraintValues)[i]).GetRootPart(
                                    EntityCreateOption.NEVER).GetInt(StandardMetaModel.LayoutIdAttributeName);
                        }
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(layoutIds)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                               ToImpl<BoosterParameterBagSeabedImpl>(criteria.SelectedParameterBag.SingletonConstraintValue).
                                   GetRootPart(EntityCreateOption.NEVER).GetInt(StandardMetaModel.LayoutIdAttributeName))));    
                    }
                    return rtnConditional;
                }
                // Every operator not tested above, such as LESS_THAN or BETWEEN, falls through to
                // null. The caller treats that as a query it cannot build.
                return null;
            }

            #endregion Overridden/virtual members

            #region AbstractContractProcessor implementation

            /// <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.GetPrimaryKeyAttributes"/>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // The primary key is the Id attribute of the booster entity read through the
                // majorSqlTable alias, returned as a one-element operand array.
                IEntityDefinition equipmentEntity = Model.GetEntity(StandardMetaModel.MultiphaseBoosterEntityName);
                return new [] {
                        StarfishQueryFactory.CreateAttributeOperand(
                            equipmentEntity.GetAttribute(StandardMetaModel.IdAttributeName),
                                GetSimpleTableReference(MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable, equipmentEntity))};
            }

            // delegate select predicate(conditions, as well as support table references and parameter bindings) to a QueryModel
            /// <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor.MakeQueryFromCriteria"/>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions,
                                                       IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory sfactory = new StructuredQueryFactory();
                // The cast throws InvalidCastException for any criteria object that is not the
                // booster accessor's QueryCriteria type.
                MultiphaseBoosterAccessor.QueryCriteria criteria = (MultiphaseBoosterAccessor.QueryCriteria)xcriteria;
                bool rtnQueryExpected = true;
                #region Condition building for range members

                // Range members are handled in a fixed order: Power, Pressure,
                // PressureDifferential, PressureRatio. Each appends its value at the end of
                // parameterBindings, so this order decides the indices. Example: Power EQUAL_TO
                // plus PressureRatio LESS_THAN bind index 0 for power and index 1 for ratio.
                if (criteria.Power != null)
                {
                    // A member with no Operator carries only a sort request; its filter is
                    // skipped, but its ordering below is still registered.
                    if (criteria.Power.Operator != null)
                        AddIfNonNull(conditions, GetPower(criteria, parameterBindings));
                    var tableRef = GetSimpleTableReference(MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable,
                                                       Model.GetEntity(RootEntityTypeName));
                    // Ordering is passed on whether or not a filter was added, so a criterion can
                    // sort results without restricting them; OrderRank is passed along with it.
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                        tableRef.QueryEntity
                        .GetAttribute(StandardMetaModel.PowerAttributeName), tableRef), criteria.Power.Ordering,
                                       criteria.Power.OrderRank);
                }

                // Pressure follows Power, so when both carry values its binding gets the next
                // index.
                if (criteria.Pressure != null)
                {
                    if (criteria.Pressure.Operator != null)
                        AddIfNonNull(conditions, GetPressure(criteria, parameterBindings));
                    var tableRef = GetSimpleTableReference(MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable,
                                                       Model.GetEntity(RootEntityTypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                        tableRef.QueryEntity
                        .GetAttribute(StandardMetaModel.PressureAttributeName), tableRef), criteria.Pressure.Ordering,
                                       criteria.Pressure.OrderRank);
                }

                // PressureDifferential filtering and ordering, in the same shape as the blocks
                // above.
                if (criteria.PressureDifferential != null)
                {
                    if (criteria.PressureDifferential.Operator != null)
                        AddIfNonNull(conditions, GetPressureDifferential(criteria, parameterBindings));
                    var tableRef = GetSimpleTableReference(MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable,
                                                       Model.GetEntity(RootEntityTypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                        tableRef.QueryEntity
                        .GetAttribute(StandardMetaModel.PressureDifferentialAttributeName), tableRef), 
                        criteria.PressureDifferential.Ordering, 
                        criteria.PressureDifferential.OrderRank);
                }

                // PressureRatio is the last range member and so takes the highest booster binding
                // index.
                if (criteria.PressureRatio != null)
                {
                    if (criteria.PressureRatio.Operator != null)
                        AddIfNonNull(conditions, GetPressureRatio(criteria, parameterBindings));
                    var tableRef = GetSimpleTableReference(MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable,
                                                       Model.GetEntity(RootEntityTypeName));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(
                        tableRef.QueryEntity
                        .GetAttribute(StandardMetaModel.PressureRatioAttributeName), tableRef), 
                        criteria.PressureRatio.Ordering, 
                        criteria.PressureRatio.OrderRank);
                }

                #endregion       

                // An unsupported SelectedParameterBag operator ends the method with false before
                // the base processor runs. Conditions and bindings already appended by the range
                // members stay in the caller's lists.
                if (criteria.SelectedParameterBag != null)
                {
                    IConditional cond = GetSelectedParameterBag(criteria, parameterBindings);
                    // The condition is known to be non-null on this branch, so it always joins the
                    // list.
                    if (cond != null)
                        AddIfNonNull(conditions, cond);
                    else
                        return false;
                    // Sorting by the selected bag is rejected; the check runs after its condition
                    // has already been added to the list.
                    if (criteria.SelectedParameterBag.Ordering != Ordering.NONE)
                        throw new NotSupportedException();
                }

                // DefinedParameterBags accepts only a filter request; any ordering on it throws
                // NotSupportedException.
                if (criteria.DefinedParameterBags != null)
                {
                    if (criteria.DefinedParameterBags.Operator != null)
                        AddIfNonNull(conditions, GetDefinedParameterBags(criteria, parameterBindings));
                    if (criteria.DefinedParameterBags.Ordering != Ordering.NONE)
                        throw new NotSupportedException();
                }

                // The base equipment processor appends its own conditions and bindings after the
                // booster ones, so booster placeholders keep the lower indices. Its return value
                // becomes this method's result.
                rtnQueryExpected = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // retrieve primary filter table
                TableReferences[MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable] =
                      StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(RootEntityTypeName),
                                  MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable);
                IEntityDefinition thisEntity = Model.GetEntity(RootEntityTypeName);
                ISimpleTableReference thisSimpleTableReference = GetSimpleTableReference(
                    MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable, thisEntity);
                // The majorSqlTable entry in TableReferences was overwritten after the base call
                // with a new reference to the booster entity, which replaces any entry left under
                // that alias.
                return rtnQueryExpected;
            }

            /// <summary>
            /// One shared, static one-element array that GetConcreteSubtypeNames returns.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = new[]
                                                               {StandardMetaModel.MultiphaseBoosterEntityName};
            #endregion AbstractContractProcessor implementation
        }

        #endregion

        #region Type-specific overridden members

        /// <summary>
        /// Calls the base class's OnImplRemoving directly and returns its result unchanged, giving
        /// internal callers the inherited removal check.
        /// </summary>
        internal bool OnImplRemovingBase(IImplMultiphaseBooster impl)
        {
            return base.OnImplRemoving(impl);
        }

        #endregion

        #region Construct(ion/ors) and support

        /// <summary>
        /// Private, so instances come only through Create. The constructor subscribes a handler
        /// that runs whenever an impl is about to be removed.
        /// </summary>
        private MultiphaseBoosterSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host,
                                                  IDomainObjectAssociationService<AbstractDOGObject>
                                                      associationService)
            : base(dataSource, host, associationService)
        {
            ImplRemoving += (s, e) =>
            {
                // Looks up the domain facade for the impl being removed; the removal check below
                // depends on whether one exists.
                var facade = Host.Admin.ToFacade<MultiphaseBooster>(e.Impl);
                // The cast needs the registered facade accessor to be an
                // Accessor<MultiphaseBooster, IImplMultiphaseBooster>, or it throws
                // InvalidCastException. It runs even when no facade was found.
                var accessor = (Accessor<MultiphaseBooster,
                    IImplMultiphaseBooster>)Host.Admin.GetFacadeAccessor(e.Impl);
                // Removal is cancelled only when a facade exists and its accessor returns false.
                // With no facade, the short-circuit skips OnFacadeDeleting and the removal goes
                // ahead.
                if (facade != null && !accessor.OnFacadeDeleting(facade))
                    e.SetCancelled();
            };
        }

        /// <summary>
        /// The only way to construct this accessor; each call returns a new instance wired with its
        /// own ImplRemoving handler.
        /// </summary>
        internal static MultiphaseBoosterSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host,
                                                                   IDomainObjectAssociationService<AbstractDOGObject>
                                                                       associationService)
        {
            return new MultiphaseBoosterSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <see cref="AbstractImplAccessor.MakeNewImpl()"/>
        protected override IImplMultiphaseBooster MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // media impl type variable
            IImplMultiphaseBooster theImpl;
            // The root part is cast to DataObject and then to IDictionaryObject, so a root part
            // that is not a DataObject throws InvalidCastException.
            theImpl = new MultiphaseBoosterSeabedImpl(this.Cache, (AbstractImplAccessor)this, DataSource,
                                                  (IDictionaryObject)(DataObject)rootPart);
            // Only this root-part overload registers the new impl in ImplCache; the
            // init-value-pair overload below returns its impl without registering it.
            this.ImplCache.Register(theImpl);
            var facade = this.Host.Admin.ToFacade<MultiphaseBooster>((IDomainObjectImpl)theImpl);
            return theImpl;
        }
        /// <summary>
        /// Forwards to the typed MakeNewImpl. The return compiles as an implicit conversion, so
        /// IImplMultiphaseBooster is assignable to IImplEquipment.
        /// </summary>
        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.MakeNewImpl(IDictionaryObjectEx partA)
        {
            return MakeNewImpl(partA);
        }

        /// <summary>
        /// Same forwarding for the named-item view of this accessor.
        /// </summary>
        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx partA)
        {
            return MakeNewImpl(partA);
        }
        /// <see cref="AbstractImplAccessor.MakeNewImpl(Object[])"/>
        protected override IImplMultiphaseBooster MakeNewImpl(object[] initValuePairs)
        {
            // media impl type variable
            IImplMultiphaseBooster theImpl;
            // Builds the impl from init value pairs. Unlike the root-part overload, it neither
            // registers the result in ImplCache nor looks up a facade.
            theImpl = new MultiphaseBoosterSeabedImpl(this.Cache, (AbstractImplAccessor)this, DataSource, initValuePairs);
            return theImpl;
        }

        /// <summary>
        /// Forwards to the root-part overload, so model-item creation also registers the impl in
        /// ImplCache.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx partA)
        {
            return MakeNewImpl(partA);
        }

        /// <see cref="AbstractImplAccessor.MakeQueryProcessor()"/>
        protected override AbstractQueryProcessor MakeQueryProcessor(IModel metaModel)
        {
            // Each call creates a new QueryProcessor bound to the given meta model.
            return new QueryProcessor(metaModel);
        }

        #endregion Construct(ion/ors)

        #region IAbstractEntityImplAccessor<IImplMultiphaseBooster> implementation

        /// <see cref="AbstractImplAccessor.DeleteImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractEntityImpl)"/>
        public override bool DeleteImpl(IImplMultiphaseBooster impl)
        {
            // The short-circuit sets the order: an impl that is not IsGood returns false at once,
            // the Seabed Delete runs next, and base.DeleteImpl runs only if Delete returned true.
            // The cast needs the impl to be a MultiphaseBoosterSeabedImpl.
            return impl.IsGood && ((MultiphaseBoosterSeabedImpl)impl).Delete() && base.DeleteImpl(impl);
        }
        #endregion

        #region IAbstractEntityImplAccessor<IImplEquipment> implementation

        /// <summary>
        /// The equipment view answers from the same typed HasImpl, so an id found here is found
        /// under all three interface views.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId durableId)
        {
            return HasImpl(durableId);
        }

        IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId durableId)
        {
            // The typed impl is returned as IImplEquipment without conversion work beyond the
            // reference cast.
            return GetImpl(durableId);
        }
        #endregion

        #region IAbstractEntityImplAccessor<IImplNamedItem> implementation

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId durableId)
        {
            // The named-item view checks the same store as the typed accessor.
            return HasImpl(durableId);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId durableId)
        {
            // Returns the booster impl seen as IImplNamedItem.
            return GetImpl(durableId);
        }
        #endregion

        #region IAbstractEntityImplAccessor<IImplModelItem> implementation

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId durableId)
        {
            // The model-item view shares the typed HasImpl as well.
            return HasImpl(durableId);
        }

        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId durableId)
        {
            // Returns the booster impl seen as IImplModelItem.
            return GetImpl(durableId);
        }
        #endregion
        #region AbstractImplAccessor implementation

        /// <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor.GetPartAndAttributeForProperty"/>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName,
                                                               out IList<string> attributeNames)
        {
            // Maps a property name to the attribute names that store it. Every match listed here
            // sets partName to null and returns a one-element array with true; unmatched names go
            // to the base class. Example: SelectedParameterBagTag maps to an attribute of the same
            // name, while ParameterBagTag maps to the LayoutId attribute.
            if (StandardMetaModel.MultiphaseBoosterIdAttributeName == propertyName)
            {
                partName = null;
                attributeNames = new []{StandardMetaModel.MultiphaseBoosterIdAttributeName};
                return true;
            }
            if (StandardMetaModel.PressureAttributeName == propertyName)
            {
                partName = null;
                attributeNames = new []{StandardMetaModel.PressureAttributeName};
                return true;
            }
            if (StandardMetaModel.PressureDifferentialAttributeName == propertyName)
            {
                partName = null;
                attributeNames = new []{StandardMetaModel.PressureDifferentialAttributeName};
                return true;
            }
            if (StandardMetaModel.PressureRatioAttributeName == propertyName)
            {
                partName = null;
                attributeNames = new []{StandardMetaModel.PressureRatioAttributeName};
                return true;
            }
            if (StandardMetaModel.PowerAttributeName == propertyName)
            {
                partName = null;
                attributeNames = new []{StandardMetaModel.PowerAttributeName};
                return true;
            }
            // The parameter-bag property is read through the LayoutId attribute and not through an
            // attribute named after the tag.
            if (StandardMetaModel.ParameterBagTag == propertyName)
            {
                partName = null;
                attributeNames = new []{StandardMetaModel.LayoutIdAttributeName};
                return true;
            }
            // The selected bag maps to its own tag name, the same attribute the query processor
            // filters on in GetSelectedParameterBag.
            if (StandardMetaModel.SelectedParameterBagTag == propertyName)
            {
                partName = null;
                attributeNames = new []{StandardMetaModel.SelectedParameterBagTag};
                return true;
            }
            // The defined-bags property also maps to the LayoutId attribute, like ParameterBagTag.
            if (StandardMetaModel.DefinedParameterBagTag == propertyName)
            {
                partName = null;
                attributeNames = new []{StandardMetaModel.LayoutIdAttributeName};
                return true;
            }
            // The booster name and description tags map to the general Name and Description
            // attributes.
            if (StandardMetaModel.MultiphaseBoosterNameTag == propertyName)
            {
                partName = null;
                attributeNames = new[] {StandardMetaModel.NameAttributeName};
                return true;
            }
            if (StandardMetaModel.MultiphaseBoosterDescriptionTag
                    == propertyName)
            {
                partName = null;
                attributeNames = new[] {StandardMetaModel.DescriptionAttributeName};
                return true;
            }
            // Properties not listed here, such as inherited equipment properties, are resolved by
            // the base accessor, which sets both out values.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <see cref="Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor.GetPartConditionsAndParameters(String, IModel, IStructuredQueryFactory, GetSimpleTableReference, IDictionary{String,ISimpleTableReference}, IList{IValueOperand}, IList{IConditional}, IList{IJoinedTableReference}, IList{String})"/>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel,
                                                                   IStructuredQueryFactory queryFactory,
                                                                   GetSimpleTableReference getSimpleTableReference,
                                                                   IDictionary<string, ISimpleTableReference>
                                                                       tableReferences,
                                                                   IList<IValueOperand> parameterBindings,
                                                                   IList<IConditional> conditions,
                                                                   IList<IJoinedTableReference> joins,
                                                                   IList<string> otherAttributes)
        {
            var simpleTable = metaModel.GetEntity(StandardMetaModel.MultiphaseBoosterEntityName);
            var tableRef = getSimpleTableReference(MultiphaseBoosterAccessor.SimpleTableAliases.majorSqlTable,
                                                   simpleTable);
            // Returns an empty string array for every part name.
            return new string[0];
        }

        #endregion AbstractImplAccessor implementation
    }
}
