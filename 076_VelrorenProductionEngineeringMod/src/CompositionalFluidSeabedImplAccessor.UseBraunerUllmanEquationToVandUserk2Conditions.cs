/*
 * Builds query conditions that filter compositional fluid records on columns of the BRAUNERULLMAN
 * entity, with one builder per column, and supplies the key column used for uniqueness. Each
 * builder reads the operator and values from the caller's criteria and creates a predicate on an
 * attribute operand tied to a table reference. For comparison operators it also appends one value
 * to the caller-owned parameterBindings list. That list is shared between calls, and each
 * parameter operand takes the list's current count as its index, so every appended value sits at
 * the slot its own operand names. Columns whose criteria hold booleans are bound as integers, and
 * the other columns are bound as doubles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class CompositionalFluidSeabedImplAccessor : ImplAccessor<IImplCompositionalFluid>
	{
		#region QueryProcessor

		internal new partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
		{

			/// <summary>
			/// Builds the condition on the USEBRAUNERULLMAN column. IS_NULL and IS_NOT_NULL give a
			/// unary predicate and leave parameterBindings untouched. BETWEEN and NOT_BETWEEN give
			/// null and add nothing. Any other operator gives a binary predicate and appends
			/// exactly one binding.
			/// </summary>
			protected IConditional GetUseBraunerUllmanEquation(CompositionalFluidAccessor.QueryCriteria criteria,
                                                               IList<IValueOperand> parameterBindings)
				    {
				        // Stays null unless one of the two operator branches below assigns it, and
				        // this null is what the BETWEEN and NOT_BETWEEN path returns.
				        IConditional conditional = null;
				
				        // Each builder here resolves the same table name and BRAUNERULLMAN entity,
				        // so all conditions and the key operands are expressed against that one
				        // table.
				        ISimpleTableReference reference = GetSimpleTableReference(FluidSeabedImplAccessorResources.TABLE_NAME,
				                                                                  Model.GetEntity(EntitySeabedNames
				                                                                                     .BRAUNERULLMAN));
				
				        // A null test needs no comparison value, so this branch returns before any
				        // parameter operand is created and before parameterBindings grows.
				        if (criteria.UseBraunerUllmanEquation.Operator == PredicateOperator.IS_NULL ||
				            criteria.UseBraunerUllmanEquation.Operator == PredicateOperator.IS_NOT_NULL)
				        {
				            // Only the attribute and the operator go into the predicate. There is
				            // no right-hand operand.
				            conditional = StarfishQueryFactory.CreatePredicate(
				                StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute
				                                                                (AttributeSeabedNames.USEBRAUNERULLMAN),
				                                                            reference),
				                criteria.UseBraunerUllmanEquation.Operator);
				
				            // Returning here keeps parameterBindings and the parameter indices of
				            // later conditions unchanged.
				            return conditional;
				        }
				
				        // The two range operators skip this block. Every other operator is treated
				        // as a comparison against one bound value, and that value may be a whole
				        // set.
				        if (criteria.UseBraunerUllmanEquation.Operator != PredicateOperator.BETWEEN &&
				            criteria.UseBraunerUllmanEquation.Operator != PredicateOperator.NOT_BETWEEN)
				        {
				            // The parameter index is read from parameterBindings.Count before the
				            // value is appended below, so the operand points at the slot the value
				            // will occupy. For example, with two bindings already present, the
				            // operand gets index 2 and the new value lands at position 2.
				            // Appending first would make the index one too high.
				            conditional = StarfishQueryFactory.CreateBinaryPredicate(
				                StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute
				                                                                (AttributeSeabedNames.USEBRAUNERULLMAN),
				                                                            reference),
				                criteria.UseBraunerUllmanEquation.Operator,
				                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
				                                                            QueryDataTypes.INTEGER,
				                                                            ParameterSeabedNames.UNLABELLED_PARAMETER_NAME));
				
				            // A non-null set takes priority over the singleton value. Only one of
				            // the two is bound.
				            if (criteria.UseBraunerUllmanEquation.SetConstraintValues != null)
				            {
				                // The array is sized from the set's count, so an empty set yields
				                // a zero-length int array that is still bound as one parameter.
				                int[] values = new int[criteria.UseBraunerUllmanEquation.SetConstraintValues.Count];
				
				                // The cast requires the set to be a List<bool> at run time. Any
				                // other collection type throws InvalidCastException here, before
				                // anything is added to parameterBindings.
				                List<bool> valuesToInt = (List<bool>)criteria.UseBraunerUllmanEquation.SetConstraintValues;
				
				                // Converts each boolean in order with ConvertToInt32Internal so
				                // the bound array matches the INTEGER parameter type. For example,
				                // a set of three flags produces a three-element int array with
				                // each result at the same position.
				                for (int i = 0; i < criteria.UseBraunerUllmanEquation.SetConstraintValues.Count; i++)
				                {
				                    values[i] = NamedItemSeabedImpl.ConvertToInt32Internal(valuesToInt[i]);
				                }
				
				                // The whole array is bound as a single value, so a set of any size
				                // consumes only one parameter index.
				                parameterBindings.Add(
				                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
				            }
				            else
				            {
				                // The singleton goes through the same conversion as the set
				                // elements, so both paths bind integers for the INTEGER parameter.
				                parameterBindings.Add(
				                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
				                                                                NamedItemSeabedImpl
				                                                                    .ConvertToInt32Internal(criteria
				                                                                                                .UseBraunerUllmanEquation
				                                                                                                .SingletonConstraintValue))));
				            }
				
				            // The result is returned after exactly one binding has been appended,
				            // which keeps the operand's index and the list position in step.
				            return conditional;
				        }
				
				        // Only BETWEEN and NOT_BETWEEN reach this line, and the result is null.
				        return conditional;
				    }
			
			/// <summary>
			/// Builds the condition on the USERWATERCUTCUTOFF column with the same three outcomes
			/// as the USEBRAUNERULLMAN builder. The values are bound as doubles without conversion.
			/// </summary>
			protected IConditional GetUserWatercutCutOff(CompositionalFluidAccessor.QueryCriteria criteria,
                                                         IList<IValueOperand> parameterBindings)
				    {
				        IConditional conditional = null;
				
				        ISimpleTableReference reference = GetSimpleTableReference(FluidSeabedImplAccessorResources.TABLE_NAME,
				                                                                  Model.GetEntity(EntitySeabedNames
				                                                                                     .BRAUNERULLMAN));
				
				        // A null test returns early with no binding, just as in the integer
				        // builders.
				        if (criteria.UserWatercutCutOff.Operator == PredicateOperator.IS_NULL ||
				            criteria.UserWatercutCutOff.Operator == PredicateOperator.IS_NOT_NULL)
				        {
				            conditional = StarfishQueryFactory.CreatePredicate(
				                StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute
				                                                                (AttributeSeabedNames.USERWATERCUTCUTOFF),
				                                                            reference),
				                criteria.UserWatercutCutOff.Operator);
				
				            return conditional;
				        }
				
				        if (criteria.UserWatercutCutOff.Operator != PredicateOperator.BETWEEN &&
				            criteria.UserWatercutCutOff.Operator != PredicateOperator.NOT_BETWEEN)
				        {
				            // Declares a DOUBLE parameter whose index is the binding count taken
				            // before the append below.
				            conditional = StarfishQueryFactory.CreateBinaryPredicate(
				                StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute
				                                                                (AttributeSeabedNames.USERWATERCUTCUTOFF),
				                                                            reference),
				                criteria.UserWatercutCutOff.Operator,
				                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
				                                                            QueryDataTypes.DOUBLE,
				                                                            ParameterSeabedNames.UNLABELLED_PARAMETER_NAME));
				
				            // The set is cast directly to double[], so it must be a double array
				            // at run time. No conversion loop is needed because the values already
				            // match the parameter type.
				            if (criteria.UserWatercutCutOff.SetConstraintValues != null)
				            {
				                parameterBindings.Add(
				                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.UserWatercutCutOff.SetConstraintValues)));
				            }
				            else
				            {
				                // The singleton is passed as it is, matching the DOUBLE type
				                // declared on the parameter operand.
				                parameterBindings.Add(
				                    StarfishQueryFactory.CreateValueOperand(
				                        StarfishQueryFactory.CreateDataValue(
				                            criteria.UserWatercutCutOff.SingletonConstraintValue)));
				            }
				
				            // Exactly one binding was appended on either path, so the next
				            // builder's index starts one higher.
				            return conditional;
				        }
				
				        return conditional;
				    }
			
			/// <summary>
			/// Builds the condition on the USETUNEDFRACTIONS column the same way as the
			/// USEBRAUNERULLMAN builder. Set values must be a List&lt;bool&gt;, and every value is
			/// converted with ConvertToInt32Internal before binding.
			/// </summary>
			protected IConditional GetUseTunedFractions(CompositionalFluidAccessor.QueryCriteria criteria,
                                                        IList<IValueOperand> parameterBindings)
				    {
				        IConditional conditional = null;
				
				        ISimpleTableReference reference = GetSimpleTableReference(FluidSeabedImplAccessorResources.TABLE_NAME,
				                                                                  Model.GetEntity(EntitySeabedNames
				                                                                                     .BRAUNERULLMAN));
				
				        if (criteria.UseTunedFractions.Operator == PredicateOperator.IS_NULL ||
				            criteria.UseTunedFractions.Operator == PredicateOperator.IS_NOT_NULL)
				        {
				            conditional = StarfishQueryFactory.CreatePredicate(
				                StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute
				                                                                (AttributeSeabedNames.USETUNEDFRACTIONS),
				                                                            reference),
				                criteria.UseTunedFractions.Operator);
				
				            return conditional;
				        }
				
				        if (criteria.UseTunedFractions.Operator != PredicateOperator.BETWEEN &&
				            criteria.UseTunedFractions.Operator != PredicateOperator.NOT_BETWEEN)
				        {
				            // The INTEGER parameter type fits the converted values bound below,
				            // and the index is again taken before the append.
				            conditional = StarfishQueryFactory.CreateBinaryPredicate(
				                StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute
				                                                                (AttributeSeabedNames.USETUNEDFRACTIONS),
				                                                            reference),
				                criteria.UseTunedFractions.Operator,
				                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
				                                                            QueryDataTypes.INTEGER,
				                                                            ParameterSeabedNames.UNLABELLED_PARAMETER_NAME));
				
				            if (criteria.UseTunedFractions.SetConstraintValues != null)
				            {
				                // An empty set still produces one bound value, a zero-length
				                // array.
				                int[] values = new int[criteria.UseTunedFractions.SetConstraintValues.Count];
				
				                List<bool> valuesToInt = (List<bool>)criteria.UseTunedFractions.SetConstraintValues;
				
				                for (int i = 0; i < criteria.UseTunedFractions.SetConstraintValues.Count; i++)
				                {
				                    // The conversion keeps element order, so position i of the
				                    // bound array comes from position i of the criterion set.
				                    values[i] = NamedItemSeabedImpl.ConvertToInt32Internal(valuesToInt[i]);
				                }
				
				                parameterBindings.Add(
				                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
				            }
				            else
				            {
				                parameterBindings.Add(
				                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
				                                                                NamedItemSeabedImpl
				                                                                    .ConvertToInt32Internal(criteria
				                                                                                                .UseTunedFractions
				                                                                                                .SingletonConstraintValue))));
				            }
				
				            return conditional;
				        }
				
				        return conditional;
				    }
			
			/// <summary>
			/// Builds the condition on the VANDUSERK1 column, following the double-valued pattern
			/// of the USERWATERCUTCUTOFF builder: null tests bind nothing, range operators return
			/// null, and any other operator binds one double or one double array.
			/// </summary>
			protected IConditional GetVandUserk1(CompositionalFluidAccessor.QueryCriteria criteria,
                                                 IList<IValueOperand> parameterBindings)
				    {
				        IConditional conditional = null;
				
				        ISimpleTableReference reference = GetSimpleTableReference(FluidSeabedImplAccessorResources.TABLE_NAME,
				                                                                  Model.GetEntity(EntitySeabedNames
				                                                                                     .BRAUNERULLMAN));
				
				        if (criteria.VandUserk1.Operator == PredicateOperator.IS_NULL ||
				            criteria.VandUserk1.Operator == PredicateOperator.IS_NOT_NULL)
				        {
				            conditional = StarfishQueryFactory.CreatePredicate(
				                StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute
				                                                                (AttributeSeabedNames.VANDUSERK1),
				                                                            reference),
				                criteria.VandUserk1.Operator);
				
				            return conditional;
				        }
				
				        if (criteria.VandUserk1.Operator != PredicateOperator.BETWEEN &&
				            criteria.VandUserk1.Operator != PredicateOperator.NOT_BETWEEN)
				        {
				            // The parameter index is the count before the append. For example,
				            // with no earlier bindings, this operand is index 0 and its value
				            // becomes the list's first entry.
				            conditional = StarfishQueryFactory.CreateBinaryPredicate(
				                StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute
				                                                                (AttributeSeabedNames.VANDUSERK1),
				                                                            reference),
				                criteria.VandUserk1.Operator,
				                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
				                                                            QueryDataTypes.DOUBLE,
				                                                            ParameterSeabedNames.UNLABELLED_PARAMETER_NAME));
				
				            // The set cast requires a double[] at run time. A non-null set is
				            // bound in place of the singleton.
				            if (criteria.VandUserk1.SetConstraintValues != null)
				            {
				                parameterBindings.Add(
				                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.VandUserk1.SetConstraintValues)));
				            }
				            else
				            {
				                parameterBindings.Add(
				                    StarfishQueryFactory.CreateValueOperand(
				                        StarfishQueryFactory.CreateDataValue(
				                            criteria.VandUserk1.SingletonConstraintValue)));
				            }
				
				            return conditional;
				        }
				
				        return conditional;
				    }
			
			/// <summary>
			/// Builds the condition on the VANDUSERK2 column, with the same behaviour as the
			/// VANDUSERK1 builder but against its own attribute.
			/// </summary>
			protected IConditional GetVandUserk2(CompositionalFluidAccessor.QueryCriteria criteria,
                                                 IList<IValueOperand> parameterBindings)
				    {
				        IConditional conditional = null;
				
				        ISimpleTableReference reference = GetSimpleTableReference(FluidSeabedImplAccessorResources.TABLE_NAME,
				                                                                  Model.GetEntity(EntitySeabedNames
				                                                                                     .BRAUNERULLMAN));
				
				        if (criteria.VandUserk2.Operator == PredicateOperator.IS_NULL ||
				            criteria.VandUserk2.Operator == PredicateOperator.IS_NOT_NULL)
				        {
				            conditional = StarfishQueryFactory.CreatePredicate(
				                StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute
				                                                                (AttributeSeabedNames.VANDUSERK2),
				                                                            reference),
				                criteria.VandUserk2.Operator);
				
				            return conditional;
				        }
				
				        if (criteria.VandUserk2.Operator != PredicateOperator.BETWEEN &&
				            criteria.VandUserk2.Operator != PredicateOperator.NOT_BETWEEN)
				        {
				            // The binary predicate and its parameter operand are created before
				            // the binding is added, which is the order that keeps the index
				            // aligned with the list position.
				            conditional = StarfishQueryFactory.CreateBinaryPredicate(
				                StarfishQueryFactory.CreateAttributeOperand(reference.QueryEntity.GetAttribute
				                                                                (AttributeSeabedNames.VANDUSERK2),
				                                                            reference),
				                criteria.VandUserk2.Operator,
				                StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
				                                                            QueryDataTypes.DOUBLE,
				                                                            ParameterSeabedNames.UNLABELLED_PARAMETER_NAME));
				
				            // Either the whole double array or the single value is appended, never
				            // both, so this call grows the list by exactly one.
				            if (criteria.VandUserk2.SetConstraintValues != null)
				            {
				                parameterBindings.Add(
				                    StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.VandUserk2.SetConstraintValues)));
				            }
				            else
				            {
				                parameterBindings.Add(
				                    StarfishQueryFactory.CreateValueOperand(
				                        StarfishQueryFactory.CreateDataValue(
				                            criteria.VandUserk2.SingletonConstraintValue)));
				            }
				
				            return conditional;
				        }
				
				        return conditional;
				    }
			
			#region Unique index implementation
			
			/// <summary>
			///   This method will return the unique indices definition.
			/// </summary>
			/// <returns>
			///   The array of attribute operands each representing a key column of the unique index.
			/// </returns>
			public override IOperand[]
				GetPrimaryKeyAttributes()
			{
				// The key is taken from the same entity that the condition builders filter on.
				IEntityDefinition entity = Model.GetEntity(EntitySeabedNames.BRAUNERULLMAN);

				// The array holds exactly one operand, so the unique index has a single key
				// column, BRAUNERULLMANID. It is resolved against the same table name the
				// condition builders use.
				return new IOperand[]
					{
						StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(AttributeSeabedNames.BRAUNERULLMANID),
						                                            GetSimpleTableReference(
						                                              	FluidSeabedImplAccessorResources.TABLE_NAME, entity))
					};
			}
			#endregion 
		}


		#endregion
	}
}
