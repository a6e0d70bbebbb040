/*
 * Turns a boundary-pair query criteria object into filter conditions, bound parameters and sort
 * terms for a database query. MakeQueryFromCriteria in the nested QueryProcessor visits each
 * criterion field in a fixed sequence. For each field that is set, it appends a condition built by
 * the matching Get helper when an operator is present, and it registers an ordering on the
 * matching attribute of the BoundaryPair table. The three reference criteria at the end can stop
 * the method early with false. Otherwise it hands over to the inherited named-item processor and
 * then re-registers the BoundaryPair table reference. The caller's conditions and
 * parameterBindings lists, together with the processor's TableReferences and accumulated
 * orderings, are the state shared across these steps.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    using System.Diagnostics.CodeAnalysis;

    public partial class BoundaryPairSeabedImplAccessor : ImplAccessor<IImplBoundaryPair>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region SpecificQueryCriteria

        /// <summary>
        /// This part of the <see cref="BoundaryPairSeabedImplAccessor"/> class implements the
        /// <code>
        /// internal class QueryProcessor
        /// </code>
        /// and all methods and constructors.
        /// </summary>
        /// <remarks>
        /// It provides the methods for creating database queries that are based on the providing specific query
        /// criteria.
        /// </remarks>
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            #region Overridable methods

            /// <summary>
            /// Returns the base processor's result, or false at once when the Operation,
            /// BoundaryNode or WellStreamNode criterion is set but its helper yields no condition.
            /// The conditions and parameterBindings lists belong to the caller and are only
            /// appended to here. Entries added before an early false return stay in them, so a
            /// caller that reuses the lists after a false result sees a partial set.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                string tableName;

                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();

                // This is a direct cast. Criteria of any other type throws InvalidCastException
                // instead of returning false. A null xcriteria casts to null and then fails with
                // NullReferenceException on the first field access below.
                BoundaryPairAccessor.QueryCriteria criteria = (BoundaryPairAccessor.QueryCriteria)xcriteria;

                // The initial true is never returned as it stands. It is overwritten by the base
                // call's result, and the early returns bypass it with false.
                bool allInOne = true;

                // Scalar criteria share a two-part pattern. A filter condition is added only when
                // an Operator is set, and the ordering step runs regardless. A criterion that
                // carries only an Ordering and an OrderRank therefore sorts the results without
                // filtering them.
                if (criteria.UsePQCurve != null)
                {
                    if (criteria.UsePQCurve.Operator != null)
                    {
                        // The helper receives the same parameterBindings list that every other
                        // helper gets, so the condition and the values it binds are produced in
                        // one step. Its result goes through AddIfNonNull rather than a plain Add.
                        this.AddIfNonNull(conditions, this.GetUsePQCurve(criteria, parameterBindings));
                    }

                    // Each scalar block resolves the table name and entity again instead of
                    // sharing one reference. Every block asks for the BoundaryPair table under the
                    // same name and entity.
                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    // The criterion's Ordering and OrderRank are passed through unchanged. For
                    // example, UsePQCurve with an Operator and Ordering.None adds only a
                    // condition. With a null Operator and any other Ordering, it adds only a sort
                    // term on the UsePQCurve attribute, at the position given by OrderRank.
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairUsePQCurve), table), criteria.UsePQCurve.Ordering, criteria.UsePQCurve.OrderRank);
                }

                // Unlike the block above, this criterion can filter but cannot sort.
                if (criteria.UseGasRatio != null)
                {
                    if (criteria.UseGasRatio.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetUseGasRatio(criteria, parameterBindings));
                    }

                    // Any Ordering other than None throws NotImplementedException. By then the
                    // condition for this criterion has already been appended, so callers must
                    // leave Ordering at None here.
                    if (criteria.UseGasRatio.Ordering != Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // This criterion has the same filter-only rule as UseGasRatio. A sort request
                // throws after its condition has been added.
                if (criteria.UseWaterRatio != null)
                {
                    if (criteria.UseWaterRatio.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetUseWaterRatio(criteria, parameterBindings));
                    }

                    // The caller's lists are left holding the preceding conditions when this
                    // exception propagates.
                    if (criteria.UseWaterRatio.Ordering != Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // From here on, the scalar blocks return to the condition-plus-ordering pattern
                // used for UsePQCurve.
                if (criteria.IsSurfaceCondition != null)
                {
                    if (criteria.IsSurfaceCondition.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetIsSurfaceCondition(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    // The sort term refers to the IsSurfaceCondition attribute of the same
                    // BoundaryPair table reference.
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairIsSurfaceCondition), table), criteria.IsSurfaceCondition.Ordering, criteria.IsSurfaceCondition.OrderRank);
                }

                // Conditions are appended in the order of these blocks. Their positions in the
                // list follow this code sequence, not the order in which the caller filled the
                // criteria.
                if (criteria.Temperature != null)
                {
                    if (criteria.Temperature.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetTemperature(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    // When several criteria request ordering, their relative priority comes from
                    // each OrderRank passed here, not from block order.
                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairTemperature), table), criteria.Temperature.Ordering, criteria.Temperature.OrderRank);
                }

                // The Pressure block follows the same pattern. A null Pressure criterion adds
                // neither a condition nor a sort term.
                if (criteria.Pressure != null)
                {
                    if (criteria.Pressure.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetPressure(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairPressure), table), criteria.Pressure.Ordering, criteria.Pressure.OrderRank);
                }

                // The three flow-rate blocks below each bind their own attribute constant, so
                // filtering on one never sorts by another.
                if (criteria.GasFlowRate != null)
                {
                    if (criteria.GasFlowRate.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetGasFlowRate(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairGasFlowRate), table), criteria.GasFlowRate.Ordering, criteria.GasFlowRate.OrderRank);
                }

                if (criteria.LiquidFlowRate != null)
                {
                    if (criteria.LiquidFlowRate.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetLiquidFlowRate(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairLiquidFlowRate), table), criteria.LiquidFlowRate.Ordering, criteria.LiquidFlowRate.OrderRank);
                }

                if (criteria.MassFlowRate != null)
                {
                    if (criteria.MassFlowRate.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetMassFlowRate(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairMassFlowRate), table), criteria.MassFlowRate.Ordering, criteria.MassFlowRate.OrderRank);
                }

                // The ratio criteria from GOR through WGR each map one-to-one to a BoundaryPair
                // attribute constant of the same name.
                if (criteria.GOR != null)
                {
                    if (criteria.GOR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetGOR(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairGOR), table), criteria.GOR.Ordering, criteria.GOR.OrderRank);
                }

                if (criteria.OGR != null)
                {
                    if (criteria.OGR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetOGR(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairOGR), table), criteria.OGR.Ordering, criteria.OGR.OrderRank);
                }

                if (criteria.GLR != null)
                {
                    if (criteria.GLR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetGLR(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairGLR), table), criteria.GLR.Ordering, criteria.GLR.OrderRank);
                }

                if (criteria.LGR != null)
                {
                    if (criteria.LGR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetLGR(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairLGR), table), criteria.LGR.Ordering, criteria.LGR.OrderRank);
                }

                // WaterCut follows the same pattern. Setting only its Operator filters without
                // changing the sort.
                if (criteria.WaterCut != null)
                {
                    if (criteria.WaterCut.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetWaterCut(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairWaterCut), table), criteria.WaterCut.Ordering, criteria.WaterCut.OrderRank);
                }

                if (criteria.GWR != null)
                {
                    if (criteria.GWR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetGWR(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairGWR), table), criteria.GWR.Ordering, criteria.GWR.OrderRank);
                }

                if (criteria.WGR != null)
                {
                    if (criteria.WGR.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetWGR(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairWGR), table), criteria.WGR.Ordering, criteria.WGR.OrderRank);
                }

                // FlowRateType can filter like the scalars, but it has no ordering attribute.
                if (criteria.FlowRateType != null)
                {
                    if (criteria.FlowRateType.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetFlowRateType(criteria, parameterBindings));
                    }

                    // A sort request on FlowRateType throws NotImplementedException after its
                    // condition has been added.
                    if (criteria.FlowRateType.Ordering != Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // CompletionName can both filter and sort, using the BoundaryPairCompletionName
                // attribute.
                if (criteria.CompletionName != null)
                {
                    if (criteria.CompletionName.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetCompletionName(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairCompletionName), table), criteria.CompletionName.Ordering, criteria.CompletionName.OrderRank);
                }

                // IsBottomCompletion uses the condition-plus-ordering pattern against the same
                // table reference.
                if (criteria.IsBottomCompletion != null)
                {
                    if (criteria.IsBottomCompletion.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetIsBottomCompletion(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairIsBottomCompletion), table), criteria.IsBottomCompletion.Ordering, criteria.IsBottomCompletion.OrderRank);
                }

                // CasingHeadPressure is handled like Pressure but binds its own attribute
                // constant.
                if (criteria.CasingHeadPressure != null)
                {
                    if (criteria.CasingHeadPressure.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetCasingHeadPressure(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairCasingHeadPressure), table), criteria.CasingHeadPressure.Ordering, criteria.CasingHeadPressure.OrderRank);
                }

                // LiquidLevel, InjectionRate and the pump-related criteria below all use the
                // condition-plus-ordering pattern.
                if (criteria.LiquidLevel != null)
                {
                    if (criteria.LiquidLevel.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetLiquidLevel(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairLiquidLevel), table), criteria.LiquidLevel.Ordering, criteria.LiquidLevel.OrderRank);
                }

                if (criteria.InjectionRate != null)
                {
                    if (criteria.InjectionRate.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetInjectionRate(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairInjectionRate), table), criteria.InjectionRate.Ordering, criteria.InjectionRate.OrderRank);
                }

                if (criteria.ESPOperatingFrequency != null)
                {
                    if (criteria.ESPOperatingFrequency.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetESPOperatingFrequency(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairESPOperatingFrequency), table), criteria.ESPOperatingFrequency.Ordering, criteria.ESPOperatingFrequency.OrderRank);
                }

                if (criteria.PCPOperatingSpeed != null)
                {
                    if (criteria.PCPOperatingSpeed.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetPCPOperatingSpeed(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairPCPOperatingSpeed), table), criteria.PCPOperatingSpeed.Ordering, criteria.PCPOperatingSpeed.OrderRank);
                }

                // BeanSize follows the same two-part pattern as the criteria above.
                if (criteria.BeanSize != null)
                {
                    if (criteria.BeanSize.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetBeanSize(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairBeanSize), table), criteria.BeanSize.Ordering, criteria.BeanSize.OrderRank);
                }

                // LastChanged is the last scalar criterion that supports ordering.
                if (criteria.LastChanged != null)
                {
                    if (criteria.LastChanged.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetLastChanged(criteria, parameterBindings));
                    }

                    tableName = Constants.TableNames.BoundaryPair;
                    ISimpleTableReference table = this.GetSimpleTableReference(tableName, this.Model.GetEntity(Constants.EntityNames.BoundaryPair));

                    this.AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute(Constants.AttributeNames.BoundaryPairLastChanged), table), criteria.LastChanged.Ordering, criteria.LastChanged.OrderRank);
                }

                // FlowDirectionType, like FlowRateType, supports filtering only.
                if (criteria.FlowDirectionType != null)
                {
                    if (criteria.FlowDirectionType.Operator != null)
                    {
                        this.AddIfNonNull(conditions, this.GetFlowDirectionType(criteria, parameterBindings));
                    }

                    // A sort request on FlowDirectionType throws NotImplementedException after its
                    // condition is appended.
                    if (criteria.FlowDirectionType.Ordering != Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // Reference criteria differ from the scalars in two ways. The helper is called
                // whenever the criterion object is set, with no Operator check. A null result
                // aborts the whole method instead of being skipped.
                if (criteria.Operation != null)
                {
                    IConditional item;
                    item = this.GetOperation(criteria, parameterBindings);
                    // At this point item is known to be non-null, so the AddIfNonNull call always
                    // receives a value.
                    if (item != null)
                    {
                        this.AddIfNonNull(conditions, item);
                    }
                    else
                    {
                        // Returning here skips the later reference criteria, the base processor
                        // and the table-reference step below. Conditions from earlier blocks
                        // remain in the caller's list.
                        return false;
                    }

                    // Sorting by a reference criterion throws NotImplementedException, even though
                    // its condition was already appended.
                    if (criteria.Operation.Ordering != Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // BoundaryNode follows the Operation rule. Once the criterion is set, a helper
                // result of null ends the method with false.
                if (criteria.BoundaryNode != null)
                {
                    IConditional item;
                    item = this.GetBoundaryNode(criteria, parameterBindings);
                    if (item != null)
                    {
                        this.AddIfNonNull(conditions, item);
                    }
                    else
                    {
                        // For example, when Operation succeeded and BoundaryNode yields null, the
                        // list keeps the Operation condition, but WellStreamNode and the base
                        // criteria are never processed.
                        return false;
                    }

                    if (criteria.BoundaryNode.Ordering != Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // WellStreamNode is the last reference criterion, and the last one checked before
                // the base call.
                if (criteria.WellStreamNode != null)
                {
                    IConditional item;
                    item = this.GetWellStreamNode(criteria, parameterBindings);
                    if (item != null)
                    {
                        this.AddIfNonNull(conditions, item);
                    }
                    else
                    {
                        // This false return also skips the base processor, so none of the
                        // inherited criteria contribute conditions.
                        return false;
                    }

                    if (criteria.WellStreamNode.Ordering != Ordering.None)
                    {
                        throw new System.NotImplementedException();
                    }
                }

                // The base processor handles the criteria inherited from the named-item level. It
                // runs after all BoundaryPair blocks, so its conditions come last in the list. Its
                // result becomes this method's return value, so a false from the base propagates.
                allInOne = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);

                // Runs only after the base call has finished. It replaces whatever TableReferences
                // held under the BoundaryPair table name with a reference freshly created from the
                // entity, so later lookups by that name get this instance.
                this.TableReferences[Constants.TableNames.BoundaryPair] = StarfishQueryFactory.CreateSimpleTableReference(this.Model.GetEntity(Constants.EntityNames.BoundaryPair), Constants.TableNames.BoundaryPair);
                IEntityDefinition entity = this.Model.GetEntity(Constants.EntityNames.BoundaryPair);
                ISimpleTableReference self = this.GetSimpleTableReference(Constants.TableNames.BoundaryPair, entity);

                // Returns true only when the base processor reported success. Reaching this line
                // means every reference criterion that was set produced a condition.
                return allInOne;
            }
            #endregion

            #region String constant arrays

            /// <summary>
            /// String constants for the concrete entities that relate to this data service.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames =
        		{
        			Constants.EntityNames.BoundaryPair,
        		};


            #endregion

        }

        #endregion
    }
}
