/*
 * Builds query predicates for the fields of a fluid component query against the Seabed store. Each
 * method reads one criterion field (model reference, molecular weight, name or OmegaA) and turns
 * its operator into an IConditional over a column of the same table reference, or returns null
 * when no branch matches. Methods that compare against values append the bound value to the shared
 * parameterBindings list. The parameter operand each one creates takes its index from that list's
 * Count just before the append, so a predicate and its value stay paired as long as callers pass
 * one list through all calls and add nothing in between. Model references are compared by an
 * integer read from each referenced model's root part, while the scalar fields bind doubles or
 * strings directly.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    /// <summary><b>FluidComponentSeabedImplAccessor</b> is the implementation accessor for IImplFluidComponent mapped to the Seabed data store.</summary>
    public partial class FluidComponentSeabedImplAccessor : ImplAccessor<IImplFluidComponent>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Turns criteria.Model into a predicate on the column that holds the model reference.
            /// IS_NULL and IS_NOT_NULL need no bound value. EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN
            /// bind the integer id of the referenced model. Every other operator returns null and
            /// leaves parameterBindings unchanged.
            /// </summary>
            protected IConditional GetModel(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                #region Local properties
                IEntityDefinition queryTable_117;
                ISimpleTableReference tableReference_116;
                IModel model_0;
                #endregion
                // The entity definition and the table reference are resolved again on every call.
                // The other methods use the same reference name, so their predicates all refer to
                // the same table reference.
                queryTable_117 = this.Model.GetEntity("Seabed_v3.0.0_0000000000");
                tableReference_116 = this.GetSimpleTableReference("Seabed_v3.0.0_0000002000", queryTable_117);
                #region Predefined queries
                model_0 = this.Model;
                #endregion
                // Null checks test the column itself, so no parameter operand is created and
                // nothing is bound.
                if (criteria.Model.Operator == PredicateOperator.IS_NULL)
                {
                    IConditional conditional;
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTable_117.GetAttribute("PModelMap_0000000000"), tableReference_116), PredicateOperator.IS_NULL);
                    return conditional;
                }
                if (criteria.Model.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional conditional;
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTable_117.GetAttribute("PModelMap_0000000000"), tableReference_116), PredicateOperator.IS_NOT_NULL);
                    return conditional;
                }
                if (criteria.Model.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional conditional;
                    // The placeholder index is read from parameterBindings.Count before the Add
                    // below. With two bindings already present, the placeholder gets index 2 and
                    // the value appended next lands at index 2. Reversing these two steps would
                    // point the placeholder one slot past its value.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTable_117.GetAttribute("PModelMap_0000000000"), tableReference_116), PredicateOperator.EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ConstraintValue", 0));
                    // The constraint model is converted to its Seabed implementation, and its root
                    // part is fetched with EntityCreateOption.Create. The integer attribute
                    // CurrentId_0000000000 from that root part is the bound value.
                    parameterBindings.Add(item: AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("CurrentId_0000000000"))));
                    return conditional;
                }
                if (criteria.Model.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional conditional;
                    // NOT_EQUAL_TO repeats the EQUAL_TO steps and differs only in the operator
                    // passed to the predicate.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTable_117.GetAttribute("PModelMap_0000000000"), tableReference_116), PredicateOperator.NOT_EQUAL_TO, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ConstraintValue", 0));
                    parameterBindings.Add(item: AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("CurrentId_0000000000"))));
                    return conditional;
                }
                if (criteria.Model.Operator == PredicateOperator.IN)
                {
                    IConditional conditional;
                    // IN uses a single placeholder that carries a whole array, not one placeholder
                    // per element, so parameterBindings grows by exactly one entry.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTable_117.GetAttribute("PModelMap_0000000000"), tableReference_116), PredicateOperator.IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ConstraintValue", 0));
                    // When a set is given, it is turned into an int array of model ids in list
                    // order, so a set of three models gives a three-entry array. An empty set
                    // gives a zero-length array, which is still bound.
                    if (criteria.Model.SetConstraintValues != null)
                    {
                        int[] array;
                        array = new int[criteria.Model.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Model.SetConstraintValues.Count; i++)
                        {
                            // The cast to IList<Model> throws InvalidCastException if the set's
                            // runtime type does not implement that interface.
                            array[i] = this.ToImpl<ModelSeabedImpl>(((IList<Model>)criteria.Model.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.Create).GetInt("CurrentId_0000000000");
                        }
                        parameterBindings.Add(item: AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(array)));
                    }
                    else
                    {
                        // With no set, IN falls back to the single constraint value and binds it
                        // as a plain integer rather than an array.
                        parameterBindings.Add(item: AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("CurrentId_0000000000"))));
                    }
                    return conditional;
                }
                if (criteria.Model.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional conditional;
                    // NOT_IN mirrors the IN branch, including the single-value fallback, and
                    // differs only in the operator passed to the predicate.
                    conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(queryTable_117.GetAttribute("PModelMap_0000000000"), tableReference_116), PredicateOperator.NOT_IN, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "ConstraintValue", 0));
                    if (criteria.Model.SetConstraintValues != null)
                    {
                        int[] array;
                        array = new int[criteria.Model.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Model.SetConstraintValues.Count; i++)
                        {
                            array[i] = this.ToImpl<ModelSeabedImpl>(((IList<Model>)criteria.Model.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.Create).GetInt("CurrentId_0000000000");
                        }
                        parameterBindings.Add(item: AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(array)));
                    }
                    else
                    {
                        parameterBindings.Add(item: AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(this.ToImpl<ModelSeabedImpl>(criteria.Model.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("CurrentId_0000000000"))));
                    }
                    return conditional;
                }
                // Reached for any operator not listed above, including BETWEEN and NOT_BETWEEN.
                // The caller receives null and parameterBindings is unchanged.
                return null;
            }
            /// <summary>
            /// Builds the molecular weight predicate against a DOUBLE parameter. It starts from a
            /// null filter, and BETWEEN and NOT_BETWEEN match no branch, so they return that null.
            /// </summary>
            protected IConditional GetMolecularWeight(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                #region Local properties
                IConditional filter;
                ISimpleTableReference tableReference_65;
                #endregion
                filter = null;
                // The table reference is resolved here by the same name used in GetModel. The
                // column is then looked up through the reference's QueryEntity, not through a
                // separate entity variable.
                tableReference_65 = this.GetSimpleTableReference("Seabed_v3.0.0_0000002000", this.Model.GetEntity("Seabed_v3.0.0_0000000000"));
                // The criterion's operator is passed through unchanged, so one call covers both
                // null checks.
                if (criteria.MolecularWeight.Operator == PredicateOperator.IS_NULL || criteria.MolecularWeight.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    filter = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference_65.QueryEntity.GetAttribute("MolecularWeight_0000000000"), tableReference_65), criteria.MolecularWeight.Operator);
                    return filter;
                }
                // Every remaining operator except the two range forms becomes a single binary
                // comparison with one bound parameter.
                if (criteria.MolecularWeight.Operator != PredicateOperator.BETWEEN && criteria.MolecularWeight.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // As in GetModel, the placeholder index equals the binding count just before
                    // the value is appended.
                    filter = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference_65.QueryEntity.GetAttribute("MolecularWeight_0000000000"), tableReference_65), criteria.MolecularWeight.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "MolecularWeight"));
                    if (criteria.MolecularWeight.SetConstraintValues != null)
                    {
                        // A set is bound as one array value, which requires its runtime type to be
                        // double[]; any other collection type makes the cast throw.
                        parameterBindings.Add(item: AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.MolecularWeight.SetConstraintValues)));
                    }
                    else
                    {
                        // Without a set, the single double constraint value is bound for operators
                        // such as EQUAL_TO.
                        parameterBindings.Add(item: AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MolecularWeight.SingletonConstraintValue)));
                    }
                    return filter;
                }
                return filter;
            }
            /// <summary>
            /// Builds the name predicate against an NVARCHAR parameter, with an optional
            /// case-insensitive path. Like the other scalar fields, BETWEEN and NOT_BETWEEN return
            /// null.
            /// </summary>
            protected IConditional GetName(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                #region Local properties
                IConditional filter;
                ISimpleTableReference tableReference_78;
                #endregion
                filter = null;
                tableReference_78 = this.GetSimpleTableReference("Seabed_v3.0.0_0000002000", this.Model.GetEntity("Seabed_v3.0.0_0000000000"));
                // Null checks bind nothing and skip the case handling entirely.
                if (criteria.Name.Operator == PredicateOperator.IS_NULL || criteria.Name.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    filter = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference_78.QueryEntity.GetAttribute("Name_0000000000"), tableReference_78), criteria.Name.Operator);
                    return filter;
                }
                if (criteria.Name.Operator != PredicateOperator.BETWEEN && criteria.Name.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Only a value equal to true selects case-insensitive matching; any other
                    // value takes the exact-match branch.
                    if (criteria.Name.IsCaseInsensitive == true)
                    {
                        // Case-insensitive matching wraps the column in UPPER and upper-cases each
                        // bound value. For example, both 'methane' and 'Methane' are bound as
                        // 'METHANE' and compared with the upper-cased column.
                        filter = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(scalarFunctionType: ScalarFunctionType.UPPER, parameters: new IAttributeOperand[] { AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference_78.QueryEntity.GetAttribute("Name_0000000000"), tableReference_78) }), criteria.Name.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Name"));
                        if (criteria.Name.SetConstraintValues != null)
                        {
                            string[] caseInsensitiveValues;
                            // The values are copied into a new array before they are upper-cased,
                            // so the criteria's own collection is left as it was.
                            caseInsensitiveValues = new string[criteria.Name.SetConstraintValues.Count];
                            criteria.Name.SetConstraintValues.CopyTo(caseInsensitiveValues, 0);
                            for (int i = 0; i < caseInsensitiveValues.Length; i++)
                            {
                                // A null element in the set makes ToUpper throw
                                // NullReferenceException.
                                caseInsensitiveValues[i] = caseInsensitiveValues[i].ToUpper();
                            }
                            parameterBindings.Add(item: AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(caseInsensitiveValues)));
                        }
                        else
                        {
                            // The single value is upper-cased the same way. A null value throws
                            // here.
                            parameterBindings.Add(item: AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // Exact matching compares the raw column, with no function applied.
                        filter = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference_78.QueryEntity.GetAttribute("Name_0000000000"), tableReference_78), criteria.Name.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "Name"));
                        if (criteria.Name.SetConstraintValues != null)
                        {
                            // Exact matching binds the set as given, which requires it to be a
                            // string[] at run time.
                            parameterBindings.Add(item: AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.Name.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(item: AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Name.SingletonConstraintValue)));
                        }
                    }
                    return filter;
                }
                return filter;
            }
            /// <summary>
            /// Builds the OmegaA predicate with the same steps as the molecular weight one: it
            /// binds a DOUBLE parameter and returns null for the range operators.
            /// </summary>
            protected IConditional GetOmegaA(FluidComponentAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                #region Local properties
                IConditional filter;
                ISimpleTableReference tableReference_91;
                #endregion
                filter = null;
                tableReference_91 = this.GetSimpleTableReference("Seabed_v3.0.0_0000002000", this.Model.GetEntity("Seabed_v3.0.0_0000000000"));
                // Both null checks are handled by one predicate that takes the criterion's own
                // operator.
                if (criteria.OmegaA.Operator == PredicateOperator.IS_NULL || criteria.OmegaA.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    filter = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference_91.QueryEntity.GetAttribute("OmegaA_0000000000"), tableReference_91), criteria.OmegaA.Operator);
                    return filter;
                }
                if (criteria.OmegaA.Operator != PredicateOperator.BETWEEN && criteria.OmegaA.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    filter = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference_91.QueryEntity.GetAttribute("OmegaA_0000000000"), tableReference_91), criteria.OmegaA.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "MolecularWeight"));
                    // A set must be a double[] at run time to pass this cast. Without a set, the
                    // single value is bound instead.
                    if (criteria.OmegaA.SetConstraintValues != null)
                    {
                        parameterBindings.Add(item: AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.OmegaA.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(item: AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.OmegaA.SingletonConstraintValue)));
                    }
                    // Returned after exactly one value has been appended to parameterBindings.
                    return filter;
                }
                return filter;
            }
        }
    }
}
