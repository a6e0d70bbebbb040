/*
 * Turns a PipeBase query criteria object into filter conditions, orderings and numbered parameter
 * values for the PipePubBase table. It does this through a query processor nested in
 * PipeBaseSeabedImplAccessor and built on the named-item processor. MakeQueryFromCriteria is the
 * entry point: for each property criterion that is present, it calls that property's builder and
 * registers the column for ordering. Each builder returns one conditional and appends at most one
 * value to parameterBindings. It numbers its parameter operand with the list's count just before
 * that append, so the shared list order is the parameter numbering. After the PipeBase properties,
 * the base processor works on the same lists.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

    public partial class PipeBaseSeabedImplAccessor
    {
        /// <summary>
        /// Query processor for the abstract PipeBase entity. It adds filters and orderings for the
        /// PipeBase columns and the HeatTransfer relationship, reports the concrete subtypes, and
        /// then hands the same criteria and lists to the inherited named-item processor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// This array is static and returned as is by GetConcreteSubtypeNames, so every
            /// instance and every call share it. A caller that writes into the returned array
            /// changes it for all later queries. The two names match the keys of the accessor's
            /// subtype map and the types its IsCompatibleRootPart accepts.
            /// </summary>
            private static string[] ms_ConcreteSubtypeNames = { "PipePub.Pipe", "PipePub.TubingSection" };
            /// <summary>
            /// The meta model is only handed to the base constructor. The builders below look up
            /// entities through the inherited Model property, not through this argument.
            /// </summary>
            public QueryProcessor(IModel metaModel)
                : base(metaModel)
            {
            }
            /// <summary>
            /// The entity named here is the same one that every builder resolves with
            /// Model.GetEntity when it asks for its PipePubBase table reference.
            /// </summary>
            protected override string RootEntityTypeName
            {
                get { return "PipePub.PipeBase"; }
            }
            /// <summary>
            /// Builds the filter on the AnnulusFlow column, whose criterion values are bools but
            /// which is compared as an INTEGER parameter. IS_NULL and IS_NOT_NULL give a unary
            /// predicate and add no binding. BETWEEN and NOT_BETWEEN give null and add no binding.
            /// Every other operator gives a binary predicate plus exactly one binding.
            /// </summary>
            protected IConditional GetAnnulusFlow(PipeBaseAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                // Every builder and ordering step in this class requests the alias PipePubBase for
                // the PipePub.PipeBase entity, so all their column operands name the same aliased
                // table.
                var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                if (criteria.AnnulusFlow.Operator == PredicateOperator.IS_NULL || criteria.AnnulusFlow.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("AnnulusFlow"), tableReference), criteria.AnnulusFlow.Operator);
                    return conditional;
                }
                // Each operator that reaches this branch compares the column with one parameter,
                // whether the criterion carries a single value or a whole set.
                if (criteria.AnnulusFlow.Operator != PredicateOperator.BETWEEN && criteria.AnnulusFlow.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is parameterBindings.Count read before the Add below, so
                    // the operand points at the slot that Add fills. Example: with three bindings
                    // already present, the operand gets index 3 and the converted value becomes
                    // bindings[3]. Adding the value first would make the operand point one slot
                    // past it.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("AnnulusFlow"), tableReference), criteria.AnnulusFlow.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER));
                    if (criteria.AnnulusFlow.SetConstraintValues != null)
                    {
                        var tempArray = new int[criteria.AnnulusFlow.SetConstraintValues.Count];
                        // The set must be a List<bool> at run time; any other collection type
                        // makes this cast throw InvalidCastException. Both the array size and the
                        // loop bound come from the same Count.
                        List<bool> criteriaList = (List<bool>) criteria.AnnulusFlow.SetConstraintValues;
                        for (int index = 0; index < criteria.AnnulusFlow.SetConstraintValues.Count; index++)
                        {
                            // Each element goes through the same ConvertToInt32Internal helper as
                            // the single-value path below, so set and single comparisons use one
                            // integer encoding.
                            tempArray[index] = NamedItemSeabedImpl.ConvertToInt32Internal(criteriaList[index]);
                        }
                        // The whole array is bound as a single parameter value, so a set takes one
                        // slot in parameterBindings however many elements it holds.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tempArray)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.AnnulusFlow.SingletonConstraintValue))));
                    }
                    return conditional;
                }
                // Reached only for BETWEEN and NOT_BETWEEN; conditional is still null and
                // parameterBindings is unchanged.
                return conditional;
            }
            /// <summary>
            /// Builds the filter on the CatalogLabel text column as an NVARCHAR parameter, with the
            /// same operator handling as AnnulusFlow. It adds optional case-insensitive matching:
            /// when IsCaseInsensitive is set, the column is wrapped in an UPPER scalar function and
            /// the bound values are upper-cased with string.ToUpper, which uses the current
            /// culture.
            /// </summary>
            protected IConditional GetCatalogLabel(PipeBaseAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                if (criteria.CatalogLabel.Operator == PredicateOperator.IS_NULL || criteria.CatalogLabel.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CatalogLabel"), tableReference), criteria.CatalogLabel.Operator);
                    return conditional;
                }
                // IS_NULL and IS_NOT_NULL have already returned above, so only the two range
                // operators skip this branch and end with a null result.
                if (criteria.CatalogLabel.Operator != PredicateOperator.BETWEEN && criteria.CatalogLabel.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    if (criteria.CatalogLabel.IsCaseInsensitive)
                    {
                        // Both sides must be folded for the match to ignore case. For example, a
                        // search for "abc" becomes UPPER(CatalogLabel) compared with the bound
                        // "ABC".
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CatalogLabel"), tableReference)), criteria.CatalogLabel.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                        if (criteria.CatalogLabel.SetConstraintValues != null)
                        {
                            // The values are copied into a new array before upper-casing, so the
                            // caller's criteria collection keeps its original text. A null element
                            // in the set makes the ToUpper call in the loop throw
                            // NullReferenceException.
                            var tempArray = new string[criteria.CatalogLabel.SetConstraintValues.Count];
                            criteria.CatalogLabel.SetConstraintValues.CopyTo(tempArray, 0);
                            for (int index = 0; index < tempArray.Length; index++)
                                tempArray[index] = tempArray[index].ToUpper();
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tempArray)));
                        }
                        else
                        {
                            // A null SingletonConstraintValue throws NullReferenceException here,
                            // whereas the case-sensitive branch below binds the value as is.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CatalogLabel.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        // In the case-sensitive branch the raw column is compared, so matching
                        // follows the database's own comparison rules for NVARCHAR.
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CatalogLabel"), tableReference), criteria.CatalogLabel.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                        if (criteria.CatalogLabel.SetConstraintValues != null)
                        {
                            // Unlike the case-insensitive branch, the set is bound directly
                            // without a copy. It must be a string[] at run time, or the cast
                            // throws InvalidCastException.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[]) criteria.CatalogLabel.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CatalogLabel.SingletonConstraintValue)));
                        }
                    }
                    // Either branch has appended exactly one binding by this point, matching the
                    // parameter index taken when the predicate was built.
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// Builds the filter on the CatalogName column with the same construction as
            /// GetCatalogLabel. The null checks, range-operator handling, optional UPPER folding
            /// and set handling described there apply unchanged, and the parameter is typed
            /// NVARCHAR.
            /// </summary>
            protected IConditional GetCatalogName(PipeBaseAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                if (criteria.CatalogName.Operator == PredicateOperator.IS_NULL || criteria.CatalogName.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CatalogName"), tableReference), criteria.CatalogName.Operator);
                    return conditional;
                }
                if (criteria.CatalogName.Operator != PredicateOperator.BETWEEN && criteria.CatalogName.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    if (criteria.CatalogName.IsCaseInsensitive)
                    {
                        // The UPPER wrapper goes on the column operand only; the parameter side is
                        // matched by upper-casing the bound values below.
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CatalogName"), tableReference)), criteria.CatalogName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                        if (criteria.CatalogName.SetConstraintValues != null)
                        {
                            // The values are copied first so that upper-casing does not alter the
                            // caller's set; a null element throws in ToUpper.
                            var tempArray = new string[criteria.CatalogName.SetConstraintValues.Count];
                            criteria.CatalogName.SetConstraintValues.CopyTo(tempArray, 0);
                            for (int index = 0; index < tempArray.Length; index++)
                                tempArray[index] = tempArray[index].ToUpper();
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tempArray)));
                        }
                        else
                        {
                            // The singleton is upper-cased before binding, and a null value throws
                            // NullReferenceException.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CatalogName.SingletonConstraintValue.ToUpper())));
                        }
                    }
                    else
                    {
                        conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CatalogName"), tableReference), criteria.CatalogName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR));
                        if (criteria.CatalogName.SetConstraintValues != null)
                        {
                            // The set is bound directly and must be a string[] at run time, as in
                            // the CatalogLabel builder.
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[]) criteria.CatalogName.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CatalogName.SingletonConstraintValue)));
                        }
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// Reports the two concrete PipeBase types, Pipe and TubingSection, for this abstract
            /// root entity, by returning the shared static array.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                return ms_ConcreteSubtypeNames;
            }
            /// <summary>
            /// Builds the filter for the HeatTransfer relationship by comparing the
            /// HeatTransferType column of PipePubBase with the integer ObjId of each related
            /// PipeHeatTransfer object's root part. Only IS_NULL, IS_NOT_NULL, EQUAL_TO,
            /// NOT_EQUAL_TO, IN and NOT_IN are handled. Any other operator, including a null one,
            /// falls through to a null result, which MakeQueryFromCriteria treats as a query that
            /// cannot be made.
            /// </summary>
            protected IConditional GetHeatTransfer(PipeBaseAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Unlike the column builders, this method reads attributes straight from the
                // entity definition rather than through tableReference.QueryEntity.
                var pipeBaseTableDefinition = Model.GetEntity("PipePub.PipeBase");
                var pipeBaseTableReference = GetSimpleTableReference("PipePubBase", pipeBaseTableDefinition);
                var model = Model;
                // The null checks test whether HeatTransferType is set at all, and they need no
                // parameter, so parameterBindings stays unchanged on these two paths.
                if (criteria.HeatTransfer.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(pipeBaseTableDefinition.GetAttribute("HeatTransferType"), pipeBaseTableReference), PredicateOperator.IS_NULL);
                }
                if (criteria.HeatTransfer.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(pipeBaseTableDefinition.GetAttribute("HeatTransferType"), pipeBaseTableReference), PredicateOperator.IS_NOT_NULL);
                }
                // EQUAL_TO reads only SingletonConstraintValue; a set supplied with this operator
                // is ignored.
                if (criteria.HeatTransfer.Operator == PredicateOperator.EQUAL_TO)
                {
                    // As in the column builders, the parameter index is the binding count read
                    // just before the matching Add on the next line.
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(pipeBaseTableDefinition.GetAttribute("HeatTransferType"), pipeBaseTableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0));
                    // ToImpl turns the criterion value into its PipeHeatTransferSeabedImpl. The
                    // ObjId integer from its root part is the value bound for comparison with
                    // HeatTransferType.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PipeHeatTransferSeabedImpl>(criteria.HeatTransfer.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("ObjId"))));
                    return conditional;
                }
                // NOT_EQUAL_TO follows the EQUAL_TO path with the operator swapped, and likewise
                // uses only the singleton value.
                if (criteria.HeatTransfer.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(pipeBaseTableDefinition.GetAttribute("HeatTransferType"), pipeBaseTableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PipeHeatTransferSeabedImpl>(criteria.HeatTransfer.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("ObjId"))));
                    return conditional;
                }
                // IN accepts either a set or a single related object, and binds either one as one
                // parameter value.
                if (criteria.HeatTransfer.Operator == PredicateOperator.IN)
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(pipeBaseTableDefinition.GetAttribute("HeatTransferType"), pipeBaseTableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0));
                    if (criteria.HeatTransfer.SetConstraintValues != null)
                    {
                        // Each related object in the set is converted to its ObjId in order.
                        // Example: two objects whose root parts have ObjId 12 and 40 bind the
                        // single array value {12, 40}.
                        var tempArray = new int[criteria.HeatTransfer.SetConstraintValues.Count];
                        for (int index = 0; index < criteria.HeatTransfer.SetConstraintValues.Count; index++)
                            tempArray[index] = ToImpl<PipeHeatTransferSeabedImpl>(criteria.HeatTransfer.SetConstraintValues[index]).GetRootPart(EntityCreateOption.Create).GetInt("ObjId");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tempArray)));
                    }
                    else
                    {
                        // With no set, the singleton object's ObjId is bound alone as one integer.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PipeHeatTransferSeabedImpl>(criteria.HeatTransfer.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("ObjId"))));
                    }
                    return conditional;
                }
                // NOT_IN mirrors IN, with the same set or singleton choice and the same ObjId
                // conversion.
                if (criteria.HeatTransfer.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(pipeBaseTableDefinition.GetAttribute("HeatTransferType"), pipeBaseTableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, null, 0));
                    if (criteria.HeatTransfer.SetConstraintValues != null)
                    {
                        var tempArray = new int[criteria.HeatTransfer.SetConstraintValues.Count];
                        for (int index = 0; index < criteria.HeatTransfer.SetConstraintValues.Count; index++)
                            tempArray[index] = ToImpl<PipeHeatTransferSeabedImpl>(criteria.HeatTransfer.SetConstraintValues[index]).GetRootPart(EntityCreateOption.Create).GetInt("ObjId");
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(tempArray)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<PipeHeatTransferSeabedImpl>(criteria.HeatTransfer.SingletonConstraintValue).GetRootPart(EntityCreateOption.Create).GetInt("ObjId"))));
                    }
                    return conditional;
                }
                // Reached for a null operator, the range operators, or any other operator not
                // listed above. No binding has been added on this path.
                return null;
            }
            /// <summary>
            /// Builds the filter on the InnerDiameter column as a DOUBLE parameter. IS_NULL and
            /// IS_NOT_NULL give a unary predicate without a binding, and BETWEEN and NOT_BETWEEN
            /// give null without a binding. Every other operator gives a binary predicate bound to
            /// either the set or the single value.
            /// </summary>
            protected IConditional GetInnerDiameter(PipeBaseAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                if (criteria.InnerDiameter.Operator == PredicateOperator.IS_NULL || criteria.InnerDiameter.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("InnerDiameter"), tableReference), criteria.InnerDiameter.Operator);
                    return conditional;
                }
                if (criteria.InnerDiameter.Operator != PredicateOperator.BETWEEN && criteria.InnerDiameter.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("InnerDiameter"), tableReference), criteria.InnerDiameter.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));
                    if (criteria.InnerDiameter.SetConstraintValues != null)
                    {
                        // The set is bound directly and must be a double[] at run time; another
                        // collection type makes this cast throw InvalidCastException.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.InnerDiameter.SetConstraintValues)));
                    }
                    else
                    {
                        // Used whenever SetConstraintValues is null, including for IN-style
                        // operators that were given a single value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InnerDiameter.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// Follows the GetInnerDiameter pattern for the InnerPipeOutsideDiameter column, with a
            /// DOUBLE parameter, a double[] requirement for sets and no result for range operators.
            /// </summary>
            protected IConditional GetInnerPipeOutsideDiameter(PipeBaseAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                if (criteria.InnerPipeOutsideDiameter.Operator == PredicateOperator.IS_NULL || criteria.InnerPipeOutsideDiameter.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("InnerPipeOutsideDiameter"), tableReference), criteria.InnerPipeOutsideDiameter.Operator);
                    return conditional;
                }
                if (criteria.InnerPipeOutsideDiameter.Operator != PredicateOperator.BETWEEN && criteria.InnerPipeOutsideDiameter.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("InnerPipeOutsideDiameter"), tableReference), criteria.InnerPipeOutsideDiameter.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));
                    if (criteria.InnerPipeOutsideDiameter.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.InnerPipeOutsideDiameter.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InnerPipeOutsideDiameter.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// Follows the same DOUBLE column pattern for Length. Example: a comparison operator
            /// with SingletonConstraintValue 12.5, when one binding already exists, gives a
            /// predicate whose parameter index is 1 and appends 12.5 as bindings[1].
            /// </summary>
            protected IConditional GetLength(PipeBaseAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                if (criteria.Length.Operator == PredicateOperator.IS_NULL || criteria.Length.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Length"), tableReference), criteria.Length.Operator);
                    return conditional;
                }
                if (criteria.Length.Operator != PredicateOperator.BETWEEN && criteria.Length.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Length"), tableReference), criteria.Length.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));
                    if (criteria.Length.SetConstraintValues != null)
                    {
                        // A set for Length must be a double[] at run time, or the cast throws
                        // InvalidCastException.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.Length.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Length.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// Follows the GetInnerDiameter pattern for the OuterPipeInsideDiameter column, with a
            /// DOUBLE parameter and no result for BETWEEN or NOT_BETWEEN.
            /// </summary>
            protected IConditional GetOuterPipeInsideDiameter(PipeBaseAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                if (criteria.OuterPipeInsideDiameter.Operator == PredicateOperator.IS_NULL || criteria.OuterPipeInsideDiameter.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("OuterPipeInsideDiameter"), tableReference), criteria.OuterPipeInsideDiameter.Operator);
                    return conditional;
                }
                if (criteria.OuterPipeInsideDiameter.Operator != PredicateOperator.BETWEEN && criteria.OuterPipeInsideDiameter.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("OuterPipeInsideDiameter"), tableReference), criteria.OuterPipeInsideDiameter.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));
                    if (criteria.OuterPipeInsideDiameter.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.OuterPipeInsideDiameter.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OuterPipeInsideDiameter.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// Follows the same DOUBLE column pattern for OuterPipeWallThickness, binding either a
            /// double[] set or the single value.
            /// </summary>
            protected IConditional GetOuterPipeWallThickness(PipeBaseAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                if (criteria.OuterPipeWallThickness.Operator == PredicateOperator.IS_NULL || criteria.OuterPipeWallThickness.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("OuterPipeWallThickness"), tableReference), criteria.OuterPipeWallThickness.Operator);
                    return conditional;
                }
                if (criteria.OuterPipeWallThickness.Operator != PredicateOperator.BETWEEN && criteria.OuterPipeWallThickness.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("OuterPipeWallThickness"), tableReference), criteria.OuterPipeWallThickness.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));
                    if (criteria.OuterPipeWallThickness.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.OuterPipeWallThickness.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OuterPipeWallThickness.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// Follows the same DOUBLE column pattern for Roughness. IS_NULL and IS_NOT_NULL add no
            /// binding, and the range operators produce no condition.
            /// </summary>
            protected IConditional GetRoughness(PipeBaseAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                if (criteria.Roughness.Operator == PredicateOperator.IS_NULL || criteria.Roughness.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Roughness"), tableReference), criteria.Roughness.Operator);
                    return conditional;
                }
                if (criteria.Roughness.Operator != PredicateOperator.BETWEEN && criteria.Roughness.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Roughness"), tableReference), criteria.Roughness.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));
                    if (criteria.Roughness.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.Roughness.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Roughness.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// Follows the same DOUBLE column pattern for WallThickness, with its parameter index
            /// taken from the binding count just before its value is appended.
            /// </summary>
            protected IConditional GetWallThickness(PipeBaseAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;
                var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                if (criteria.WallThickness.Operator == PredicateOperator.IS_NULL || criteria.WallThickness.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("WallThickness"), tableReference), criteria.WallThickness.Operator);
                    return conditional;
                }
                if (criteria.WallThickness.Operator != PredicateOperator.BETWEEN && criteria.WallThickness.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("WallThickness"), tableReference), criteria.WallThickness.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE));
                    if (criteria.WallThickness.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[]) criteria.WallThickness.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WallThickness.SingletonConstraintValue)));
                    }
                    return conditional;
                }
                return conditional;
            }
            /// <summary>
            /// The key is the single ObjId column on the PipePubBase alias, which is the same alias
            /// every filter and ordering in this class uses.
            /// </summary>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                var entity = Model.GetEntity("PipePub.PipeBase");
                return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("ObjId"), GetSimpleTableReference("PipePubBase", entity)) };
            }
            #region Query Functions For PipeBase
            
            /// <summary>
            /// Appends one condition for each PipeBase property criterion that carries a handled
            /// operator, plus that condition's value, then runs the base processor on the same
            /// lists and returns its result. The fixed order of the checks below is the order in
            /// which parameter slots are numbered. Example, starting with no bindings: Length
            /// compared with 10.0, Roughness IS_NULL and WallThickness compared with 0.02 give
            /// Length parameter 0, no slot for Roughness, and WallThickness parameter 1.
            /// </summary>
            public override bool MakeQueryFromCriteria(AbstractQueryCriteria xcriteria, IList<IConditional> conditions, IList<IValueOperand> parameterBindings)
            {
                IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
                // This cast throws InvalidCastException if a criteria object of another type is
                // passed in.
                PipeBaseAccessor.QueryCriteria criteria = (PipeBaseAccessor.QueryCriteria)xcriteria;
                var ok = true;
                if (criteria.AnnulusFlow != null)
                {
                    // A criterion can exist only to request ordering. With a null Operator no
                    // condition or binding is made, but the column still goes to
                    // AddOrderingIfNotNone below.
                    if (criteria.AnnulusFlow.Operator != null)
                    {
                        AddIfNonNull(conditions, GetAnnulusFlow(criteria, parameterBindings));
                    }
                    // The ordering operand uses the same aliased table as the condition, along
                    // with the criterion's Ordering and its OrderRank.
                    var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("AnnulusFlow"), tableReference), criteria.AnnulusFlow.Ordering, criteria.AnnulusFlow.OrderRank);
                }
                if (criteria.InnerDiameter != null)
                {
                    if (criteria.InnerDiameter.Operator != null)
                    {
                        AddIfNonNull(conditions, GetInnerDiameter(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("InnerDiameter"), tableReference), criteria.InnerDiameter.Ordering, criteria.InnerDiameter.OrderRank);
                }
                if (criteria.Length != null)
                {
                    if (criteria.Length.Operator != null)
                    {
                        AddIfNonNull(conditions, GetLength(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Length"), tableReference), criteria.Length.Ordering, criteria.Length.OrderRank);
                }
                if (criteria.Roughness != null)
                {
                    if (criteria.Roughness.Operator != null)
                    {
                        AddIfNonNull(conditions, GetRoughness(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("Roughness"), tableReference), criteria.Roughness.Ordering, criteria.Roughness.OrderRank);
                }
                if (criteria.WallThickness != null)
                {
                    if (criteria.WallThickness.Operator != null)
                    {
                        AddIfNonNull(conditions, GetWallThickness(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("WallThickness"), tableReference), criteria.WallThickness.Ordering, criteria.WallThickness.OrderRank);
                }
                // CatalogName is checked before CatalogLabel, so when both carry values,
                // CatalogName gets the lower parameter index.
                if (criteria.CatalogName != null)
                {
                    if (criteria.CatalogName.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCatalogName(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CatalogName"), tableReference), criteria.CatalogName.Ordering, criteria.CatalogName.OrderRank);
                }
                if (criteria.CatalogLabel != null)
                {
                    if (criteria.CatalogLabel.Operator != null)
                    {
                        AddIfNonNull(conditions, GetCatalogLabel(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("CatalogLabel"), tableReference), criteria.CatalogLabel.Ordering, criteria.CatalogLabel.OrderRank);
                }
                if (criteria.InnerPipeOutsideDiameter != null)
                {
                    if (criteria.InnerPipeOutsideDiameter.Operator != null)
                    {
                        AddIfNonNull(conditions, GetInnerPipeOutsideDiameter(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("InnerPipeOutsideDiameter"), tableReference), criteria.InnerPipeOutsideDiameter.Ordering, criteria.InnerPipeOutsideDiameter.OrderRank);
                }
                if (criteria.OuterPipeInsideDiameter != null)
                {
                    if (criteria.OuterPipeInsideDiameter.Operator != null)
                    {
                        AddIfNonNull(conditions, GetOuterPipeInsideDiameter(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("OuterPipeInsideDiameter"), tableReference), criteria.OuterPipeInsideDiameter.Ordering, criteria.OuterPipeInsideDiameter.OrderRank);
                }
                if (criteria.OuterPipeWallThickness != null)
                {
                    if (criteria.OuterPipeWallThickness.Operator != null)
                    {
                        AddIfNonNull(conditions, GetOuterPipeWallThickness(criteria, parameterBindings));
                    }
                    var tableReference = GetSimpleTableReference("PipePubBase", Model.GetEntity("PipePub.PipeBase"));
                    AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("OuterPipeWallThickness"), tableReference), criteria.OuterPipeWallThickness.Ordering, criteria.OuterPipeWallThickness.OrderRank);
                }
                // HeatTransfer is the last PipeBase property checked. Unlike the others, its
                // builder runs even when Operator is null, and then it yields null.
                if (criteria.HeatTransfer != null)
                {
                    IConditional conditional = GetHeatTransfer(criteria, parameterBindings);
                    // On a null result the method returns false at once and skips the base
                    // processor. Conditions and bindings already appended for earlier properties
                    // stay in the caller's lists.
                    if (conditional != null)
                    {
                        AddIfNonNull(conditions, conditional);
                    }
                    else
                    {
                        // The Relationship criteria isn't supported on the database associated with this query, so we indicate there is no query to make.
                        return false;
                    }
                    // Reached only after the HeatTransfer condition has been added. Any requested
                    // ordering on this relationship throws NotImplementedException instead of
                    // adding an ordering.
                    if (criteria.HeatTransfer.Ordering != Ordering.None)
                    {
                        throw new NotImplementedException();
                    }
                }
                // The base processor receives the original criteria and the lists already filled
                // here, so any parameters it adds are numbered after the PipeBase ones.
                ok = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
                return ok;
            }
            #endregion Query Functions For PipeBase
        }
    }
}
