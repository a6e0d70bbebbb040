/*
 * Builds the WHERE conditions for six attributes of a GL design operation query: PressureDrop,
 * PressureGradientType, ProdPressCurveType, ReportDate, Series and SolutionPointType. Each method
 * reads one attribute's operator and values from the query criteria and follows the same pattern.
 * IS_NULL and IS_NOT_NULL give a unary predicate with no bound value. BETWEEN and NOT_BETWEEN
 * yield null. Any other operator gives a binary predicate against a positional parameter. The
 * shared parameterBindings list is the only state passed between calls, and each binary case
 * appends exactly one value, so the order in which callers invoke these methods fixes the
 * parameter positions.
 */
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Collections.Generic;
using System;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>GLDesignOperationSeabedImplAccessor</b> is the implementation accessor for IImplGLDesignOperation mapped to the Seabed data store.
    /// </summary>
    public partial class GLDesignOperationSeabedImplAccessor :
        ImplAccessor<IImplGLDesignOperation>,
        IAbstractEntityImplAccessor<IImplSingleBranchOperation>,
        IAbstractEntityImplAccessor<IImplOperation>,
        IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Gets PressureDrop related WhereConditional based on search criteria and creates positional parameters in the query.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The dictionary for additional query parameters.</param>
            /// <returns>The appropriately constructed Where search condition.</returns>
            protected IConditional GetPressureDrop(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The result starts as null and stays null when the operator is BETWEEN or
                // NOT_BETWEEN, because neither branch below handles those; the caller then gets
                // null and parameterBindings is left unchanged.
                IConditional criterion = null;
                // The reference pairs the P4D_GL_DESIGN_OPERATION alias with the GL design
                // operation entity, and its QueryEntity supplies the PressureDrop attribute that
                // every predicate below is built on.
                var simpleTableReference = GetSimpleTableReference(EntityAliases.P4D_GL_DESIGN_OPERATION, Model.GetEntity(ImplStrings.GLDesignOperationClassName));

                // Null tests need no comparison value, so this branch builds the predicate from
                // the attribute and operator alone and adds nothing to parameterBindings.
                if (criteria.PressureDrop.Operator == PredicateOperator.IS_NULL || criteria.PressureDrop.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    criterion = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PressureDrop"), simpleTableReference), criteria.PressureDrop.Operator);
                    // Returning before any Add keeps the parameter list untouched, so a condition
                    // built after this one still gets the index it would have had without it.
                    return criterion;
                }
                else if (criteria.PressureDrop.Operator != PredicateOperator.BETWEEN && criteria.PressureDrop.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is read from parameterBindings.Count before the value is
                    // appended below, so it equals the position where the value lands. With two
                    // bindings already present, the operand gets index 2 and the new value becomes
                    // element 2; creating the operand after the Add would point it one slot too
                    // far. The DOUBLE type matches the double values bound below.
                    criterion = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PressureDrop"), simpleTableReference),
                        criteria.PressureDrop.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, EntityAliases.PARAMETER));
                    // When a set of values is present, it takes priority and the singleton value
                    // is ignored; the whole set is then carried by the one parameter reserved
                    // above.
                    if (criteria.PressureDrop.SetConstraintValues != null)
                    {
                        // The set is cast to double[], so at run time it has to be an actual
                        // double array; any other collection type makes the cast throw
                        // InvalidCastException before anything is added.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.PressureDrop.SetConstraintValues)));
                    }
                    else
                    {
                        // Exactly one binding is added on either path, which keeps the rule that
                        // each binary predicate consumes one positional parameter.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.PressureDrop.SingletonConstraintValue)));
                    }
                    return criterion;
                }

                // Only BETWEEN and NOT_BETWEEN reach this point, with criterion still null.
                return criterion;
            }

            /// <summary>
            /// Gets PressureGradientType related WhereConditional based on search criteria and creates positional parameters in the query.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The dictionary for additional query parameters.</param>
            /// <returns>The appropriately constructed Where search condition.</returns>
            protected IConditional GetPressureGradientType(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The flow matches PressureDrop, but here the attribute holds an enumeration that
                // is compared as text.
                IConditional criterion = null;
                var simpleTableReference = GetSimpleTableReference(EntityAliases.P4D_GL_DESIGN_OPERATION, Model.GetEntity(ImplStrings.GLDesignOperationClassName));

                if (criteria.PressureGradientType.Operator == PredicateOperator.IS_NULL || criteria.PressureGradientType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    criterion = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PressureGradientType"), simpleTableReference), criteria.PressureGradientType.Operator);
                    return criterion;
                }
                else if (criteria.PressureGradientType.Operator != PredicateOperator.BETWEEN && criteria.PressureGradientType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is NVARCHAR because every PressureGradientType value is turned
                    // into a string by GLDesignOperationSeabedImpl.ConvertToString before it is
                    // bound, so the column is compared against those strings.
                    criterion = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("PressureGradientType"), simpleTableReference),
                        criteria.PressureGradientType.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, EntityAliases.PARAMETER));
                    if (criteria.PressureGradientType.SetConstraintValues != null)
                    {
                        // The string array is sized from the set's Count, so each enum value maps
                        // to the slot with the same index.
                        string[] enumValuesAsStrings = new string[criteria.PressureGradientType.SetConstraintValues.Count];
                        // The cast requires the set to be a List<PressureGradientType> at run
                        // time; any other collection type throws InvalidCastException here. The
                        // list is indexed by position in the loop below.
                        List<PressureGradientType> enumSetConstraintValues = (List<PressureGradientType>)criteria.PressureGradientType.SetConstraintValues;
                        for (int enumCount = 0; enumCount < criteria.PressureGradientType.SetConstraintValues.Count; enumCount++)
                        {
                            // Each value goes through the same ConvertToString as the singleton
                            // path, so a set and a single value of the same enum member produce
                            // identical strings.
                            enumValuesAsStrings[enumCount] = GLDesignOperationSeabedImpl.ConvertToString(enumSetConstraintValues[enumCount]);
                        }
                        // The whole converted array becomes one value operand, matching the single
                        // index reserved above; a set of three enum values still uses only one
                        // parameter slot.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(enumValuesAsStrings)));
                    }
                    else
                    {
                        // The singleton is converted the same way and bound as a single string, so
                        // exactly one binding is added here as well.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(GLDesignOperationSeabedImpl.ConvertToString(criteria.PressureGradientType.SingletonConstraintValue))));
                    }
                    return criterion;
                }

                // Only BETWEEN and NOT_BETWEEN fall through here, so the result is null and no
                // binding was added.
                return criterion;
            }

            /// <summary>
            /// Gets ProdPressCurveType related WhereConditional based on search criteria and creates positional parameters in the query.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The dictionary for additional query parameters.</param>
            /// <returns>The appropriately constructed Where search condition.</returns>
            protected IConditional GetProdPressCurveType(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional criterion = null;
                // The attribute is looked up by the literal name "ProdPressCurveType", while the
                // values bound below come from the ProdPressureCurveType enum; the lookup string
                // must match the entity's attribute name exactly.
                var simpleTableReference = GetSimpleTableReference(EntityAliases.P4D_GL_DESIGN_OPERATION, Model.GetEntity(ImplStrings.GLDesignOperationClassName));

                // As with the other attributes, a null test never touches parameterBindings.
                if (criteria.ProdPressCurveType.Operator == PredicateOperator.IS_NULL || criteria.ProdPressCurveType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    criterion = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("ProdPressCurveType"), simpleTableReference), criteria.ProdPressCurveType.Operator);
                    return criterion;
                }
                else if (criteria.ProdPressCurveType.Operator != PredicateOperator.BETWEEN && criteria.ProdPressCurveType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The index is taken from the current Count before the Add further down, so
                    // this predicate and its value stay aligned even when earlier conditions have
                    // already added bindings.
                    criterion = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("ProdPressCurveType"), simpleTableReference),
                        criteria.ProdPressCurveType.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, EntityAliases.PARAMETER));
                    if (criteria.ProdPressCurveType.SetConstraintValues != null)
                    {
                        string[] enumValuesAsStrings = new string[criteria.ProdPressCurveType.SetConstraintValues.Count];
                        // At run time the set must be a List<ProdPressureCurveType>; any other
                        // collection type throws InvalidCastException at this cast.
                        List<ProdPressureCurveType> enumSetConstraintValues = (List<ProdPressureCurveType>)criteria.ProdPressCurveType.SetConstraintValues;
                        for (int enumCount = 0; enumCount < criteria.ProdPressCurveType.SetConstraintValues.Count; enumCount++)
                        {
                            // Values are converted in list order, so the string array keeps the
                            // caller's ordering and any duplicates.
                            enumValuesAsStrings[enumCount] = GLDesignOperationSeabedImpl.ConvertToString(enumSetConstraintValues[enumCount]);
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(enumValuesAsStrings)));
                    }
                    else
                    {
                        // The single enum value is converted with the same ConvertToString as the
                        // set values and bound as one NVARCHAR value.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(GLDesignOperationSeabedImpl.ConvertToString(criteria.ProdPressCurveType.SingletonConstraintValue))));
                    }
                    return criterion;
                }

                // This point is reached only for BETWEEN and NOT_BETWEEN, and null is returned.
                return criterion;
            }

            /// <summary>
            /// Gets ReportDate related WhereConditional based on search criteria and creates positional parameters in the query.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The dictionary for additional query parameters.</param>
            /// <returns>The appropriately constructed Where search condition.</returns>
            protected IConditional GetReportDate(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional criterion = null;
                ISimpleTableReference simpleTableReference = GetSimpleTableReference(EntityAliases.P4D_GL_DESIGN_OPERATION, Model.GetEntity(ImplStrings.GLDesignOperationClassName));

                // ReportDate follows the same three-way split on the operator as the other
                // attributes.
                if (criteria.ReportDate.Operator == PredicateOperator.IS_NULL || criteria.ReportDate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    criterion = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("ReportDate"), simpleTableReference), criteria.ReportDate.Operator);
                    return criterion;
                }
                else if (criteria.ReportDate.Operator != PredicateOperator.BETWEEN && criteria.ReportDate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is typed DATE, and the values below are bound as DateTime
                    // without any string conversion, unlike the enum attributes.
                    criterion = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("ReportDate"), simpleTableReference),
                        criteria.ReportDate.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, EntityAliases.PARAMETER));
                    if (criteria.ReportDate.SetConstraintValues != null)
                    {
                        // At run time the set must be a DateTime[]; any other collection type
                        // makes this cast throw InvalidCastException.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((DateTime[])criteria.ReportDate.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton DateTime is passed to CreateDataValue as it is, as the
                        // single value for the reserved parameter.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.ReportDate.SingletonConstraintValue)));
                    }
                    return criterion;
                }

                // This point is reached only for BETWEEN and NOT_BETWEEN, and null is returned.
                return criterion;
            }

            /// <summary>
            /// Gets Series related WhereConditional based on search criteria and creates positional parameters in the query.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The dictionary for additional query parameters.</param>
            /// <returns>The appropriately constructed Where search condition.</returns>
            protected IConditional GetSeries(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional criterion = null;
                var simpleTableReference = GetSimpleTableReference(EntityAliases.P4D_GL_DESIGN_OPERATION, Model.GetEntity(ImplStrings.GLDesignOperationClassName));

                if (criteria.Series.Operator == PredicateOperator.IS_NULL || criteria.Series.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    criterion = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Series"), simpleTableReference), criteria.Series.Operator);
                    return criterion;
                }
                else if (criteria.Series.Operator != PredicateOperator.BETWEEN && criteria.Series.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Case-insensitive matching uppercases both sides. The column is wrapped in
                    // UPPER and each bound value is uppercased here, so "abc" and a stored "AbC"
                    // both compare as "ABC".
                    if (criteria.Series.IsCaseInsensitive)
                    {
                        // The UPPER scalar function is applied to the column operand, not to the
                        // parameter. The value side gets its uppercasing in code before binding.
                        criterion = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                           AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Series"), simpleTableReference)),
                           criteria.Series.Operator,
                           AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, EntityAliases.PARAMETER));
                        if (criteria.Series.SetConstraintValues != null)
                        {
                            // The values are copied into a new array, so uppercasing changes only
                            // the copy; the set in the criteria keeps the casing the caller
                            // supplied.
                            string[] seriesToUpper = new string[criteria.Series.SetConstraintValues.Count];
                            criteria.Series.SetConstraintValues.CopyTo(seriesToUpper, 0);
                            for (int seriescount = 0; seriescount < seriesToUpper.Length; seriescount++)
                            {
                                // string.ToUpper() without arguments uses the current culture.
                                // Every element must be non-null, or the call throws
                                // NullReferenceException.
                                seriesToUpper[seriescount] = seriesToUpper[seriescount].ToUpper();
                            }
                            // The uppercased array is bound as one value for the single reserved
                            // parameter index.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(seriesToUpper)));
                        }
                        else
                        {
                            // The singleton must be non-null for ToUpper to succeed. It is
                            // uppercased so that it matches the UPPER applied to the column.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Series.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // In the case-sensitive path, the column is compared exactly as stored,
                        // with no UPPER wrapper.
                        criterion = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                           AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("Series"), simpleTableReference),
                           criteria.Series.Operator,
                           AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, EntityAliases.PARAMETER));
                        if (criteria.Series.SetConstraintValues != null)
                        {
                            // Here the set must be a string[] at run time; any other collection
                            // type throws InvalidCastException. The values are bound as given,
                            // without changing their case.
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.Series.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Series.SingletonConstraintValue)));
                        }
                    }
                    // Both the case-insensitive and case-sensitive paths add exactly one binding
                    // before this return.
                    return criterion;
                }

                // This point is reached only for BETWEEN and NOT_BETWEEN, with criterion still
                // null.
                return criterion;
            }

            /// <summary>
            /// Gets SolutionPointType related WhereConditional based on search criteria and creates positional parameters in the query.
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The dictionary for additional query parameters.</param>
            /// <returns>The appropriately constructed Where search condition.</returns>
            protected IConditional GetSolutionPointType(GLDesignOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional criterion = null;
                var simpleTableReference = GetSimpleTableReference(EntityAliases.P4D_GL_DESIGN_OPERATION, Model.GetEntity(ImplStrings.GLDesignOperationClassName));

                // Null tests on SolutionPointType are built from the attribute and operator alone.
                if (criteria.SolutionPointType.Operator == PredicateOperator.IS_NULL || criteria.SolutionPointType.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    criterion = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("SolutionPointType"), simpleTableReference), criteria.SolutionPointType.Operator);
                    return criterion;
                }
                else if (criteria.SolutionPointType.Operator != PredicateOperator.BETWEEN && criteria.SolutionPointType.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter is NVARCHAR because SolutionPointType values are bound as
                    // strings produced by ConvertToString. The index is read from Count before the
                    // binding is appended.
                    criterion = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("SolutionPointType"), simpleTableReference),
                        criteria.SolutionPointType.Operator,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, EntityAliases.PARAMETER));
                    if (criteria.SolutionPointType.SetConstraintValues != null)
                    {
                        string[] solutionEnumValuesAsStrings = new string[criteria.SolutionPointType.SetConstraintValues.Count];
                        // At run time the set must be a List<SolutionPointType>; any other
                        // collection type throws InvalidCastException here.
                        List<SolutionPointType> solutionEnumSetConstraintValues = (List<SolutionPointType>)criteria.SolutionPointType.SetConstraintValues;
                        for (int enumCount = 0; enumCount < criteria.SolutionPointType.SetConstraintValues.Count; enumCount++)
                        {
                            // Each enum value is converted in order into the slot with the same
                            // index, so an empty list binds an empty string array.
                            solutionEnumValuesAsStrings[enumCount] = GLDesignOperationSeabedImpl.ConvertToString(solutionEnumSetConstraintValues[enumCount]);
                        }
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(solutionEnumValuesAsStrings)));
                    }
                    else
                    {
                        // The single enum value is converted with the same ConvertToString and
                        // bound as one value, keeping one binding per binary predicate.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(GLDesignOperationSeabedImpl.ConvertToString(criteria.SolutionPointType.SingletonConstraintValue))));
                    }
                    return criterion;
                }

                // This point is reached only for BETWEEN and NOT_BETWEEN, and null is returned
                // with parameterBindings unchanged.
                return criterion;
            }
        }
    }
}
