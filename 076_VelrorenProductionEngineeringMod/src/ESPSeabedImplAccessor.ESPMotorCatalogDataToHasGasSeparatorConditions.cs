/*
 * Builds query conditions for four ESP criteria: motor catalog data, flowrate factor, gas
 * separator efficiency and whether a gas separator is present. Each one becomes a predicate on one
 * attribute of the same entity table. Every method resolves that entity and its table reference
 * with identical lookup keys, then branches on the criterion's operator. Null tests yield a unary
 * predicate with no parameter. Comparison operators yield a binary predicate whose parameter slot
 * is numbered by the current size of parameterBindings, and the matching value is appended
 * straight after. Callers share one bindings list across calls, so the order in which predicates
 * are built must match the order their values land in that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>ESPSeabedImplAccessor</b> is the implementation accessor for IImplESP mapped to the Seabed data store.
    /// </summary>
    [Description("<b>ESPSeabedImplAccessor</b> is the implementation accessor for IImplESP mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class ESPSeabedImplAccessor : ImplAccessor<IImplESP>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region QueryProcessor
        // ----------------------------------------
        // query processor
        // ----------------------------------------
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
		#region special query string generators
            /// <summary>
            /// Generates the Starfish query string operand for ESPMotorCatalogData.
            /// </summary>
            /// <param name="criteria">
            /// Specifies the query criteria.
            /// <see cref="IConditional"/>
            /// </param>
            /// <param name="parameterBindings">
            /// List of the parameter bindings. The method appends the new parameters and their values to this list.
            /// <see cref="IValueOperand"/>
            /// </param>
            /// <returns>
            /// Returns The Starfish conditional.
            /// <see cref="IConditional"/>
            /// </returns>
            protected IConditional GetESPMotorCatalogData(
                ESPAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // Resolves the entity definition and a table reference to it. The three methods
                // below repeat the same two lookup keys, so all four criteria filter rows of one
                // table and can be combined over a single reference.
                IEntityDefinition entity = this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 12200));
                ISimpleTableReference entityTableReference = this.GetSimpleTableReference(
                    JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), entity);

                IModel model = this.Model;

                //_Impl attribute handlers
                if (criteria.ESPMotorCatalogData.Operator == PredicateOperator.IS_NULL)
                {
                    // A null test on the catalog reference attribute needs no value. No binding is
                    // appended, so parameterBindings keeps its size and later parameter indexes
                    // stay unchanged.
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 2354)),
                            entityTableReference),
                            PredicateOperator.IS_NULL);

                    return predicate;
                }
                else if (criteria.ESPMotorCatalogData.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Same shape as the branch above with the opposite test, and again nothing is
                    // added to parameterBindings.
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 2354)),
                            entityTableReference),
                            PredicateOperator.IS_NOT_NULL);

                    return predicate;
                }
                else if (criteria.ESPMotorCatalogData.Operator == PredicateOperator.EQUAL_TO)
                {
                    // Add parameter
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 2354)),
                            entityTableReference),
                        PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.INTEGER,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 40227),
                            0));

                    // The parameter operand above was given index parameterBindings.Count, so this
                    // value must be appended immediately after it, with nothing added in between.
                    // With two earlier bindings, the operand gets index 2 and this value lands at
                    // position 2. The singleton constraint is converted to its Seabed
                    // implementation, and the integer read from its root part is bound rather than
                    // the object itself.
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                                this.ToImpl<ESPMotorCatalogDataSeabedImpl>(
                                    criteria.ESPMotorCatalogData.SingletonConstraintValue).GetRootPart().GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)))));

                    return predicate;
                }
                else if (criteria.ESPMotorCatalogData.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Add parameter
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 2354)),
                            entityTableReference),
                        PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.INTEGER,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 40227),
                            0));

                    // Mirrors the equality branch with the operator reversed. The bound value is
                    // the same stored integer of the single referenced catalog record, placed at
                    // the index the operand just reserved.
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(
                                this.ToImpl<ESPMotorCatalogDataSeabedImpl>(
                                    criteria.ESPMotorCatalogData.SingletonConstraintValue).GetRootPart().GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)))));

                    return predicate;
                }
                else if (criteria.ESPMotorCatalogData.Operator == PredicateOperator.IN)
                {
                    // Add parameter
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 2354)),
                            entityTableReference),
                        PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.INTEGER,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 40227),
                            0));

                    // A non-null set list is bound as one integer array, so the bindings list
                    // grows by exactly one entry however many records the set holds. When the set
                    // is null, the singleton constraint is bound in its place at the same index.
                    if (criteria.ESPMotorCatalogData.SetConstraintValues != null)
                    {
                        // The array is sized from the set count. An empty set gives a zero-length
                        // array that is still appended, keeping the reserved index filled.
                        int[] values = new int[criteria.ESPMotorCatalogData.SetConstraintValues.Count];

                        for (int i = 0; i < criteria.ESPMotorCatalogData.SetConstraintValues.Count; i++)
                        {
                            // Each member is converted the same way as the singleton, so the array
                            // holds the stored integer of every referenced record in set order.
                            values[i] = this.ToImpl<ESPMotorCatalogDataSeabedImpl>(criteria.ESPMotorCatalogData.SetConstraintValues[i]).GetRootPart().GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541));
                        }

                        // For example, a set of three catalog records yields a three-element array
                        // bound at the one index reserved by the parameter operand, and
                        // parameterBindings.Count rises by one.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // With no set list, the single referenced record's stored integer fills
                        // the reserved slot, so the predicate still has exactly one bound value.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    this.ToImpl<ESPMotorCatalogDataSeabedImpl>(
                                        criteria.ESPMotorCatalogData.SingletonConstraintValue).GetRootPart().GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)))));
                    }

                    return predicate;
                }
                else if (criteria.ESPMotorCatalogData.Operator == PredicateOperator.NOT_IN)
                {
                    // Add parameter
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 2354)),
                            entityTableReference),
                        PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.INTEGER,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 40227),
                            0));

                    // Same set handling as the IN branch, only negated. One array entry is added
                    // for a non-null set, or one singleton value otherwise.
                    if (criteria.ESPMotorCatalogData.SetConstraintValues != null)
                    {
                        int[] values = new int[criteria.ESPMotorCatalogData.SetConstraintValues.Count];

                        for (int i = 0; i < criteria.ESPMotorCatalogData.SetConstraintValues.Count; i++)
                        {
                            // Converts each excluded record to its stored integer in set order,
                            // exactly as for IN.
                            values[i] = this.ToImpl<ESPMotorCatalogDataSeabedImpl>(criteria.ESPMotorCatalogData.SetConstraintValues[i]).GetRootPart().GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541));
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // The singleton fallback keeps one value bound at the reserved index even
                        // when no set list was given.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    this.ToImpl<ESPMotorCatalogDataSeabedImpl>(
                                        criteria.ESPMotorCatalogData.SingletonConstraintValue).GetRootPart().GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)))));
                    }

                    return predicate;
                }
                else
                {
                    // Any other operator, such as a range test, produces no condition and appends
                    // nothing. The result for those operators is null.
                    return null;
                }
            }

            /// <summary>
            /// Generates the Starfish query string operand for FlowrateFactor.
            /// </summary>
            /// <param name="criteria">
            /// Specifies the query criteria.
            /// <see cref="IConditional"/>
            /// </param>
            /// <param name="parameterBindings">
            /// List of the parameter bindings. The method appends the new parameters and their values to this list.
            /// <see cref="IValueOperand"/>
            /// </param>
            /// <returns>
            /// Returns The Starfish conditional.
            /// <see cref="IConditional"/>
            /// </returns>
            protected IConditional GetFlowrateFactor(
                ESPAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                // The filter starts as null, so BETWEEN and NOT_BETWEEN fall through to returning
                // null without building a predicate or adding a binding.
                IConditional filter = null;
                // This is the same table reference as in the catalog method. The attribute is read
                // from the reference's own query entity rather than from a separately held entity
                // definition.
                ISimpleTableReference entityTableReference = this.GetSimpleTableReference(
                    JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 12200)));

                // Both null tests share one branch and pass the criterion's operator straight
                // through to the unary predicate, so parameterBindings is left unchanged.
                if (criteria.FlowrateFactor.Operator == PredicateOperator.IS_NULL
                    || criteria.FlowrateFactor.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    filter = StarfishQueryFactory.CreatePredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    entityTableReference.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 30886)),
                                entityTableReference),
                                criteria.FlowrateFactor.Operator);
                    return filter;
                }
                else if (criteria.FlowrateFactor.Operator != PredicateOperator.BETWEEN
                    && criteria.FlowrateFactor.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Add parameter
                    filter = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            entityTableReference.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 30886)),
                            entityTableReference),
                        criteria.FlowrateFactor.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.DOUBLE,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 42544)));

                    // Reached by every operator other than the two null tests and the two range
                    // tests. That operator is handed to the binary predicate unchanged, with a
                    // double-typed parameter at index parameterBindings.Count. A non-null set is
                    // bound as one double-array entry.
                    if (criteria.FlowrateFactor.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(((double[])(object)criteria.FlowrateFactor.SetConstraintValues))));
                    }
                    else
                    {
                        // Without a set list, the single double constraint is bound, again as
                        // exactly one entry matching the reserved index.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.FlowrateFactor.SingletonConstraintValue)));
                    }
                    return filter;
                }
                else
                {
                    // Range operators get no predicate here. The filter is still null and no
                    // binding has been added.
                    return filter;
                }
            }

            /// <summary>
            /// Generates the Starfish query string operand for GasSeparatorEfficiency.
            /// </summary>
            /// <param name="criteria">
            /// Specifies the query criteria.
            /// <see cref="IConditional"/>
            /// </param>
            /// <param name="parameterBindings">
            /// List of the parameter bindings. The method appends the new parameters and their values to this list.
            /// <see cref="IValueOperand"/>
            /// </param>
            /// <returns>
            /// Returns The Starfish conditional.
            /// <see cref="IConditional"/>
            /// </returns>
            protected IConditional GetGasSeparatorEfficiency(
                ESPAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional filter = null;
                // Resolves the same entity table as the other criteria, so this efficiency filter
                // applies to the same rows.
                ISimpleTableReference entityTableReference = this.GetSimpleTableReference(
                    JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 12200)));

                if (criteria.GasSeparatorEfficiency.Operator == PredicateOperator.IS_NULL
                    || criteria.GasSeparatorEfficiency.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // The null tests bind no value. Only the attribute and the caller's operator
                    // go into the unary predicate.
                    filter = StarfishQueryFactory.CreatePredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    entityTableReference.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 15817)),
                                entityTableReference),
                                criteria.GasSeparatorEfficiency.Operator);
                    return filter;
                }
                else if (criteria.GasSeparatorEfficiency.Operator != PredicateOperator.BETWEEN
                    && criteria.GasSeparatorEfficiency.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Add parameter
                    filter = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            entityTableReference.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 15817)),
                            entityTableReference),
                        criteria.GasSeparatorEfficiency.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.DOUBLE,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 42544)));

                    // Same flow as the flowrate factor. The operator passes through unchanged, the
                    // parameter is typed as a double, and a non-null set becomes one double-array
                    // binding.
                    if (criteria.GasSeparatorEfficiency.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(((double[])(object)criteria.GasSeparatorEfficiency.SetConstraintValues))));
                    }
                    else
                    {
                        // The singleton double fills the reserved slot when no set is given.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(criteria.GasSeparatorEfficiency.SingletonConstraintValue)));
                    }
                    return filter;
                }
                else
                {
                    // BETWEEN and NOT_BETWEEN return the still-null filter with parameterBindings
                    // untouched.
                    return filter;
                }
            }

            /// <summary>
            /// Generates the Starfish query string operand for HasGasSeparator.
            /// </summary>
            /// <param name="criteria">
            /// Specifies the query criteria.
            /// <see cref="IConditional"/>
            /// </param>
            /// <param name="parameterBindings">
            /// List of the parameter bindings. The method appends the new parameters and their values to this list.
            /// <see cref="IValueOperand"/>
            /// </param>
            /// <returns>
            /// Returns The Starfish conditional.
            /// <see cref="IConditional"/>
            /// </returns>
            protected IConditional GetHasGasSeparator(
                ESPAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings)
            {
                IConditional filter = null;
                // Same table reference as the other three methods; only the attribute looked up
                // below differs.
                ISimpleTableReference entityTableReference = this.GetSimpleTableReference(
                    JetBrains.Annotations.dh17u8.mf5ztghr("", 1184), this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 12200)));

                if (criteria.HasGasSeparator.Operator == PredicateOperator.IS_NULL
                    || criteria.HasGasSeparator.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // The null tests bind nothing and reuse the caller's operator for the unary
                    // predicate.
                    filter = StarfishQueryFactory.CreatePredicate(
                                StarfishQueryFactory.CreateAttributeOperand(
                                    entityTableReference.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1039)),
                                entityTableReference),
                                criteria.HasGasSeparator.Operator);
                    return filter;
                }
                else if (criteria.HasGasSeparator.Operator != PredicateOperator.BETWEEN
                    && criteria.HasGasSeparator.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Add parameter
                    filter = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            entityTableReference.QueryEntity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1039)),
                            entityTableReference),
                        criteria.HasGasSeparator.Operator,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.INTEGER,
                            JetBrains.Annotations.dh17u8.mf5ztghr("", 40227)));

                    // Unlike the two double criteria, this parameter is typed as an integer. A set
                    // must therefore be converted element by element into an int array before it
                    // is bound as one entry.
                    if (criteria.HasGasSeparator.SetConstraintValues != null)
                    {
                        // The array length equals the set count. An empty set still produces one
                        // zero-length binding at the reserved index.
                        int[] values = new int[criteria.HasGasSeparator.SetConstraintValues.Count];

                        for (int i = 0; i < criteria.HasGasSeparator.SetConstraintValues.Count; i++)
                        {
                            // Each value is converted with
                            // NamedItemSeabedImpl.ConvertToInt32Internal, so the comparison runs
                            // against 32-bit integers rather than the criterion's raw values.
                            values[i] = NamedItemSeabedImpl.ConvertToInt32Internal(criteria.HasGasSeparator.SetConstraintValues[i]);
                        }
                        // The whole converted array occupies the single index reserved by the
                        // parameter operand above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // With no set, the single converted value is bound, still as exactly one
                        // entry.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.HasGasSeparator.SingletonConstraintValue))));
                    }
                    return filter;
                }
                else
                {
                    // Range operators produce no condition for this criterion, and the null filter
                    // is returned unchanged.
                    return filter;
                }
            }
		#endregion special query string generators
        }
		#endregion QueryProcessor
    }
}
