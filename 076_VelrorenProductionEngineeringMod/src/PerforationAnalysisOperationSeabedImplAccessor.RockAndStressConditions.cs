/*
 * Builds query conditions that filter perforation analysis operations by rock and stress
 * attributes, with one protected builder per criterion field on the nested query processor. The
 * predicate builders get a table reference for the historical operation table bound to the
 * perforation analysis entity, read the operator from the matching criterion, and return either a
 * null-test predicate or a binary predicate comparing one column with a parameter placeholder.
 * When a builder emits a placeholder it also appends the value to the shared parameterBindings
 * list, and the placeholder's index is that list's count just before the append. Callers must
 * therefore thread one list through every builder of a query, in the order the conditions are
 * built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region PerforationAnalysisOperactionSeabed

    #region Query

    #region PerforationAnalysisOperationSeabedImplAccessor        

    /// <summary>
    /// <b>PerforationAnalysisOperationSeabedImplAccessor</b> is the implementation accessor for IImplPerforationAnalysisOperation mapped to the Seabed data store.
    /// </summary>
    public partial class PerforationAnalysisOperationSeabedImplAccessor : ImplAccessor<IImplPerforationAnalysisOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region QueryProcessor

        #region Inner Class : QueryProcessor
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the condition on the pore pressure column from criteria.PorePressure. The
            /// column is referenced through the historical operation table, and any comparison
            /// value is bound as a double parameter.
            /// </summary>
            protected IConditional GetPorePressure(PerforationAnalysisOperationAccessor.QueryCriteria criteria,
                                                     IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the operator branches below builds a predicate.
                IConditional retVal  =  null;

                // Resolves the historical operation table against the perforation analysis entity
                // definition, so that the attribute lookup below finds the entity's pore pressure
                // column on that table.
                ISimpleTableReference operationTableRef  =  GetSimpleTableReference(ConstantsSeabed.EntityTable.HistoricalOperation, Model.GetEntity(PerforationAnalysisOperation.ENTITY_QNAME));

                // Null tests compare against no value, so this branch builds a unary predicate and
                // adds nothing to parameterBindings. The binding count is left as it was for the
                // next builder.
                if (criteria.PorePressure.Operator == PredicateOperator.IS_NULL||criteria.PorePressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // The operand is built from the entity attribute mapped to the pore pressure
                    // column and is tied to operationTableRef. The generated SQL then qualifies
                    // the column with that table.
                    retVal  =  StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableRef.QueryEntity.GetAttribute(ConstantsSeabed.PerforationAnalysisOperationAttributeColumn.PORE_PRESSURE), operationTableRef),  criteria.PorePressure.Operator);
                    return retVal;
                }

                // Every other operator becomes a binary predicate whose right side is a single
                // parameter placeholder.
                if (criteria.PorePressure.Operator != PredicateOperator.BETWEEN && criteria.PorePressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is parameterBindings.Count, taken before the value is
                    // added below. For example, if two values are already bound, the placeholder
                    // gets index 2 and the value added next lands at position 2. Reordering the
                    // creation and the Add would shift every later index by one.
                    retVal  =  StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableRef.QueryEntity.GetAttribute( ConstantsSeabed.PerforationAnalysisOperationAttributeColumn.PORE_PRESSURE), operationTableRef),
                                                                          criteria.PorePressure.Operator,
                                                                          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ConstantsGenerated.MetaName.PressureUnitCategory));
                    // A non-null set of constraint values takes priority over the singleton value
                    // and is bound as one array value behind the one placeholder. Otherwise only
                    // SingletonConstraintValue is bound.
                    if (criteria.PorePressure.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( (double[]) (object) criteria.PorePressure.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( criteria.PorePressure.SingletonConstraintValue)));

                    return retVal;
                }

                return retVal;
            }

            /// <summary>
            /// Builds the condition on the porosity column from criteria.Porosity. It follows the
            /// same null-test or binary-predicate steps as the pore pressure builder, and the bound
            /// values are doubles.
            /// </summary>
            protected IConditional GetPorosity(PerforationAnalysisOperationAccessor.QueryCriteria criteria,
                                                     IList<IValueOperand> parameterBindings)
            {
                IConditional retVal  =  null;

                ISimpleTableReference operationTableRef  =  GetSimpleTableReference(ConstantsSeabed.EntityTable.HistoricalOperation, Model.GetEntity(PerforationAnalysisOperation.ENTITY_QNAME));

                // IS_NULL and IS_NOT_NULL produce a unary predicate on the porosity column and
                // bind no parameter.
                if (criteria.Porosity.Operator == PredicateOperator.IS_NULL||criteria.Porosity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retVal  =  StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableRef.QueryEntity.GetAttribute(ConstantsSeabed.PerforationAnalysisOperationAttributeColumn.POROSITY), operationTableRef),  criteria.Porosity.Operator);
                    return retVal;
                }

                if (criteria.Porosity.Operator != PredicateOperator.BETWEEN && criteria.Porosity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is taken from parameterBindings.Count before the
                    // append below, which keeps index and list position equal.
                    retVal  =  StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableRef.QueryEntity.GetAttribute( ConstantsSeabed.PerforationAnalysisOperationAttributeColumn.POROSITY), operationTableRef),
                                                                          criteria.Porosity.Operator,
                                                                          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ConstantsGenerated.MetaName.PressureUnitCategory));
                    // A non-null set of porosity values is bound as one array. Otherwise the
                    // single value is bound, so exactly one binding is added on this path.
                    if (criteria.Porosity.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( (double[]) (object) criteria.Porosity.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( criteria.Porosity.SingletonConstraintValue)));

                    return retVal;
                }

                return retVal;
            }

            protected IConditional GetPositionedTubingSections(PerforationAnalysisOperationAccessor.QueryCriteria criteria,
                                                     IList<IValueOperand> parameterBindings)
            {
               IEntityDefinition operationEntity  =  Model.GetEntity(PerforationAnalysisOperation.ENTITY_QNAME);
               ISimpleTableReference operationTableRef  =  GetSimpleTableReference(ConstantsSeabed.EntityTable.HistoricalOperation, operationEntity);
               IModel model = this.Model;
               return null;
            }

            /// <summary>
            /// Builds the condition on the rock strength column from criteria.RockStrength. It uses
            /// the same two-step pattern: a null test without a binding, or a binary predicate with
            /// one double parameter.
            /// </summary>
            protected IConditional GetRockStrength(PerforationAnalysisOperationAccessor.QueryCriteria criteria,
                                                     IList<IValueOperand> parameterBindings)
            {
                IConditional retVal  =  null;

                ISimpleTableReference operationTableRef  =  GetSimpleTableReference(ConstantsSeabed.EntityTable.HistoricalOperation, Model.GetEntity(PerforationAnalysisOperation.ENTITY_QNAME));

                // Null tests on rock strength return at once and leave parameterBindings
                // unchanged.
                if (criteria.RockStrength.Operator == PredicateOperator.IS_NULL||criteria.RockStrength.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retVal  =  StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableRef.QueryEntity.GetAttribute(ConstantsSeabed.PerforationAnalysisOperationAttributeColumn.ROCK_STRENGTH), operationTableRef),  criteria.RockStrength.Operator);
                    return retVal;
                }

                if (criteria.RockStrength.Operator != PredicateOperator.BETWEEN && criteria.RockStrength.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index equals the binding count at this moment, and the
                    // matching value is appended immediately after.
                    retVal  =  StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableRef.QueryEntity.GetAttribute( ConstantsSeabed.PerforationAnalysisOperationAttributeColumn.ROCK_STRENGTH), operationTableRef),
                                                                          criteria.RockStrength.Operator,
                                                                          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ConstantsGenerated.MetaName.PressureUnitCategory));
                    if (criteria.RockStrength.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( (double[]) (object) criteria.RockStrength.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( criteria.RockStrength.SingletonConstraintValue)));

                    return retVal;
                }

                return retVal;
            }

            /// <summary>
            /// Builds the condition on the rock type column from criteria.RockType. Unlike the
            /// numeric builders, it binds a string parameter, so RockType enum values are converted
            /// to their stored string form before binding.
            /// </summary>
            protected IConditional GetRockType(PerforationAnalysisOperationAccessor.QueryCriteria criteria,
                                                     IList<IValueOperand> parameterBindings)
            {
                IConditional retVal  =  null;

                ISimpleTableReference operationTableRef  =  GetSimpleTableReference(ConstantsSeabed.EntityTable.HistoricalOperation, Model.GetEntity(PerforationAnalysisOperation.ENTITY_QNAME));

                // Null tests on rock type need no conversion and no binding.
                if (criteria.RockType.Operator == PredicateOperator.IS_NULL||criteria.RockType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retVal  =  StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableRef.QueryEntity.GetAttribute(ConstantsSeabed.PerforationAnalysisOperationAttributeColumn.ROCK_TYPE), operationTableRef),  criteria.RockType.Operator);
                    return retVal;
                }

                if (criteria.RockType.Operator != PredicateOperator.BETWEEN && criteria.RockType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder is declared NVARCHAR with the string property meta name,
                    // because the column holds the converted text rather than the enum.
                    retVal  =  StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableRef.QueryEntity.GetAttribute( ConstantsSeabed.PerforationAnalysisOperationAttributeColumn.ROCK_TYPE), operationTableRef),
                                                                          criteria.RockType.Operator,
                                                                          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, ConstantsGenerated.MetaName.StringProperty));
                    // For a set of rock types, every element is converted and the whole string
                    // array is bound as one value behind the single placeholder.
                    if (criteria.RockType.SetConstraintValues != null)
                    {
                        // The array is sized from the set's Count. An empty set therefore yields
                        // an empty string array, which is still bound as one value.
                        String[] toEnumArray = new  String[criteria.RockType.SetConstraintValues.Count];
                        // The set is read as a List of RockType so that elements can be indexed
                        // one by one for conversion.
                        List<RockType> toEnumList  =  (List<RockType>) (object) criteria.RockType.SetConstraintValues;
                        for (int i  =  0; i < criteria.RockType.SetConstraintValues.Count; i++)
                        {
                            // Each enum value goes through the implementation's ConvertToString,
                            // so the bound strings use the same conversion as that class. For a
                            // set of three rock types, positions 0 to 2 of the array receive the
                            // three converted strings in list order.
                            toEnumArray[i]  =  Velroren.Production.Engineering.Model.StandardDomain.PerforationAnalysisOperationSeabedImpl.ConvertToString(toEnumList[i]);
                        }
                        // One binding is added for the whole array, which keeps the count in step
                        // with the single placeholder created above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(toEnumArray)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( Velroren.Production.Engineering.Model.StandardDomain.PerforationAnalysisOperationSeabedImpl.ConvertToString(criteria.RockType.SingletonConstraintValue))));

                    return retVal;
                }

                return retVal;
            }

            /// <summary>
            /// Builds the condition on the use-flowrate column from criteria.UseFlowrate. Boolean
            /// values are bound as integers, converted with
            /// OperationSeabedImpl.ConvertToInt32Internal.
            /// </summary>
            protected IConditional GetUseFlowrate(PerforationAnalysisOperationAccessor.QueryCriteria criteria,
                                                     IList<IValueOperand> parameterBindings)
            {
                IConditional retVal  =  null;

                ISimpleTableReference operationTableRef  =  GetSimpleTableReference(ConstantsSeabed.EntityTable.HistoricalOperation, Model.GetEntity(PerforationAnalysisOperation.ENTITY_QNAME));

                // Null tests on the flag build a unary predicate and add no binding.
                if (criteria.UseFlowrate.Operator == PredicateOperator.IS_NULL||criteria.UseFlowrate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retVal  =  StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableRef.QueryEntity.GetAttribute(ConstantsSeabed.PerforationAnalysisOperationAttributeColumn.USE_FLOWRATE), operationTableRef),  criteria.UseFlowrate.Operator);
                    return retVal;
                }

                if (criteria.UseFlowrate.Operator != PredicateOperator.BETWEEN && criteria.UseFlowrate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder is typed INTEGER with the boolean property meta name,
                    // because booleans are converted to int before they are bound.
                    retVal  =  StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableRef.QueryEntity.GetAttribute( ConstantsSeabed.PerforationAnalysisOperationAttributeColumn.USE_FLOWRATE), operationTableRef),
                                                                          criteria.UseFlowrate.Operator,
                                                                          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, ConstantsGenerated.MetaName.BooleanProperty));
                    // A non-null set of flags is converted element by element into an int array.
                    // Otherwise the single flag is converted and bound.
                    if (criteria.UseFlowrate.SetConstraintValues != null)
                    {
                        // The int array has one slot per flag in the set, so a set of two flags
                        // yields a two-element array.
                        int[] toEnumArray = new  int[criteria.UseFlowrate.SetConstraintValues.Count];
                        // The set is read as a List of bool so that each flag can be indexed and
                        // passed to the converter.
                        List<bool> toEnumList  =  (List<bool>) (object) criteria.UseFlowrate.SetConstraintValues;
                        for (int i  =  0; i < criteria.UseFlowrate.SetConstraintValues.Count; i++)
                        {
                            // Uses the same ConvertToInt32Internal as the singleton branch, so set
                            // and single-value filters compare against identically encoded
                            // integers.
                            toEnumArray[i]  =  Velroren.Production.Engineering.Model.StandardDomain.OperationSeabedImpl.ConvertToInt32Internal(toEnumList[i]);
                        }
                        // The converted array is added as one binding, matching the one
                        // placeholder index reserved above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(toEnumArray)));
                    }
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( Velroren.Production.Engineering.Model.StandardDomain.OperationSeabedImpl.ConvertToInt32Internal(criteria.UseFlowrate.SingletonConstraintValue))));

                    return retVal;
                }

                return retVal;
            }

            /// <summary>
            /// Builds the condition on the vertical stress column from criteria.VerticalStress,
            /// binding a double parameter for comparisons in the same way as the pore pressure
            /// builder.
            /// </summary>
            protected IConditional GetVerticalStress(PerforationAnalysisOperationAccessor.QueryCriteria criteria,
                                                     IList<IValueOperand> parameterBindings)
            {
                IConditional retVal  =  null;

                ISimpleTableReference operationTableRef  =  GetSimpleTableReference(ConstantsSeabed.EntityTable.HistoricalOperation, Model.GetEntity(PerforationAnalysisOperation.ENTITY_QNAME));

                // IS_NULL and IS_NOT_NULL on vertical stress return a unary predicate and leave
                // the binding list unchanged.
                if (criteria.VerticalStress.Operator == PredicateOperator.IS_NULL||criteria.VerticalStress.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    retVal  =  StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableRef.QueryEntity.GetAttribute(ConstantsSeabed.PerforationAnalysisOperationAttributeColumn.VERTICAL_STRESS), operationTableRef),  criteria.VerticalStress.Operator);
                    return retVal;
                }

                if (criteria.VerticalStress.Operator != PredicateOperator.BETWEEN && criteria.VerticalStress.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is parameterBindings.Count before the append, so the
                    // value added next sits at the index the predicate refers to.
                    retVal  =  StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(operationTableRef.QueryEntity.GetAttribute( ConstantsSeabed.PerforationAnalysisOperationAttributeColumn.VERTICAL_STRESS), operationTableRef),
                                                                          criteria.VerticalStress.Operator,
                                                                          StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, ConstantsGenerated.MetaName.PressureUnitCategory));
                    // A non-null set of stresses is bound as one array value. Otherwise the
                    // singleton value is bound, adding exactly one entry either way.
                    if (criteria.VerticalStress.SetConstraintValues != null)
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( (double[]) (object) criteria.VerticalStress.SetConstraintValues)));
                    else
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue( criteria.VerticalStress.SingletonConstraintValue)));

                    return retVal;
                }

                return retVal;
            }
        }
        #endregion

        #endregion
    }
    #endregion
    #endregion
    #endregion
}
