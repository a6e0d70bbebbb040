/*
 * Builds query conditions that filter fluid links by the id stored in one of two columns,
 * AssociatedCompositionalFluidId or AssociatedMFLFluidId. Each method finds the IImplFluidLink
 * entity definition and its table reference, then branches on the operator in the criteria to
 * build a null test, a single-value comparison or a set comparison on the column. Comparisons
 * don't embed the id; they hold a parameter operand whose index is parameterBindings.Count, and
 * the matching value is appended to parameterBindings right after. Calls that share the same list
 * therefore number their parameters 0, 1, 2 in call order. Operators other than the six handled
 * yield null.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>FluidLinkSeabedImplAccessor</b> is the implementation accessor for IImplFluidLink mapped to the Seabed data store.
    /// </summary>
	public partial class FluidLinkSeabedImplAccessor : ImplAccessor<IImplFluidLink>, IAbstractEntityImplAccessor<IImplFluidLink>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {

        #region Query Processor
	    internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor {

	    #region Protected Methods - read time constraints

	    /// <summary>
	    /// Returns a condition on AssociatedCompositionalFluidId built from
	    /// criteria.AssociatedCompositionalFluid. The two null-test branches leave
	    /// parameterBindings unchanged, and every other branch that returns a node appends exactly
	    /// one binding.
	    /// </summary>
	    protected IConditional GetAssociatedCompositionalFluid(FluidLinkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            // The entity and its attributes are looked up by NAMESPACE-prefixed names, so the
            // entity name and the column names must both match entries in Model under that same
            // prefix.
            IEntityDefinition entityDefinition = Model.GetEntity(NAMESPACE + "IImplFluidLink");
			ISimpleTableReference tableReference = GetSimpleTableReference(SEABED_TABLE_REFERENCE, entityDefinition);
			
			// Null tests need no value, so they return a plain predicate and add no binding.
			if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IS_NULL)
			{
				return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(NAMESPACE + "AssociatedCompositionalFluidId"), tableReference), PredicateOperator.IS_NULL);
			}
			else if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IS_NOT_NULL)
			{
				return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(NAMESPACE + "AssociatedCompositionalFluidId"), tableReference), PredicateOperator.IS_NOT_NULL);
			}
			else if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.EQUAL_TO)
			{
				// The parameter index is taken from the count before the add on the next line. If
				// the list already holds 2 bindings, the operand gets index 2, and the id appended
				// next lands at position 2. Swapping these two steps would shift the index by one.
				IConditional resultNode = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(NAMESPACE + "AssociatedCompositionalFluidId"), tableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, MDM_OBJECT_IDENTIFIER, 0));
				// The bound value is the integer read from the root part of the Seabed
				// implementation, under MDM_ID_ATTRIBUTE_NAME. The domain object in
				// SingletonConstraintValue is first converted by ToImpl to
				// CompositionalFluidSeabedImpl.
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart().GetInt(MDM_ID_ATTRIBUTE_NAME))));
				return resultNode;
			}
			else if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
			{
				// Same shape as the equality branch, with only the operator changed. The count is
				// read before the append, for the same reason.
				IConditional resultNode = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(NAMESPACE + "AssociatedCompositionalFluidId"), tableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, MDM_OBJECT_IDENTIFIER, 0));
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart().GetInt(MDM_ID_ATTRIBUTE_NAME))));
				return resultNode;
			}
			else if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.IN)
			{
                // A set comparison still uses one parameter operand typed INTEGER. The whole set
                // is bound to that single index as one value.
                IConditional resultNode = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(NAMESPACE + "AssociatedCompositionalFluidId"), tableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, MDM_OBJECT_IDENTIFIER, 0));
                // SetConstraintValues takes priority. Only when it is null does the branch fall
                // back to the single value, so exactly one binding is appended either way.
                if (criteria.AssociatedCompositionalFluid.SetConstraintValues != null)
                {
                    // Each fluid in the set becomes one id, in list order. For example, fluids
                    // with ids 7, 12 and 30 give [7, 12, 30], bound as one value. An empty list
                    // gives an empty array.
                    int[] values = new int[criteria.AssociatedCompositionalFluid.SetConstraintValues.Count];
                    for (int i=0; i < criteria.AssociatedCompositionalFluid.SetConstraintValues.Count; i++)
                    {
                        values[i] = ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SetConstraintValues[i]).GetRootPart().GetInt(MDM_ID_ATTRIBUTE_NAME);
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                }
                else
                {
                    // With no set given, the single id is bound in place of an array, so the IN
                    // test compares against one value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart().GetInt(MDM_ID_ATTRIBUTE_NAME))));
                }
                return resultNode;
			}
			else if (criteria.AssociatedCompositionalFluid.Operator == PredicateOperator.NOT_IN)
			{
                // Mirrors the IN branch with NOT_IN. It appends the array when a set is given and
                // the single id otherwise.
                IConditional resultNode = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(NAMESPACE + "AssociatedCompositionalFluidId"), tableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, MDM_OBJECT_IDENTIFIER, 0));
                if (criteria.AssociatedCompositionalFluid.SetConstraintValues != null)
                {
                    int[] values = new int[criteria.AssociatedCompositionalFluid.SetConstraintValues.Count];
                    for (int i=0; i < criteria.AssociatedCompositionalFluid.SetConstraintValues.Count; i++)
                    {
                        values[i] = ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SetConstraintValues[i]).GetRootPart().GetInt(MDM_ID_ATTRIBUTE_NAME);
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                }
                else
                {
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CompositionalFluidSeabedImpl>(criteria.AssociatedCompositionalFluid.SingletonConstraintValue).GetRootPart().GetInt(MDM_ID_ATTRIBUTE_NAME))));
                }
				// Each of the four value branches returns only after its binding has been
				// appended, so the returned node's parameter index always points at a filled slot.
				return resultNode;
			}
		    else
					return null;
		}

		/// <summary>
		/// Returns a condition on AssociatedMFLFluidId built from criteria.AssociatedMFLFluid. It
		/// follows the same branch order and binding rules as the compositional method. Ids are
		/// read through MFLFluidSeabedImpl in place of CompositionalFluidSeabedImpl.
		/// </summary>
		protected IConditional GetAssociatedMFLFluid(FluidLinkAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            // Resolves the same IImplFluidLink entity and Seabed table reference as the
            // compositional method. The two conditions therefore refer to columns of one table
            // reference.
            IEntityDefinition entityDefinition = Model.GetEntity(NAMESPACE + "IImplFluidLink");
			ISimpleTableReference tableReference = GetSimpleTableReference(SEABED_TABLE_REFERENCE, entityDefinition);
			
			// As above, IS_NULL and IS_NOT_NULL add no binding to parameterBindings.
			if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IS_NULL)
			{
				return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(NAMESPACE + "AssociatedMFLFluidId"), tableReference), PredicateOperator.IS_NULL);
			}
			else if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IS_NOT_NULL)
			{
				return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(NAMESPACE + "AssociatedMFLFluidId"), tableReference), PredicateOperator.IS_NOT_NULL);
			}
			else if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.EQUAL_TO)
			{
				// The index comes from parameterBindings.Count before the append below. If the
				// compositional method has just added one binding to an empty list, this operand
				// gets index 1.
				IConditional resultNode = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(NAMESPACE + "AssociatedMFLFluidId"), tableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, MDM_OBJECT_IDENTIFIER, 0));
				// ToImpl must yield an MFLFluidSeabedImpl. Its root part supplies the integer id
				// that is bound for this operand.
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart().GetInt(MDM_ID_ATTRIBUTE_NAME))));
				return resultNode;
			}
			else if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.NOT_EQUAL_TO)
			{
				// Same as the equality branch, with NOT_EQUAL_TO as the operator.
				IConditional resultNode = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(NAMESPACE + "AssociatedMFLFluidId"), tableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, MDM_OBJECT_IDENTIFIER, 0));
				parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart().GetInt(MDM_ID_ATTRIBUTE_NAME))));
				return resultNode;
			}
			else if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.IN)
			{
                // One INTEGER parameter operand stands for the whole set, as in the compositional
                // IN branch.
                IConditional resultNode = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(NAMESPACE + "AssociatedMFLFluidId"), tableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, MDM_OBJECT_IDENTIFIER, 0));
                // Prefers the set of fluids, and falls back to the single value only when the set
                // is null.
                if (criteria.AssociatedMFLFluid.SetConstraintValues != null)
                {
                    int[] values = new int[criteria.AssociatedMFLFluid.SetConstraintValues.Count];
                    for (int i=0; i < criteria.AssociatedMFLFluid.SetConstraintValues.Count; i++)
                    {
                        // Ids are collected in the same order as SetConstraintValues. For example,
                        // two fluids with ids 4 and 9 give [4, 9].
                        values[i] = ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SetConstraintValues[i]).GetRootPart().GetInt(MDM_ID_ATTRIBUTE_NAME);
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                }
                else
                {
                    // Binds a single id where an array would otherwise go, keeping one binding per
                    // returned node.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart().GetInt(MDM_ID_ATTRIBUTE_NAME))));
                }
                return resultNode;
			}
			else if (criteria.AssociatedMFLFluid.Operator == PredicateOperator.NOT_IN)
			{
                // The NOT_IN branch repeats the IN logic with only the operator changed.
                IConditional resultNode = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(NAMESPACE + "AssociatedMFLFluidId"), tableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, MDM_OBJECT_IDENTIFIER, 0));
                if (criteria.AssociatedMFLFluid.SetConstraintValues != null)
                {
                    int[] values = new int[criteria.AssociatedMFLFluid.SetConstraintValues.Count];
                    for (int i=0; i < criteria.AssociatedMFLFluid.SetConstraintValues.Count; i++)
                    {
                        values[i] = ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SetConstraintValues[i]).GetRootPart().GetInt(MDM_ID_ATTRIBUTE_NAME);
                    }
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                }
                else
                {
                    // Fallback to the single value when no set is supplied for NOT_IN.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<MFLFluidSeabedImpl>(criteria.AssociatedMFLFluid.SingletonConstraintValue).GetRootPart().GetInt(MDM_ID_ATTRIBUTE_NAME))));
                }
				// The binding has been appended before this return, so the parameter slot numbered
				// at the top of the branch is filled.
				return resultNode;
			}
		    else
					return null;
		}

	    #endregion
	    }
	    #endregion

    }
}
