/*
 * Turns the query criteria for six thermal coefficients of a fluid component into query
 * conditionals, one method per coefficient. Each method targets its own THERM_COEFF_n column of
 * the FLUID_COMP_MASTER entity under the table alias FluidComponent. The criterion's operator
 * decides the shape. Null tests become a unary predicate. Other comparisons, apart from BETWEEN
 * and NOT_BETWEEN, become a binary predicate against a positional parameter. The caller supplies a
 * shared parameterBindings list that the methods append to, so the order of calls decides which
 * slot each value fills.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class FluidComponentSeabedImplAccessor : ImplAccessor<IImplFluidComponent>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            // GetThermalCoefficient0 : query function for attribute ThermalCoefficient0
            protected IConditional GetThermalCoefficient0(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                // The table reference is looked up on every call rather than kept. The alias and
                // entity are the same in all six methods and only the column name differs, so a
                // change to either must be made in all six.
                ISimpleTableReference table = GetSimpleTableReference("FluidComponent", Model.GetEntity("FLUID_COMP_MASTER"));
                // A null test compares the column with nothing, so the predicate is built from the
                // attribute operand and the operator alone. No value is appended to
                // parameterBindings, so its Count is unchanged and later parameter indexes stay
                // aligned.
                if (criteria.ThermalCoefficient0.Operator == PredicateOperator.IS_NULL || criteria.ThermalCoefficient0.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("THERM_COEFF_0"), table), criteria.ThermalCoefficient0.Operator);
                    return result;
                }
                // BETWEEN and NOT_BETWEEN are kept out of this branch. Every other operator is
                // handled as a comparison of the column with exactly one parameter.
                if (criteria.ThermalCoefficient0.Operator != PredicateOperator.BETWEEN && criteria.ThermalCoefficient0.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is taken from parameterBindings.Count before the
                    // matching value is appended, so index and list position agree. With 2
                    // bindings already present, the operand gets index 2, the value lands at
                    // position 2, and Count becomes 3. Appending first would shift the index by
                    // one.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("THERM_COEFF_0"), table), criteria.ThermalCoefficient0.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "TARGET_COMPONENT_UNITS"));
                    // Exactly one of the two branches runs, so a built comparison always adds one
                    // binding, whichever form the constraint takes.
                    if (criteria.ThermalCoefficient0.SetConstraintValues != null)
                    {
                        // A set goes into one binding that holds the whole array, not one binding
                        // per element. The cast requires a Double[]; any other type throws
                        // InvalidCastException before anything is added to the list.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((Double[])criteria.ThermalCoefficient0.SetConstraintValues)));
                    }
                    else
                    {
                        // With no set, the single value is bound instead. The parameter was
                        // declared DOUBLE, so this value is expected to be numeric.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ThermalCoefficient0.SingletonConstraintValue)));
                    }
                    return result;
                }
                return result;
            }

            // GetThermalCoefficient1 : query function for attribute ThermalCoefficient1
            protected IConditional GetThermalCoefficient1(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference table = GetSimpleTableReference("FluidComponent", Model.GetEntity("FLUID_COMP_MASTER"));
                // This is the same null-test shortcut as for coefficient 0, against column
                // THERM_COEFF_1. The returned predicate consumes no parameter slot.
                if (criteria.ThermalCoefficient1.Operator == PredicateOperator.IS_NULL || criteria.ThermalCoefficient1.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("THERM_COEFF_1"), table), criteria.ThermalCoefficient1.Operator);
                    return result;
                }
                if (criteria.ThermalCoefficient1.Operator != PredicateOperator.BETWEEN && criteria.ThermalCoefficient1.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // If one binding is already present, for example from an earlier coefficient's
                    // comparison, this operand gets index 1 and its value is appended at position
                    // 1.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("THERM_COEFF_1"), table), criteria.ThermalCoefficient1.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "TARGET_COMPONENT_UNITS"));
                    if (criteria.ThermalCoefficient1.SetConstraintValues != null)
                    {
                        // The set is cast to Double[] before the call, so a set of another type
                        // fails here and leaves parameterBindings untouched.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((Double[])criteria.ThermalCoefficient1.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ThermalCoefficient1.SingletonConstraintValue)));
                    }
                    return result;
                }
                return result;
            }

            // GetThermalCoefficient2 : query function for attribute ThermalCoefficient2
            protected IConditional GetThermalCoefficient2(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference table = GetSimpleTableReference("FluidComponent", Model.GetEntity("FLUID_COMP_MASTER"));
                // An IS_NULL or IS_NOT_NULL criterion on THERM_COEFF_2 returns at once. Nothing is
                // appended, so a later comparison reuses the slot this call did not take.
                if (criteria.ThermalCoefficient2.Operator == PredicateOperator.IS_NULL || criteria.ThermalCoefficient2.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("THERM_COEFF_2"), table), criteria.ThermalCoefficient2.Operator);
                    return result;
                }
                if (criteria.ThermalCoefficient2.Operator != PredicateOperator.BETWEEN && criteria.ThermalCoefficient2.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is typed DOUBLE and carries the name TARGET_COMPONENT_UNITS,
                    // the same in all six methods; only the column THERM_COEFF_2 sets this
                    // predicate apart.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("THERM_COEFF_2"), table), criteria.ThermalCoefficient2.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "TARGET_COMPONENT_UNITS"));
                    // A non-null set takes priority, and SingletonConstraintValue is read only
                    // when the set is null.
                    if (criteria.ThermalCoefficient2.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((Double[])criteria.ThermalCoefficient2.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ThermalCoefficient2.SingletonConstraintValue)));
                    }
                    return result;
                }
                return result;
            }

            // GetThermalCoefficient3 : query function for attribute ThermalCoefficient3
            protected IConditional GetThermalCoefficient3(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference table = GetSimpleTableReference("FluidComponent", Model.GetEntity("FLUID_COMP_MASTER"));
                // For THERM_COEFF_3 a null test is checked first, so that operator never reaches
                // the parameter path below.
                if (criteria.ThermalCoefficient3.Operator == PredicateOperator.IS_NULL || criteria.ThermalCoefficient3.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("THERM_COEFF_3"), table), criteria.ThermalCoefficient3.Operator);
                    return result;
                }
                if (criteria.ThermalCoefficient3.Operator != PredicateOperator.BETWEEN && criteria.ThermalCoefficient3.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Example with three bindings already in the list: the operand takes index 3,
                    // the value is appended at position 3, and Count becomes 4.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("THERM_COEFF_3"), table), criteria.ThermalCoefficient3.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "TARGET_COMPONENT_UNITS"));
                    if (criteria.ThermalCoefficient3.SetConstraintValues != null)
                    {
                        // The whole Double[] becomes a single data value, so the list grows by one
                        // however many elements the set has, including none.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((Double[])criteria.ThermalCoefficient3.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ThermalCoefficient3.SingletonConstraintValue)));
                    }
                    return result;
                }
                return result;
            }

            // GetThermalCoefficient4 : query function for attribute ThermalCoefficient4
            protected IConditional GetThermalCoefficient4(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference table = GetSimpleTableReference("FluidComponent", Model.GetEntity("FLUID_COMP_MASTER"));
                // Null tests on THERM_COEFF_4 build a unary predicate from the column and operator
                // only, with no parameter operand.
                if (criteria.ThermalCoefficient4.Operator == PredicateOperator.IS_NULL || criteria.ThermalCoefficient4.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("THERM_COEFF_4"), table), criteria.ThermalCoefficient4.Operator);
                    return result;
                }
                if (criteria.ThermalCoefficient4.Operator != PredicateOperator.BETWEEN && criteria.ThermalCoefficient4.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The criterion's own operator is passed through unchanged to the binary
                    // predicate. Only the operand index depends on the list, and it is read at
                    // this moment.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("THERM_COEFF_4"), table), criteria.ThermalCoefficient4.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "TARGET_COMPONENT_UNITS"));
                    if (criteria.ThermalCoefficient4.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((Double[])criteria.ThermalCoefficient4.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton value fills the slot whose index the operand took just
                        // above; the two steps must stay in this order.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ThermalCoefficient4.SingletonConstraintValue)));
                    }
                    return result;
                }
                return result;
            }

            // GetThermalCoefficient5 : query function for attribute ThermalCoefficient5
            protected IConditional GetThermalCoefficient5(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference table = GetSimpleTableReference("FluidComponent", Model.GetEntity("FLUID_COMP_MASTER"));
                // The null-test check for THERM_COEFF_5 works like the others: it returns before
                // any parameter index is read.
                if (criteria.ThermalCoefficient5.Operator == PredicateOperator.IS_NULL || criteria.ThermalCoefficient5.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("THERM_COEFF_5"), table), criteria.ThermalCoefficient5.Operator);
                    return result;
                }
                if (criteria.ThermalCoefficient5.Operator != PredicateOperator.BETWEEN && criteria.ThermalCoefficient5.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The operand's index is parameterBindings.Count at this point. Calling this
                    // method before or after another coefficient's method changes that number, and
                    // so which slot the value occupies.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("THERM_COEFF_5"), table), criteria.ThermalCoefficient5.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "TARGET_COMPONENT_UNITS"));
                    if (criteria.ThermalCoefficient5.SetConstraintValues != null)
                    {
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((Double[])criteria.ThermalCoefficient5.SetConstraintValues)));
                    }
                    else
                    {
                        // The set branch and the singleton branch each add one value, so Count
                        // rises by exactly one on this path.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ThermalCoefficient5.SingletonConstraintValue)));
                    }
                    // The conditional goes back to the caller while its value stays in
                    // parameterBindings. The predicate holds only an index into that list, so the
                    // two must be used together.
                    return result;
                }
                return result;
            }
        }
    }
}
