/*
 * Turns one attribute of a black oil fluid query criteria object into a conditional clause, with
 * one method per attribute. Each method resolves the same table reference and reads the
 * criterion's operator. A null test becomes a one-operand predicate with no value. Any other
 * comparison becomes a binary predicate against a positional parameter, whose value the method
 * appends to the parameterBindings list supplied by the caller. Because that list is shared across
 * calls, each parameter's index depends on how many bindings earlier clauses added. The numeric
 * attributes bind doubles, while LiquidViscosityCalc binds strings converted from enum values.
 */
using System.Linq;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>BlackOilFluidSeabedImplAccessor</b> is the implementation accessor for IImplBlackOilFluid
    /// mapped to the Seabed data store.
    /// </summary>
    public partial class BlackOilFluidSeabedImplAccessor
    {
        /// <summary>
        /// QueryProcessor handles processing of query criteria for search.
        /// </summary>
        internal partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Create a conditional clause for GOR 
            /// </summary>
            /// <param name="criteria">query criteria object</param>
            /// <param name="parameterBindings">variables container</param>
            /// <returns>a instance of a conditional clause</returns>
            protected IConditional GetGOR(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the two branches below assigns it, so a BETWEEN or
                // NOT_BETWEEN operator reaches the final return with null and adds no binding.
                IConditional conditional = null;
                // The reference pairs _BlackOilFluid with the entity looked up by
                // _BlackOilFluidTypeName; the attribute operand below is resolved through this
                // reference's QueryEntity, so both must name the same entity.
                ISimpleTableReference tableReference = GetSimpleTableReference(_BlackOilFluid,
                    Model.GetEntity(_BlackOilFluidTypeName));
                // IS_NULL and IS_NOT_NULL compare against nothing, so they need no parameter and
                // must not push a value into parameterBindings, or later parameter indexes would
                // shift.
                if (criteria.GOR.Operator == PredicateOperator.IS_NULL
                    || criteria.GOR.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // CreatePredicate takes only the attribute operand and the operator, yielding
                    // a unary test on the GOR column.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(_GOR), tableReference),
                        criteria.GOR.Operator);
}
                else if (criteria.GOR.Operator != PredicateOperator.BETWEEN
                         && criteria.GOR.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is parameterBindings.Count taken before the Add below,
                    // so it points at the slot the new value will occupy: with two bindings
                    // already present, the operand gets index 2 and the value added next becomes
                    // element 2.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(_GOR), tableReference),
                        criteria.GOR.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE, _SingleValueParameterName));
                    // A non-null set list takes priority over SingletonConstraintValue, and only
                    // one of the two is ever bound for a clause.
                    if (criteria.GOR.SetConstraintValues != null)
                    {
                        // ConvertAll casts each list element to double and ToArray yields a plain
                        // array, so a list holding 250 and 300 binds as {250.0, 300.0}; an empty
                        // non-null list binds an empty array.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    criteria.GOR.SetConstraintValues.ConvertAll(
                                        input => (double) input).ToArray())));
}
                    else
                    {
                        // With no set list, the single value is wrapped as is; the parameter
                        // operand above already declared it as DOUBLE.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    criteria.GOR.SingletonConstraintValue)));
}
                    // Returns the binary predicate immediately, after exactly one binding has been
                    // appended for it.
                    return conditional;
            }
                // Reached for the null tests, with their predicate, and for BETWEEN or
                // NOT_BETWEEN, with null.
                return conditional;
            }
            
            /// <summary>
            /// Create a conditional clause for GWR 
            /// </summary>
            /// <param name="criteria">query criteria object</param>
            /// <param name="parameterBindings">variables container</param>
            /// <returns>a instance of a conditional clause</returns>
            protected IConditional GetGWR(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same pattern as the GOR clause, but it reads criteria.GWR and the _GWR
                // attribute; null is returned if the operator is BETWEEN or NOT_BETWEEN.
                IConditional conditional = null;
                // The table reference is rebuilt on every call rather than shared with the other
                // attribute methods.
                ISimpleTableReference tableReference = GetSimpleTableReference(_BlackOilFluid,
                    Model.GetEntity(_BlackOilFluidTypeName));
                // A null test on GWR binds no value, so parameterBindings keeps its current count.
                if (criteria.GWR.Operator == PredicateOperator.IS_NULL
                    || criteria.GWR.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(_GWR), tableReference),
                        criteria.GWR.Operator);
}
                else if (criteria.GWR.Operator != PredicateOperator.BETWEEN
                         && criteria.GWR.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The comparison operator is passed through unchanged from criteria.GWR, with
                    // the right side a DOUBLE parameter named by _SingleValueParameterName.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(_GWR), tableReference),
                        criteria.GWR.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE, _SingleValueParameterName));
                    // The choice between a set of values and a single value is made only by
                    // whether SetConstraintValues is null, not by which operator was given.
                    if (criteria.GWR.SetConstraintValues != null)
                    {
                        // Each GWR set element is cast to double before binding, matching the
                        // DOUBLE type declared on the parameter.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    criteria.GWR.SetConstraintValues.ConvertAll(
                                        input => (double) input).ToArray())));
}
                    else
                    {
                        // Binds the single GWR value at the index reserved when the parameter
                        // operand was built, keeping clause and value aligned.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    criteria.GWR.SingletonConstraintValue)));
}
                    // One clause, one appended binding; callers can rely on this pairing when
                    // numbering later parameters.
                    return conditional;
            }
                // Either the unary predicate or null, depending on which operator branch ran.
                return conditional;
            }


            /// <summary>
            /// Create a conditional clause for H2Fraction 
            /// </summary>
            /// <param name="criteria">query criteria object</param>
            /// <param name="parameterBindings">variables container</param>
            /// <returns>a instance of a conditional clause</returns>
            protected IConditional GetH2Fraction(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // H2Fraction follows the same three-way operator split as the other numeric
                // attributes.
                IConditional conditional = null;
                // Resolves the attribute owner for the _H2Fraction lookup below.
                ISimpleTableReference tableReference = GetSimpleTableReference(_BlackOilFluid,
                    Model.GetEntity(_BlackOilFluidTypeName));
                // The null-test branch leaves parameterBindings untouched.
                if (criteria.H2Fraction.Operator == PredicateOperator.IS_NULL
                    || criteria.H2Fraction.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Builds a predicate with no value operand, so the store evaluates H2Fraction
                    // for null or not null only.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(_H2Fraction), tableReference),
                        criteria.H2Fraction.Operator);
}
                else if (criteria.H2Fraction.Operator != PredicateOperator.BETWEEN
                         && criteria.H2Fraction.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The index given to the parameter operand must be read before the Add below;
                    // taking it afterwards would point one slot past the bound value.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(_H2Fraction), tableReference),
                        criteria.H2Fraction.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE, _SingleValueParameterName));
                    // A non-null H2Fraction set list is bound whole as one array value, so a
                    // single parameter carries all of its elements.
                    if (criteria.H2Fraction.SetConstraintValues != null)
                    {
                        // Casts every H2Fraction list element to double and binds the resulting
                        // array as one value operand.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    criteria.H2Fraction.SetConstraintValues.ConvertAll(
                                        input => (double) input).ToArray())));
}
                    else
                    {
                        // The single H2Fraction value is bound without conversion.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    criteria.H2Fraction.SingletonConstraintValue)));
}
                    // Returns the comparison clause after its binding is in place.
                    return conditional;
            }
                // Null for BETWEEN or NOT_BETWEEN on H2Fraction.
                return conditional;
            }
      
            /// <summary>
            /// Create a conditional clause for H2SFraction 
            /// </summary>
            /// <param name="criteria">query criteria object</param>
            /// <param name="parameterBindings">variables container</param>
            /// <returns>a instance of a conditional clause</returns>
            protected IConditional GetH2SFraction(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The H2SFraction clause is built with the same steps as the H2Fraction one,
                // against the _H2SFraction attribute.
                IConditional conditional = null;
                // The same _BlackOilFluid reference is used for every attribute, so all clauses
                // refer to one table alias.
                ISimpleTableReference tableReference = GetSimpleTableReference(_BlackOilFluid,
                    Model.GetEntity(_BlackOilFluidTypeName));
                // IS_NULL and IS_NOT_NULL on H2SFraction yield a value-free predicate.
                if (criteria.H2SFraction.Operator == PredicateOperator.IS_NULL
                    || criteria.H2SFraction.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // The operator itself is the whole test; no parameter is created.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(_H2SFraction), tableReference),
                        criteria.H2SFraction.Operator);
}
                else if (criteria.H2SFraction.Operator != PredicateOperator.BETWEEN
                         && criteria.H2SFraction.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The binary predicate compares the H2SFraction column to the parameter at the
                    // current end of parameterBindings.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(_H2SFraction), tableReference),
                        criteria.H2SFraction.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE, _SingleValueParameterName));
                    // The set branch wins whenever SetConstraintValues exists, even if it is
                    // empty.
                    if (criteria.H2SFraction.SetConstraintValues != null)
                    {
                        // Appends the converted H2SFraction set as one double array.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    criteria.H2SFraction.SetConstraintValues.ConvertAll(
                                        input => (double) input).ToArray())));
}
                    else
                    {
                        // Appends the single H2SFraction value when no set was supplied.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    criteria.H2SFraction.SingletonConstraintValue)));
}
                    // Returns the binary clause with its one new binding.
                    return conditional;
            }
                // Null test predicate or null.
                return conditional;
            }

            /// <summary>
            /// Create a conditional clause for LGR 
            /// </summary>
            /// <param name="criteria">query criteria object</param>
            /// <param name="parameterBindings">variables container</param>
            /// <returns>a instance of a conditional clause</returns>
            protected IConditional GetLGR(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // LGR uses the same numeric handling: null tests without a value, comparisons with
                // one double binding, and null for the range operators.
                IConditional conditional = null;
                // Resolves the table reference that owns _LGR.
                ISimpleTableReference tableReference = GetSimpleTableReference(_BlackOilFluid,
                    Model.GetEntity(_BlackOilFluidTypeName));
                // A null test on LGR adds nothing to parameterBindings.
                if (criteria.LGR.Operator == PredicateOperator.IS_NULL
                    || criteria.LGR.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Builds the one-operand LGR null test.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(_LGR), tableReference),
                        criteria.LGR.Operator);
}
                else if (criteria.LGR.Operator != PredicateOperator.BETWEEN
                         && criteria.LGR.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Creates the LGR comparison against a DOUBLE parameter indexed at
                    // parameterBindings.Count.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(_LGR), tableReference),
                        criteria.LGR.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE, _SingleValueParameterName));
                    // Selects array or scalar binding for LGR by checking SetConstraintValues for
                    // null.
                    if (criteria.LGR.SetConstraintValues != null)
                    {
                        // Binds the LGR set as a double array built by casting each element.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    criteria.LGR.SetConstraintValues.ConvertAll(
                                        input => (double) input).ToArray())));
}
                    else
                    {
                        // Binds the single LGR value at the reserved index.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    criteria.LGR.SingletonConstraintValue)));
}
                    // Returns the LGR comparison clause.
                    return conditional;
            }
                // Returns the null-test clause or null.
                return conditional;
            }


            /// <summary>
            /// Create a conditional clause for LiquidViscosityCalc 
            /// </summary>
            /// <param name="criteria">query criteria object</param>
            /// <param name="parameterBindings">variables container</param>
            /// <returns>a instance of a conditional clause</returns>
            protected IConditional GetLiquidViscosityCalc(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Unlike the numeric attributes, LiquidViscosityCalc holds EmulsionViscosityMethod
                // values, so the bound values are strings.
                IConditional conditional = null;
                // Same _BlackOilFluid table reference as the numeric clauses.
                ISimpleTableReference tableReference = GetSimpleTableReference(_BlackOilFluid,
                    Model.GetEntity(_BlackOilFluidTypeName));
                // Null tests on LiquidViscosityCalc bind no value.
                if (criteria.LiquidViscosityCalc.Operator == PredicateOperator.IS_NULL
                    || criteria.LiquidViscosityCalc.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Builds the unary null test on the _LiquidViscosityCalc attribute.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(_LiquidViscosityCalc), tableReference),
                        criteria.LiquidViscosityCalc.Operator);
}
                else if (criteria.LiquidViscosityCalc.Operator != PredicateOperator.BETWEEN
                         && criteria.LiquidViscosityCalc.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is typed NVARCHAR and named by _EnumValueParameterName,
                    // because each enum value is sent as its string form from ConvertToString.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                            tableReference.QueryEntity.GetAttribute(_LiquidViscosityCalc), tableReference),
                        criteria.LiquidViscosityCalc.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.NVARCHAR, _EnumValueParameterName));
                    // Each list element goes through ConvertToString, so a plain cast like the one
                    // used for the numeric attributes does not apply here.
                    if (criteria.LiquidViscosityCalc.SetConstraintValues != null)
                    {
                        // The array is sized to the list count, so each enum value has exactly one
                        // string slot; an empty list gives an empty array.
                        var arrayConstraintValues = new string[criteria.LiquidViscosityCalc.SetConstraintValues.Count];
                        // The list is read by index inside the loop; it is the same object as
                        // SetConstraintValues, not a copy.
                        List<EmulsionViscosityMethod> list = criteria.LiquidViscosityCalc.SetConstraintValues;
                        for (int i = 0; i < criteria.LiquidViscosityCalc.SetConstraintValues.Count; i++)
                        {
                            // Converts each enum value in order, so position i in the bound array
                            // matches position i in the criteria list.
                            arrayConstraintValues[i] = BlackOilFluidSeabedImpl.ConvertToString(list[i]);
                        }
                        // Binds the whole string array as one value operand at the reserved
                        // parameter index.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(arrayConstraintValues)));
}

                    else
                    {
                        // A single enum value is converted with the same ConvertToString used for
                        // sets, keeping both forms consistent.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(
                                    BlackOilFluidSeabedImpl.ConvertToString(
                                        criteria.LiquidViscosityCalc.SingletonConstraintValue))));
}
                    // Returns the comparison clause paired with its single string or string-array
                    // binding.
                    return conditional;
            }
                // For BETWEEN or NOT_BETWEEN on LiquidViscosityCalc this is null, and no binding
                // was added.
                return conditional;
            }
        }
    }
}
