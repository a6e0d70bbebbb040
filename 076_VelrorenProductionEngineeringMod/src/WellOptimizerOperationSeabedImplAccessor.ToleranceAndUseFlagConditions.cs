/*
 * Turns one field of a well-optimizer query criteria object into a predicate on the
 * WELL_OPTIMIZATION_OPERATION table, and supplies that table's primary-key operand. Every Get
 * method resolves the table reference and then branches on the criterion's operator. IS_NULL and
 * IS_NOT_NULL give a unary predicate with no bound value. Any other operator except BETWEEN or
 * NOT_BETWEEN gives a binary predicate whose parameter index is the current size of the shared
 * parameterBindings list, and exactly one value is then appended to that list. For BETWEEN and
 * NOT_BETWEEN the methods return null and append nothing.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region InterfaceAccessor

    /// <summary>
    /// <para><b>WellOptimizerOperationSeabedImplAccessor</b> is the implementation accessor for IImplWellOptimizerOperation mapped to the Seabed data store.</para>
    /// </summary>
    public partial class WellOptimizerOperationSeabedImplAccessor : ImplAccessor<IImplWellOptimizerOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : OperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the predicate for the TOLERANCE_PRESSURE column, binding its value as a
            /// DOUBLE parameter; returns null for BETWEEN and NOT_BETWEEN.
            /// </summary>
            protected IConditional GetTolerancePressure (WellOptimizerOperationAccessor.QueryCriteria criteria, global::System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the two branches below assigns it, so a null result
                // means no condition was produced for this field.
                IConditional queryPredicate = null;

                // The same table name and entity are resolved in every Get method here, so all
                // predicates refer to one table reference.
                ISimpleTableReference table = this.GetSimpleTableReference ("WELL_OPTIMIZATION_OPERATION", this.Model.GetEntity ("IImplWellOptimizerOperation"));

                // Null tests compare against no value, so this branch leaves parameterBindings
                // unchanged and the next parameter index stays the same.
                if (criteria.TolerancePressure.Operator == PredicateOperator.IS_NULL || criteria.TolerancePressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    queryPredicate = StarfishQueryFactory.CreatePredicate (StarfishQueryFactory.CreateAttributeOperand (table.QueryEntity.GetAttribute ("TOLERANCE_PRESSURE"), table), criteria.TolerancePressure.Operator);
                    return queryPredicate;
                }

                if (criteria.TolerancePressure.Operator != PredicateOperator.BETWEEN && criteria.TolerancePressure.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is read from parameterBindings.Count before the Add
                    // below. For example, with two bindings already present the operand gets index
                    // 2, and the value appended next lands at position 2. Adding first would shift
                    // the index by one.
                    queryPredicate = StarfishQueryFactory.CreateBinaryPredicate (StarfishQueryFactory.CreateAttributeOperand (table.QueryEntity.GetAttribute ("TOLERANCE_PRESSURE"), table), criteria.TolerancePressure.Operator, StarfishQueryFactory.CreateParameterOperand (parameterBindings.Count, QueryDataTypes.DOUBLE, "ToleranceConstraint"));

                    // A set criterion is bound as one array value; the cast succeeds only if the
                    // stored set is really a double[], otherwise it throws InvalidCastException.
                    if (criteria.TolerancePressure.SetConstraintValues != null)
                    {
                        parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue ((double[]) criteria.TolerancePressure.SetConstraintValues)));
                    }
                    else
                    {
                        // Without a set, the single constraint value is bound in the same slot the
                        // parameter operand points to.
                        parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (criteria.TolerancePressure.SingletonConstraintValue)));
                    }

                    return queryPredicate;
                }

                // Reached only for BETWEEN and NOT_BETWEEN, which return null without adding a
                // binding.
                return queryPredicate;
            }


            /// <summary>
            /// Builds the predicate for the boolean USE_CURRENT_CONTROL_PARAMETERS column, which is
            /// compared as an INTEGER parameter, so each bool must be converted before binding.
            /// </summary>
            protected IConditional GetUseCurrentControlParameters (WellOptimizerOperationAccessor.QueryCriteria criteria, global::System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                IConditional queryPredicate = null;

                ISimpleTableReference table = this.GetSimpleTableReference ("WELL_OPTIMIZATION_OPERATION", this.Model.GetEntity ("IImplWellOptimizerOperation"));

                if (criteria.UseCurrentControlParameters.Operator == PredicateOperator.IS_NULL || criteria.UseCurrentControlParameters.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // As for the pressure column, a null test adds no binding.
                    queryPredicate = StarfishQueryFactory.CreatePredicate (StarfishQueryFactory.CreateAttributeOperand (table.QueryEntity.GetAttribute ("USE_CURRENT_CONTROL_PARAMETERS"), table), criteria.UseCurrentControlParameters.Operator);
                    return queryPredicate;
                }

                if (criteria.UseCurrentControlParameters.Operator != PredicateOperator.BETWEEN && criteria.UseCurrentControlParameters.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The index again comes from parameterBindings.Count, and it matches the
                    // single Add in whichever branch follows.
                    queryPredicate = StarfishQueryFactory.CreateBinaryPredicate (StarfishQueryFactory.CreateAttributeOperand (table.QueryEntity.GetAttribute ("USE_CURRENT_CONTROL_PARAMETERS"), table), criteria.UseCurrentControlParameters.Operator, StarfishQueryFactory.CreateParameterOperand (parameterBindings.Count, QueryDataTypes.INTEGER, "UseCurrentControlParametersConstraint"));

                    // for Boolean columns, conversion needs to be done
                    if (criteria.UseCurrentControlParameters.SetConstraintValues != null)
                    {
                        // The converted array has the same length as the set; an empty set yields
                        // an empty array that is still bound as one value.
                        int[] convertedValues = new int[criteria.UseCurrentControlParameters.SetConstraintValues.Count];
                        // The cast requires the set to be a List<bool> at runtime; another IList
                        // implementation makes it throw InvalidCastException.
                        global::System.Collections.Generic.List<bool> constraintValues = (global::System.Collections.Generic.List<bool>) criteria.UseCurrentControlParameters.SetConstraintValues;

                        for (int i = 0; i < criteria.UseCurrentControlParameters.SetConstraintValues.Count; i++)
                        {
                            // Each bool is converted one by one through ConvertToInt32Internal, so
                            // a set of [true, false] becomes a two-element int array in the same
                            // order.
                            convertedValues[i] = OperationSeabedImpl.ConvertToInt32Internal (constraintValues[i]);
                        }

                        // The whole array is one binding, so the list grows by one however many
                        // values the set holds.
                        parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (convertedValues)));
                    }
                    else
                    {
                        // The singleton bool goes through the same conversion as the set elements,
                        // keeping both paths consistent with the INTEGER parameter type.
                        parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (OperationSeabedImpl.ConvertToInt32Internal (criteria.UseCurrentControlParameters.SingletonConstraintValue))));
                    }

                    return queryPredicate;
                }

                // BETWEEN and NOT_BETWEEN end here with null.
                return queryPredicate;
            }

            /// <summary>
            /// Same pattern as the control-parameters method, applied to the USE_LAST_KNOWN_WHPS
            /// column.
            /// </summary>
            protected IConditional GetUseLastKnownWellheadPressures (WellOptimizerOperationAccessor.QueryCriteria criteria, global::System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                IConditional queryPredicate = null;

                ISimpleTableReference table = this.GetSimpleTableReference ("WELL_OPTIMIZATION_OPERATION", this.Model.GetEntity ("IImplWellOptimizerOperation"));

                if (criteria.UseLastKnownWellheadPressures.Operator == PredicateOperator.IS_NULL || criteria.UseLastKnownWellheadPressures.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    queryPredicate = StarfishQueryFactory.CreatePredicate (StarfishQueryFactory.CreateAttributeOperand (table.QueryEntity.GetAttribute ("USE_LAST_KNOWN_WHPS"), table), criteria.UseLastKnownWellheadPressures.Operator);
                    return queryPredicate;
                }

                if (criteria.UseLastKnownWellheadPressures.Operator != PredicateOperator.BETWEEN && criteria.UseLastKnownWellheadPressures.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand is INTEGER because the boolean criterion is bound as
                    // converted ints.
                    queryPredicate = StarfishQueryFactory.CreateBinaryPredicate (StarfishQueryFactory.CreateAttributeOperand (table.QueryEntity.GetAttribute ("USE_LAST_KNOWN_WHPS"), table), criteria.UseLastKnownWellheadPressures.Operator, StarfishQueryFactory.CreateParameterOperand (parameterBindings.Count, QueryDataTypes.INTEGER, "UseCurrentControlParametersConstraint"));

                    // for Boolean columns, conversion needs to be done
                    if (criteria.UseLastKnownWellheadPressures.SetConstraintValues != null)
                    {
                        int[] convertedValues = new int[criteria.UseLastKnownWellheadPressures.SetConstraintValues.Count];
                        // Throws InvalidCastException if the set is not a List<bool>.
                        global::System.Collections.Generic.List<bool> constraintValues = (global::System.Collections.Generic.List<bool>) criteria.UseLastKnownWellheadPressures.SetConstraintValues;

                        for (int i = 0; i < criteria.UseLastKnownWellheadPressures.SetConstraintValues.Count; i++)
                        {
                            convertedValues[i] = OperationSeabedImpl.ConvertToInt32Internal (constraintValues[i]);
                        }

                        // One array binding per call, matching the single index taken above.
                        parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (convertedValues)));
                    }
                    else
                    {
                        // Singleton case: one converted int is bound.
                        parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (OperationSeabedImpl.ConvertToInt32Internal (criteria.UseLastKnownWellheadPressures.SingletonConstraintValue))));
                    }

                    return queryPredicate;
                }

                // Returns null for the range operators, with parameterBindings untouched.
                return queryPredicate;
            }

            /// <summary>
            /// Same pattern for the boolean USE_RESTART_FILES column.
            /// </summary>
            protected IConditional GetUseRestartFiles (WellOptimizerOperationAccessor.QueryCriteria criteria, global::System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                IConditional queryPredicate = null;

                ISimpleTableReference table = this.GetSimpleTableReference ("WELL_OPTIMIZATION_OPERATION", this.Model.GetEntity ("IImplWellOptimizerOperation"));

                if (criteria.UseRestartFiles.Operator == PredicateOperator.IS_NULL || criteria.UseRestartFiles.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    queryPredicate = StarfishQueryFactory.CreatePredicate (StarfishQueryFactory.CreateAttributeOperand (table.QueryEntity.GetAttribute ("USE_RESTART_FILES"), table), criteria.UseRestartFiles.Operator);
                    return queryPredicate;
                }

                if (criteria.UseRestartFiles.Operator != PredicateOperator.BETWEEN && criteria.UseRestartFiles.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Index taken from parameterBindings.Count before the value is added below.
                    queryPredicate = StarfishQueryFactory.CreateBinaryPredicate (StarfishQueryFactory.CreateAttributeOperand (table.QueryEntity.GetAttribute ("USE_RESTART_FILES"), table), criteria.UseRestartFiles.Operator, StarfishQueryFactory.CreateParameterOperand (parameterBindings.Count, QueryDataTypes.INTEGER, "UseCurrentControlParametersConstraint"));

                    // for Boolean columns, conversion needs to be done
                    if (criteria.UseRestartFiles.SetConstraintValues != null)
                    {
                        int[] convertedValues = new int[criteria.UseRestartFiles.SetConstraintValues.Count];
                        // The set must be a List<bool> at runtime for this cast to succeed.
                        global::System.Collections.Generic.List<bool> constraintValues = (global::System.Collections.Generic.List<bool>) criteria.UseRestartFiles.SetConstraintValues;

                        for (int i = 0; i < criteria.UseRestartFiles.SetConstraintValues.Count; i++)
                        {
                            convertedValues[i] = OperationSeabedImpl.ConvertToInt32Internal (constraintValues[i]);
                        }

                        // Appends exactly one binding, whatever the set size.
                        parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (convertedValues)));
                    }
                    else
                    {
                        // Singleton bool converted and bound.
                        parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (OperationSeabedImpl.ConvertToInt32Internal (criteria.UseRestartFiles.SingletonConstraintValue))));
                    }

                    return queryPredicate;
                }

                // Null for BETWEEN and NOT_BETWEEN.
                return queryPredicate;
            }

            /// <summary>
            /// Same pattern for the boolean VERBOSE_MESSAGES column.
            /// </summary>
            protected IConditional GetVerboseMessages (WellOptimizerOperationAccessor.QueryCriteria criteria, global::System.Collections.Generic.IList<IValueOperand> parameterBindings)
            {
                IConditional queryPredicate = null;

                ISimpleTableReference table = this.GetSimpleTableReference ("WELL_OPTIMIZATION_OPERATION", this.Model.GetEntity ("IImplWellOptimizerOperation"));

                if (criteria.VerboseMessages.Operator == PredicateOperator.IS_NULL || criteria.VerboseMessages.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    queryPredicate = StarfishQueryFactory.CreatePredicate (StarfishQueryFactory.CreateAttributeOperand (table.QueryEntity.GetAttribute ("VERBOSE_MESSAGES"), table), criteria.VerboseMessages.Operator);
                    return queryPredicate;
                }

                if (criteria.VerboseMessages.Operator != PredicateOperator.BETWEEN && criteria.VerboseMessages.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index equals the binding count at this moment, so this method
                    // must add exactly one value before another predicate is built.
                    queryPredicate = StarfishQueryFactory.CreateBinaryPredicate (StarfishQueryFactory.CreateAttributeOperand (table.QueryEntity.GetAttribute ("VERBOSE_MESSAGES"), table), criteria.VerboseMessages.Operator, StarfishQueryFactory.CreateParameterOperand (parameterBindings.Count, QueryDataTypes.INTEGER, "UseCurrentControlParametersConstraint"));

                    // for Boolean columns, conversion needs to be done
                    if (criteria.VerboseMessages.SetConstraintValues != null)
                    {
                        int[] convertedValues = new int[criteria.VerboseMessages.SetConstraintValues.Count];
                        // Throws InvalidCastException unless the set is a List<bool>.
                        global::System.Collections.Generic.List<bool> constraintValues = (global::System.Collections.Generic.List<bool>) criteria.VerboseMessages.SetConstraintValues;

                        for (int i = 0; i < criteria.VerboseMessages.SetConstraintValues.Count; i++)
                        {
                            convertedValues[i] = OperationSeabedImpl.ConvertToInt32Internal (constraintValues[i]);
                        }

                        // The converted array is bound as one value.
                        parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (convertedValues)));
                    }
                    else
                    {
                        // Singleton bool converted and bound.
                        parameterBindings.Add (StarfishQueryFactory.CreateValueOperand (StarfishQueryFactory.CreateDataValue (OperationSeabedImpl.ConvertToInt32Internal (criteria.VerboseMessages.SingletonConstraintValue))));
                    }

                    return queryPredicate;
                }

                // Null for the range operators.
                return queryPredicate;
            }

            /// <summary>
            /// Returns a one-element array holding the ID attribute operand of the table reference.
            /// The attribute is looked up on the entity definition directly, while the Get methods
            /// use table.QueryEntity.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes ()
            {
                IEntityDefinition entityDefinition = this.Model.GetEntity ("IImplWellOptimizerOperation");
                ISimpleTableReference table = this.GetSimpleTableReference ("WELL_OPTIMIZATION_OPERATION", entityDefinition);

                return new IOperand[]
                {
                    StarfishQueryFactory.CreateAttributeOperand (entityDefinition.GetAttribute ("ID"), table)
                };
            }
        }
    }


    #endregion
}
