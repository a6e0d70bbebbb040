/*
 * Builds query conditions that filter flowlines on two double-valued attributes
 * (HorizontalDistance, MeasuredDistance) and two boolean flags (IsDowncomer, IsFlipped). Each
 * method resolves the Flowline table reference under the alias "FlowlineReference" and picks the
 * shape of the predicate from the criterion's operator. IS_NULL and IS_NOT_NULL give a unary
 * predicate with no parameter. Other operators, apart from BETWEEN and NOT_BETWEEN, give a binary
 * predicate against a positional parameter, and the matching value is appended to the caller's
 * parameterBindings list, so operand indexes and bound values stay in step across calls. Boolean
 * flags are bound as integers.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region using declaration
    #region BCL using declaration

    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Security.AccessControl;
    using System.Linq.Expressions;
    using System.Dynamic;
    #endregion
    #region Starfish using declaration

    //Starfish core public and internal namespaces
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

    using Velroren.Production.Common.Diagnostics;

    #endregion

    #endregion

    #region FlowlineSeabedImplAccessor

    public partial class FlowlineSeabedImplAccessor : ImplAccessor<IImplFlowline>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
                #region Query Processor / Locator Class

        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            #region HorizontalDistance constraint methods
            
            /// <summary>
            /// Returns null for BETWEEN and NOT_BETWEEN, since neither branch below handles them;
            /// for every other operator it returns a predicate and, for all but the null tests,
            /// appends exactly one value to parameterBindings.
            /// </summary>
            protected IConditional GetHorizontalDistance(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                      // The alias "FlowlineReference" is used by all four methods, so their
                      // conditions refer to the same Flowline table reference.
                      var flowlineReference = this.GetSimpleTableReference(@"FlowlineReference", this.Model.GetEntity("Flowline"));
                // A null test compares the column with nothing, so no parameter operand is made
                // and parameterBindings is left unchanged.
                if (criteria.HorizontalDistance.Operator == PredicateOperator.IS_NULL || criteria.HorizontalDistance.Operator == PredicateOperator.IS_NOT_NULL)
                {
                
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(flowlineReference.QueryEntity.GetAttribute("HorizontalDistance"), flowlineReference), criteria.HorizontalDistance.Operator);
                    return result;
                }
                // Covers the single-value and set-based comparison operators; BETWEEN and
                // NOT_BETWEEN skip this block and fall through to return null.
                if (criteria.HorizontalDistance.Operator != PredicateOperator.BETWEEN && criteria.HorizontalDistance.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    
                	    // The parameter index is read from parameterBindings.Count before the
                	    // value is added. For example, with two bindings already present the
                	    // operand gets index 2 and the value added below lands at position 2.
                	    // Adding first would shift the index by one and bind the wrong value.
                	    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(flowlineReference.QueryEntity.GetAttribute("HorizontalDistance"), flowlineReference), criteria.HorizontalDistance.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "value"));
                    // A set-based criterion binds its whole set as one value, so a set still uses
                    // a single parameter slot, just as a singleton does.
                    if (criteria.HorizontalDistance.SetConstraintValues != null)
                    {
                        // The cast requires the stored set to be a double[] at runtime, which
                        // matches the DOUBLE parameter type declared above.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[]) criteria.HorizontalDistance.SetConstraintValues)));
                    }
                    else
                    {
                        // A single double is bound when no set is present.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.HorizontalDistance.SingletonConstraintValue)));
                    }
                    return result;
                }
                
                return result;
            }
            #endregion
        
            #region IsDowncomer constraint methods
            
            /// <summary>
            /// Same flow as GetHorizontalDistance, but the boolean flag is compared as an INTEGER
            /// column, so every value is converted before it is bound.
            /// </summary>
            protected IConditional GetIsDowncomer(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                      var flowlineReference = this.GetSimpleTableReference(@"FlowlineReference", this.Model.GetEntity("Flowline"));
                // IS_NULL and IS_NOT_NULL need no value and add no binding.
                if (criteria.IsDowncomer.Operator == PredicateOperator.IS_NULL || criteria.IsDowncomer.Operator == PredicateOperator.IS_NOT_NULL)
                {
                
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(flowlineReference.QueryEntity.GetAttribute("IsDowncomer"), flowlineReference), criteria.IsDowncomer.Operator);
                    return result;
                }
                if (criteria.IsDowncomer.Operator != PredicateOperator.BETWEEN && criteria.IsDowncomer.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    
                	    // The parameter is typed INTEGER and named "BooleanValue" because the flag
                	    // is stored and compared in integer form, not as a bool.
                	    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(flowlineReference.QueryEntity.GetAttribute("IsDowncomer"), flowlineReference), criteria.IsDowncomer.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "BooleanValue"));
                    if (criteria.IsDowncomer.SetConstraintValues != null)
                    {
                        // The array is sized from the set's Count, so an empty set binds an empty
                        // integer array.
                        int[] setValues = new int[criteria.IsDowncomer.SetConstraintValues.Count];
                        // The cast requires the set to be a List<bool> at runtime, which is what
                        // makes the indexed reads in the loop valid.
                        List<bool> values = (List<bool>) criteria.IsDowncomer.SetConstraintValues;
                        for (int index = 0; index < criteria.IsDowncomer.SetConstraintValues.Count; index++)
                        {
                            // Each bool goes through NamedItemSeabedImpl.ConvertToInt32Internal,
                            // so set members use the same integer form as the singleton case
                            // below.
                            setValues[index] = NamedItemSeabedImpl.ConvertToInt32Internal(values[index]);
                        }
                        
                        // The converted array is bound as one value, which fills the single
                        // parameter slot created above.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(setValues)));
                    }
                    else
                    {
                        // The singleton bool uses the same conversion as set members, so both
                        // kinds of criterion compare against the column in one representation.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsDowncomer.SingletonConstraintValue))));
                    }
                    return result;
                }
                // BETWEEN and NOT_BETWEEN reach this point with result still null and nothing
                // added to parameterBindings.
                return result;
            }
            #endregion
        
            #region IsFlipped constraint methods
            
            /// <summary>
            /// Mirrors GetIsDowncomer for the IsFlipped flag: the null tests give a parameterless
            /// predicate, and other operators bind one integer or integer array.
            /// </summary>
            protected IConditional GetIsFlipped(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                      var flowlineReference = this.GetSimpleTableReference(@"FlowlineReference", this.Model.GetEntity("Flowline"));
                if (criteria.IsFlipped.Operator == PredicateOperator.IS_NULL || criteria.IsFlipped.Operator == PredicateOperator.IS_NOT_NULL)
                {
                
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(flowlineReference.QueryEntity.GetAttribute("IsFlipped"), flowlineReference), criteria.IsFlipped.Operator);
                    return result;
                }
                if (criteria.IsFlipped.Operator != PredicateOperator.BETWEEN && criteria.IsFlipped.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    
                	    // As in the other methods, the parameter index is taken from Count before
                	    // the append, so the new operand refers to the value added next.
                	    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(flowlineReference.QueryEntity.GetAttribute("IsFlipped"), flowlineReference), criteria.IsFlipped.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "BooleanValue"));
                    if (criteria.IsFlipped.SetConstraintValues != null)
                    {
                        int[] setValues = new int[criteria.IsFlipped.SetConstraintValues.Count];
                        // The set must be a List<bool> at runtime for this cast to succeed.
                        List<bool> values = (List<bool>) criteria.IsFlipped.SetConstraintValues;
                        for (int index = 0; index < criteria.IsFlipped.SetConstraintValues.Count; index++)
                        {
                            // The conversion keeps set values in the same integer form as the
                            // singleton path.
                            setValues[index] = NamedItemSeabedImpl.ConvertToInt32Internal(values[index]);
                        }
                        
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(setValues)));
                    }
                    else
                    {
                        // The singleton flag is converted the same way before binding.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.IsFlipped.SingletonConstraintValue))));
                    }
                    return result;
                }
                // Reached only for BETWEEN and NOT_BETWEEN, which return null without a binding.
                return result;
            }
            #endregion
        
            #region MeasuredDistance constraint methods
            
            /// <summary>
            /// Same structure as GetHorizontalDistance, applied to the MeasuredDistance attribute
            /// with a DOUBLE parameter named "value".
            /// </summary>
            protected IConditional GetMeasuredDistance(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                      var flowlineReference = this.GetSimpleTableReference(@"FlowlineReference", this.Model.GetEntity("Flowline"));
                if (criteria.MeasuredDistance.Operator == PredicateOperator.IS_NULL || criteria.MeasuredDistance.Operator == PredicateOperator.IS_NOT_NULL)
                {
                
                    // No parameter is needed for a null test, so parameterBindings keeps its size.
                    result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(flowlineReference.QueryEntity.GetAttribute("MeasuredDistance"), flowlineReference), criteria.MeasuredDistance.Operator);
                    return result;
                }
                if (criteria.MeasuredDistance.Operator != PredicateOperator.BETWEEN && criteria.MeasuredDistance.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    
                	    // The index comes from parameterBindings.Count before the append below. If
                	    // earlier conditions in the same query added three values, this operand is
                	    // index 3.
                	    result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(flowlineReference.QueryEntity.GetAttribute("MeasuredDistance"), flowlineReference), criteria.MeasuredDistance.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "value"));
                    if (criteria.MeasuredDistance.SetConstraintValues != null)
                    {
                        // The set must be a double[] at runtime to match the DOUBLE parameter; the
                        // whole array fills one binding.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[]) criteria.MeasuredDistance.SetConstraintValues)));
                    }
                    else
                    {
                        // Without a set, the single double value is bound instead.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MeasuredDistance.SingletonConstraintValue)));
                    }
                    return result;
                }
                // BETWEEN and NOT_BETWEEN yield null here, so callers building a combined
                // condition receive no predicate for those operators.
                return result;
            }
            #endregion
        
        }
        #endregion
    }
    #endregion
}
