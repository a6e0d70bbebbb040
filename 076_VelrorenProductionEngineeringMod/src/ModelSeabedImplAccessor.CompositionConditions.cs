/*
 * Turns four enumeration-valued filters from a model query's criteria into store conditions on the
 * ModelItem entity, each seen through the table alias "model". The four methods share one pattern.
 * A null test becomes a plain predicate with no parameter. Any other operator except BETWEEN and
 * NOT_BETWEEN becomes a binary predicate whose NVARCHAR parameter takes its value from a binding
 * appended to the shared list. Because the parameter's index is taken from the list's current
 * count, callers must pass the same list to every call and let each call append in turn, so
 * positions stay aligned.
 */
#pragma warning disable 109

#define Starfish
#undef Starfish

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Using Directives

    using System;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlTypes;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    #endregion

    /// <summary>
    /// <b>ModelSeabedImplAccessor</b> is the implementation accessor for IImplModel mapped to the Seabed data store.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
    public partial class ModelSeabedImplAccessor : ImplAccessor<IImplModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region QueryProcessor
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
        internal partial class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
        {
            #region Query Mapping Method
 

            /// <summary>
            /// Builds the condition on the PropCorrelation attribute from
            /// criteria.CriticalPropCorrelation, appending at most one entry to parameterBindings;
            /// BETWEEN and NOT_BETWEEN yield null and leave the list unchanged.
            /// </summary>
            protected IConditional GetCriticalPropCorrelation(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                // Every method here asks for the same alias and entity, so all four conditions
                // refer to one ModelItem table reference in the query.
                ISimpleTableReference tableReference = base.GetSimpleTableReference("model", Model.GetEntity("ModelItem"));
                // IS_NULL and IS_NOT_NULL compare against nothing, so they become a unary
                // predicate and no parameter binding is added.
                if (criteria.CriticalPropCorrelation.Operator == PredicateOperator.IS_NULL || criteria.CriticalPropCorrelation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IAttributeDefinition attribute = tableReference.QueryEntity.GetAttribute("PropCorrelation");
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(attribute, tableReference), criteria.CriticalPropCorrelation.Operator);
                    return condition;
                }
                // Only operators other than the range pair reach the binary form; a range operator
                // skips both branches and falls to the final null return.
                if (criteria.CriticalPropCorrelation.Operator != PredicateOperator.BETWEEN && criteria.CriticalPropCorrelation.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    IAttributeDefinition attribute = tableReference.QueryEntity.GetAttribute("PropCorrelation");
                    // The parameter index is parameterBindings.Count read before the add below, so
                    // the operand points at the binding about to be appended; with 2 bindings
                    // already present, the operand gets index 2 and the value added next lands at
                    // position 2.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(attribute, tableReference), criteria.CriticalPropCorrelation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, DataStore.SeabedDataStore.MSSQLICCompatibleCollation));
                    // A set of values (as for an IN-style operator) takes precedence over the
                    // singleton value when both could be present.
                    if (criteria.CriticalPropCorrelation.SetConstraintValues != null)
                    {
                        String[] values = new String[criteria.CriticalPropCorrelation.SetConstraintValues.Count];
                        // The cast needs SetConstraintValues to be a List<CritPropMethod> at run
                        // time; any other collection type makes it throw InvalidCastException.
                        List<CritPropMethod> constraintValues = (List<CritPropMethod>)criteria.CriticalPropCorrelation.SetConstraintValues;
                        for (int index = 0; index < criteria.CriticalPropCorrelation.SetConstraintValues.Count; index++)
                        {
                            // Each enum value goes through ModelSeabedImpl.ConvertToString,
                            // matching the NVARCHAR type declared on the parameter.
                            values[index] = ModelSeabedImpl.ConvertToString(constraintValues[index]);
                        }
                        // The whole set is bound as one string array in a single value operand, so
                        // three values still add only one binding.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // Without a set, the singleton value is converted the same way and bound
                        // as one string.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToString(criteria.CriticalPropCorrelation.SingletonConstraintValue))));
                    }
                    return condition;
                }
                // Reached only for BETWEEN and NOT_BETWEEN; the caller gets null and no binding is
                // appended.
                return condition;
            }

            /// <summary>
            /// Same mapping as GetCriticalPropCorrelation, reading
            /// criteria.DefaultCompositionPPMethod and filtering the DefaultPPMethod attribute.
            /// </summary>
            protected IConditional GetDefaultCompositionPPMethod(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableReference = base.GetSimpleTableReference("model", Model.GetEntity("ModelItem"));
                // The null tests add no parameter binding, keeping later parameter indexes
                // unchanged.
                if (criteria.DefaultCompositionPPMethod.Operator == PredicateOperator.IS_NULL || criteria.DefaultCompositionPPMethod.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IAttributeDefinition attribute = tableReference.QueryEntity.GetAttribute("DefaultPPMethod");
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(attribute, tableReference), criteria.DefaultCompositionPPMethod.Operator);
                    return condition;
                }
                if (criteria.DefaultCompositionPPMethod.Operator != PredicateOperator.BETWEEN && criteria.DefaultCompositionPPMethod.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    IAttributeDefinition attribute = tableReference.QueryEntity.GetAttribute("DefaultPPMethod");
                    // The operand index equals the binding count before the append below; both
                    // must happen in this order or later parameters shift.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(attribute, tableReference), criteria.DefaultCompositionPPMethod.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, DataStore.SeabedDataStore.MSSQLICCompatibleCollation));
                    if (criteria.DefaultCompositionPPMethod.SetConstraintValues != null)
                    {
                        String[] values = new String[criteria.DefaultCompositionPPMethod.SetConstraintValues.Count];
                        // SetConstraintValues must hold a List<CompositionPPMethod>, or this cast
                        // throws.
                        List<CompositionPPMethod> constraintValues = (List<CompositionPPMethod>)criteria.DefaultCompositionPPMethod.SetConstraintValues;
                        for (int index = 0; index < criteria.DefaultCompositionPPMethod.SetConstraintValues.Count; index++)
                        {
                            values[index] = ModelSeabedImpl.ConvertToString(constraintValues[index]);
                        }
                        // All set values travel as one string array in a single binding.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToString(criteria.DefaultCompositionPPMethod.SingletonConstraintValue))));
                    }
                    return condition;
                }
                // BETWEEN and NOT_BETWEEN end here with a null condition.
                return condition;
            }

            /// <summary>
            /// Maps criteria.DefaultCompositionSingle onto the DefaultSingleCompMethod attribute;
            /// the criteria name and the attribute name differ, so a change to one must be matched
            /// in the other by hand.
            /// </summary>
            protected IConditional GetDefaultCompositionSingle(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableReference = base.GetSimpleTableReference("model", Model.GetEntity("ModelItem"));
                // Null tests produce a parameterless predicate and leave parameterBindings as it
                // was.
                if (criteria.DefaultCompositionSingle.Operator == PredicateOperator.IS_NULL || criteria.DefaultCompositionSingle.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IAttributeDefinition attribute = tableReference.QueryEntity.GetAttribute("DefaultSingleCompMethod");
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(attribute, tableReference), criteria.DefaultCompositionSingle.Operator);
                    return condition;
                }
                if (criteria.DefaultCompositionSingle.Operator != PredicateOperator.BETWEEN && criteria.DefaultCompositionSingle.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    IAttributeDefinition attribute = tableReference.QueryEntity.GetAttribute("DefaultSingleCompMethod");
                    // The parameter gets index parameterBindings.Count; the binding appended in
                    // either branch below fills exactly that slot.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(attribute, tableReference), criteria.DefaultCompositionSingle.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, DataStore.SeabedDataStore.MSSQLICCompatibleCollation));
                    if (criteria.DefaultCompositionSingle.SetConstraintValues != null)
                    {
                        String[] values = new String[criteria.DefaultCompositionSingle.SetConstraintValues.Count];
                        // The run-time type must be List<CompositionSingleComponent> for this cast
                        // to succeed.
                        List<CompositionSingleComponent> constraintValues = (List<CompositionSingleComponent>)criteria.DefaultCompositionSingle.SetConstraintValues;
                        for (int index = 0; index < criteria.DefaultCompositionSingle.SetConstraintValues.Count; index++)
                        {
                            values[index] = ModelSeabedImpl.ConvertToString(constraintValues[index]);
                        }
                        // One binding carries the converted array regardless of how many values
                        // the set holds.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToString(criteria.DefaultCompositionSingle.SingletonConstraintValue))));
                    }
                    return condition;
                }
                // A range operator returns null here with no binding added.
                return condition;
            }

            /// <summary>
            /// Maps criteria.DefaultCompositionTHMethod onto the DefaultTHMethod attribute,
            /// following the same steps as the three methods above.
            /// </summary>
            protected IConditional GetDefaultCompositionTHMethod(ModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional condition = null;
                ISimpleTableReference tableReference = base.GetSimpleTableReference("model", Model.GetEntity("ModelItem"));
                // IS_NULL and IS_NOT_NULL need no value, so the method returns before any binding
                // is touched.
                if (criteria.DefaultCompositionTHMethod.Operator == PredicateOperator.IS_NULL || criteria.DefaultCompositionTHMethod.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IAttributeDefinition attribute = tableReference.QueryEntity.GetAttribute("DefaultTHMethod");
                    condition = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(attribute, tableReference), criteria.DefaultCompositionTHMethod.Operator);
                    return condition;
                }
                if (criteria.DefaultCompositionTHMethod.Operator != PredicateOperator.BETWEEN && criteria.DefaultCompositionTHMethod.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    IAttributeDefinition attribute = tableReference.QueryEntity.GetAttribute("DefaultTHMethod");
                    // The index is read from the count before the append, so this parameter and
                    // the binding added next line up.
                    condition = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(attribute, tableReference), criteria.DefaultCompositionTHMethod.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, DataStore.SeabedDataStore.MSSQLICCompatibleCollation));
                    if (criteria.DefaultCompositionTHMethod.SetConstraintValues != null)
                    {
                        String[] values = new String[criteria.DefaultCompositionTHMethod.SetConstraintValues.Count];
                        // The set must really be a List<CompositionTHMethod>; another collection
                        // type makes this cast fail at run time.
                        List<CompositionTHMethod> constraintValues = (List<CompositionTHMethod>)criteria.DefaultCompositionTHMethod.SetConstraintValues;
                        for (int index = 0; index < criteria.DefaultCompositionTHMethod.SetConstraintValues.Count; index++)
                        {
                            values[index] = ModelSeabedImpl.ConvertToString(constraintValues[index]);
                        }
                        // The converted strings are bound together as one array value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values)));
                    }
                    else
                    {
                        // A lone value is converted to its string form and bound by itself.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ModelSeabedImpl.ConvertToString(criteria.DefaultCompositionTHMethod.SingletonConstraintValue))));
                    }
                    return condition;
                }
                // Only BETWEEN and NOT_BETWEEN arrive here, giving a null condition and no new
                // binding.
                return condition;
            }
            #endregion Query Mapping Method
        }
        #endregion
    }
}
#pragma warning restore 109
