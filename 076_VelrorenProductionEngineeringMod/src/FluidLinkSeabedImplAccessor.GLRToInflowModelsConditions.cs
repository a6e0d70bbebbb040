/*
 * Turns the GLR, GOR, GWR, Gravel and InflowModels parts of a FluidLinkAccessor.QueryCriteria into
 * where-clause conditions on the StdFluidSpecPart entity, reached through the ModelItemBasePart
 * table reference. Each method reads one criterion's operator, builds a predicate with
 * StarfishQueryFactory and, when the predicate takes a value, appends that value to the shared
 * parameterBindings list. A parameter operand's index is the list's count just before the append,
 * so every call must receive the same list and its entries must stay in order. A null return means
 * no condition was built for that operator.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

/// <summary>
/// <b>FluidLinkSeabedImplAccessor</b> is the implementation accessor for IImplFluidLink mapped to the Seabed data store.
/// </summary>
public partial class FluidLinkSeabedImplAccessor : ImplAccessor<IImplFluidLink>, IAbstractEntityImplAccessor<IImplFluidLink>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
{
    internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
    {
        /// <summary>
        /// Builds the condition for the GLR double attribute. Null tests need no value, while
        /// comparison operators bind one value or one set of values.
        /// </summary>
        protected IConditional GetGLR([NotNull] FluidLinkAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
        {
            IConditional whereClause = null;

            // GLR is read from StdFluidSpecPart through the ModelItemBasePart table, so the
            // predicate refers to that table in the joined query.
            var ownerTable = this.GetSimpleTableReference("ModelItemBasePart", this.Model.GetEntity("StdFluidSpecPart"));

            // IS_NULL and IS_NOT_NULL compare the column with no operand, so nothing is added to
            // parameterBindings on this path.
            if (criteria.GLR.Operator == PredicateOperator.IS_NULL ||
                criteria.GLR.Operator == PredicateOperator.IS_NOT_NULL)
            {
                whereClause = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(ownerTable.QueryEntity.GetAttribute("GLR"), ownerTable), criteria.GLR.Operator);

                return whereClause;
            }

            // BETWEEN and NOT_BETWEEN skip this block and fall through to the final return, which
            // yields null and leaves parameterBindings untouched.
            if (criteria.GLR.Operator != PredicateOperator.BETWEEN
                && criteria.GLR.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // The parameter index is read before the value is added. With two bindings already
                // in the list, the operand points at index 2 and the Add below fills index 2.
                // Adding first would shift it to 3 and pair it with the wrong value.
                whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(ownerTable.QueryEntity.GetAttribute("GLR"), ownerTable), criteria.GLR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Value1"));

                // A non-null set takes priority over the singleton, so when both are filled only
                // the set is bound.
                if (criteria.GLR.SetConstraintValues != null)
                {
                    // The cast through object compiles for any collection type, but at run time it
                    // succeeds only if SetConstraintValues really is a double[]. Any other
                    // collection type throws InvalidCastException.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.GLR.SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GLR.SingletonConstraintValue)));
                }

                return whereClause;
            }

            return whereClause;
        }

        /// <summary>
        /// Same steps as GetGLR, applied to the GOR attribute of StdFluidSpecPart.
        /// </summary>
        protected IConditional GetGOR([NotNull] FluidLinkAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
        {
            IConditional whereClause = null;

            var ownerTable = this.GetSimpleTableReference("ModelItemBasePart", this.Model.GetEntity("StdFluidSpecPart"));

            if (criteria.GOR.Operator == PredicateOperator.IS_NULL ||
                criteria.GOR.Operator == PredicateOperator.IS_NOT_NULL)
            {
                whereClause = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(ownerTable.QueryEntity.GetAttribute("GOR"), ownerTable), criteria.GOR.Operator);

                return whereClause;
            }

            // As in GetGLR, only operators other than the null tests, BETWEEN and NOT_BETWEEN
            // produce a binary predicate here.
            if (criteria.GOR.Operator != PredicateOperator.BETWEEN
                && criteria.GOR.Operator != PredicateOperator.NOT_BETWEEN)
            {
                whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(ownerTable.QueryEntity.GetAttribute("GOR"), ownerTable), criteria.GOR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Value1"));

                if (criteria.GOR.SetConstraintValues != null)
                {
                    // SetConstraintValues must be a double[] at run time for this cast to succeed.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.GOR.SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GOR.SingletonConstraintValue)));
                }

                return whereClause;
            }

            // Reached only for BETWEEN or NOT_BETWEEN, with no binding added.
            return whereClause;
        }

        /// <summary>
        /// Builds the condition on the integer IDGravel column. Each gravel-pack value in the
        /// criterion is replaced by the Id read from its root part, so the query compares integers
        /// rather than objects.
        /// </summary>
        protected IConditional GetGravel([NotNull] FluidLinkAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
        {
            // The IDGravel attribute is looked up on ownerEnt directly, whereas the ratio methods
            // go through ownerTable.QueryEntity.
            var ownerEnt = this.Model.GetEntity("StdFluidSpecPart");
            var ownerTable = this.GetSimpleTableReference("ModelItemBasePart", ownerEnt);

            // The null tests return a predicate with no operand and add no binding.
            if (criteria.Gravel.Operator == PredicateOperator.IS_NULL)
            {
                return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(ownerEnt.GetAttribute("IDGravel"), ownerTable), PredicateOperator.IS_NULL);
            }

            if (criteria.Gravel.Operator == PredicateOperator.IS_NOT_NULL)
            {
                return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(ownerEnt.GetAttribute("IDGravel"), ownerTable), PredicateOperator.IS_NOT_NULL);
            }

            if (criteria.Gravel.Operator == PredicateOperator.EQUAL_TO)
            {
                // The INTEGER parameter is named "Value", and its index is the current binding
                // count, so it refers to the Id appended on the next line.
                var whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(ownerEnt.GetAttribute("IDGravel"), ownerTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Value", 0));

                // ToImpl converts the criterion value to a GravelPackSeabedImpl. GetRootPart is
                // called with DONT_CREATE, so it only reads an existing root part and creates
                // none, and its Id is what gets bound.
                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<GravelPackSeabedImpl>(criteria.Gravel.SingletonConstraintValue).GetRootPart(EntityCreateOption.DONT_CREATE).GetInt("Id"))));

                return whereClause;
            }

            if (criteria.Gravel.Operator == PredicateOperator.NOT_EQUAL_TO)
            {
                // Built the same way as EQUAL_TO, with only the operator changed.
                var whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(ownerEnt.GetAttribute("IDGravel"), ownerTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Value", 0));

                parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<GravelPackSeabedImpl>(criteria.Gravel.SingletonConstraintValue).GetRootPart(EntityCreateOption.DONT_CREATE).GetInt("Id"))));

                return whereClause;
            }
            
            if (criteria.Gravel.Operator == PredicateOperator.IN)
            {
                // One parameter operand stands for the whole list, so IN binds a single int[]
                // value rather than one binding per item.
                var whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(ownerEnt.GetAttribute("IDGravel"), ownerTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Value", 0));

                if (criteria.Gravel.SetConstraintValues != null)
                {
                    // The array has one slot per set item and is filled in set order. For example,
                    // a set of three gravel packs with root Ids 7, 9 and 4 binds [7, 9, 4]. An
                    // empty set binds an empty array.
                    int[] list = new int[criteria.Gravel.SetConstraintValues.Count]; 
                    for (int i = 0; i < criteria.Gravel.SetConstraintValues.Count; i++)
                    {
                        list[i] = this.ToImpl<GravelPackSeabedImpl>(criteria.Gravel.SetConstraintValues[i]).GetRootPart(EntityCreateOption.DONT_CREATE).GetInt("Id");
                    }

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(list)));

                }
                else
                {
                    // Without a set, IN is bound to the single Id of SingletonConstraintValue.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<GravelPackSeabedImpl>(criteria.Gravel.SingletonConstraintValue).GetRootPart(EntityCreateOption.DONT_CREATE).GetInt("Id"))));
                }

                return whereClause;
            }

            if (criteria.Gravel.Operator == PredicateOperator.NOT_IN)
            {
                // NOT_IN follows the same steps as IN, with only the operator changed.
                var whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(ownerEnt.GetAttribute("IDGravel"), ownerTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Value", 0));

                if (criteria.Gravel.SetConstraintValues != null)
                {
                    int[] list = new int[criteria.Gravel.SetConstraintValues.Count];
                    for (int i = 0; i < criteria.Gravel.SetConstraintValues.Count; i++)
                    {
                        // Each set item goes through the same ToImpl and GetRootPart(DONT_CREATE)
                        // conversion to its integer Id.
                        list[i] = this.ToImpl<GravelPackSeabedImpl>(criteria.Gravel.SetConstraintValues[i]).GetRootPart(EntityCreateOption.DONT_CREATE).GetInt("Id");
                    }

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(list)));

                }
                else
                {
                    // With no set, the singleton's Id is bound as the only value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<GravelPackSeabedImpl>(criteria.Gravel.SingletonConstraintValue).GetRootPart(EntityCreateOption.DONT_CREATE).GetInt("Id"))));
                }

                return whereClause;
            }
            
            // Any operator other than the six handled above yields null, with parameterBindings
            // unchanged.
            return null;
        }

        /// <summary>
        /// Same steps as GetGLR, applied to the GWR attribute of StdFluidSpecPart.
        /// </summary>
        protected IConditional GetGWR([NotNull] FluidLinkAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
        {
            IConditional whereClause = null;

            var ownerTable = this.GetSimpleTableReference("ModelItemBasePart", this.Model.GetEntity("StdFluidSpecPart"));

            if (criteria.GWR.Operator == PredicateOperator.IS_NULL ||
                criteria.GWR.Operator == PredicateOperator.IS_NOT_NULL)
            {
                whereClause = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(ownerTable.QueryEntity.GetAttribute("GWR"), ownerTable), criteria.GWR.Operator);

                return whereClause;
            }

            // BETWEEN and NOT_BETWEEN skip the binary predicate and reach the final null return.
            if (criteria.GWR.Operator != PredicateOperator.BETWEEN
                && criteria.GWR.Operator != PredicateOperator.NOT_BETWEEN)
            {
                whereClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(ownerTable.QueryEntity.GetAttribute("GWR"), ownerTable), criteria.GWR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Value1"));

                if (criteria.GWR.SetConstraintValues != null)
                {
                    // SetConstraintValues must be a double[] at run time, otherwise the cast
                    // throws InvalidCastException.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])(object)criteria.GWR.SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GWR.SingletonConstraintValue)));
                }

                return whereClause;
            }

            return whereClause;
        }

        /// <summary>
        /// Resolves the StdFluidSpecPart entity and its ModelItemBasePart table reference, then
        /// always returns null. It never reads criteria and never adds to parameterBindings.
        /// </summary>
        protected IConditional GetInflowModels([NotNull] FluidLinkAccessor.QueryCriteria criteria, [NotNull] IList<IValueOperand> parameterBindings)
        {
            var ownerEnt = this.Model.GetEntity("StdFluidSpecPart");
            var ownerTable = this.GetSimpleTableReference("ModelItemBasePart", ownerEnt);

            return null;
        }
    }
}
