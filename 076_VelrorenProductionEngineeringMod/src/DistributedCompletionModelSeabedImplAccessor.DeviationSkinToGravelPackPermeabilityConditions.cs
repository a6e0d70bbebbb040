/*
 * Turns the criteria of a distributed completion model query into conditionals, with one method
 * for each of seven double-typed attributes of the completion model entity, each read through the
 * table reference under the Location alias. Every method follows the same path. IS_NULL and
 * IS_NOT_NULL give a unary predicate and add no binding. Any other operator except BETWEEN and
 * NOT_BETWEEN gives a binary predicate against a positional parameter and appends the matching
 * value to the shared parameterBindings list. The parameter index is the list's count just before
 * that append, so conditionals and bindings stay aligned only while each method's two steps run
 * back to back on the same list. For BETWEEN and NOT_BETWEEN a method returns null and adds
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Linq;

using Velroren.Production.Engineering.EngineService.Client;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
using JetBrains.Annotations;
using Newtonsoft.Json;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix.Impl;
using Velroren.Production.Engineering.Model;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>DistributedCompletionModelSeabedImplAccessor</b> is the implementation accessor for IImplDistributedCompletionModel mapped to the Seabed data store.
    /// </summary>
    public partial class DistributedCompletionModelSeabedImplAccessor : ImplAccessor<IImplDistributedCompletionModel>, IAbstractEntityImplAccessor<IImplCompletionModel>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : CompletionModelSeabedImplAccessor.QueryProcessor
        {



            /// <summary>
            /// GetDeviationSkin
            /// </summary>
            /// <param name="criteria">The query criteria</param>
            /// <param name="parameterBindings">The list of parameter bindings.</param>
            /// <returns>A conditional object.</returns>
            protected IConditional GetDeviationSkin(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the two branches below assigns it, and that null is
                // what the method returns for BETWEEN and NOT_BETWEEN.
                IConditional conditional = null;

                // Resolves the completion model entity under the Location alias; the attribute
                // operand in both branches is bound to this reference, so the predicate targets
                // that alias in the built query.
                ISimpleTableReference locationTableReference = GetSimpleTableReference(TableAliases.Location, Model.GetEntity(DomainEntityNames.COMPLETION_MODEL));

                // IS_NULL and IS_NOT_NULL compare no value, so this branch builds a unary
                // predicate and leaves parameterBindings untouched; any SetConstraintValues or
                // SingletonConstraintValue on the criterion is ignored here.
                if (criteria.DeviationSkin.Operator == PredicateOperator.IS_NULL || criteria.DeviationSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(locationTableReference.QueryEntity.GetAttribute(DomainAttributeNames.DEVIATIONSKIN), locationTableReference), criteria.DeviationSkin.Operator);
                    return conditional;
                }
                // Operators that reach this test and are not BETWEEN or NOT_BETWEEN compare
                // against a value; the two range operators skip the block and fall through to the
                // final return.
                if (criteria.DeviationSkin.Operator != PredicateOperator.BETWEEN && criteria.DeviationSkin.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand's index is the current binding count, which is the
                    // slot the value appended below will occupy. For example, with two bindings
                    // already present the operand gets index 2, and the next Add puts the value at
                    // index 2. The operand is typed DOUBLE whichever value branch follows.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(locationTableReference.QueryEntity.GetAttribute(DomainAttributeNames.DEVIATIONSKIN), locationTableReference), criteria.DeviationSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "false"));

                    // A non-null set takes precedence over the singleton and is bound as one
                    // array-valued operand under the single parameter index, not as one binding
                    // per element.
                    if (criteria.DeviationSkin.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DeviationSkin.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        // With no set present the singleton value is bound instead, so this path
                        // adds exactly one binding per call.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.DeviationSkin.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // Reached only for BETWEEN and NOT_BETWEEN, returning null with no binding added,
                // so the caller gets no condition on this attribute from this method.
                return conditional;


            }



            /// <summary>
            /// GetFluidOFVF
            /// </summary>
            /// <param name="criteria">The query criteria</param>
            /// <param name="parameterBindings">The list of parameter bindings.</param>
            /// <returns>A conditional object.</returns>
            protected IConditional GetFluidOFVF(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Left null for BETWEEN and NOT_BETWEEN, which neither branch below handles.
                IConditional conditional = null;

                // Built from the same alias and entity as the other methods in this class, so all
                // seven conditions address the same Location-aliased completion model table.
                ISimpleTableReference locationTableReference = GetSimpleTableReference(TableAliases.Location, Model.GetEntity(DomainEntityNames.COMPLETION_MODEL));

                // Null tests reserve no parameter slot, so the binding count after this return is
                // the same as on entry.
                if (criteria.FluidOFVF.Operator == PredicateOperator.IS_NULL || criteria.FluidOFVF.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(locationTableReference.QueryEntity.GetAttribute(DomainAttributeNames.FLUIDOFVF), locationTableReference), criteria.FluidOFVF.Operator);
                    return conditional;
                }
                if (criteria.FluidOFVF.Operator != PredicateOperator.BETWEEN && criteria.FluidOFVF.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The index is read from parameterBindings.Count before the Add below; doing
                    // the Add first would make the operand point one past its own value. With an
                    // empty list the operand reads index 0 and the value lands at 0.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(locationTableReference.QueryEntity.GetAttribute(DomainAttributeNames.FLUIDOFVF), locationTableReference), criteria.FluidOFVF.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "false"));

                    // When both a set and a singleton are present, the set wins and the singleton
                    // is never bound.
                    if (criteria.FluidOFVF.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FluidOFVF.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FluidOFVF.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // Null for the two range operators, with parameterBindings unchanged.
                return conditional;


            }



            /// <summary>
            /// GetFluidViscosity
            /// </summary>
            /// <param name="criteria">The query criteria</param>
            /// <param name="parameterBindings">The list of parameter bindings.</param>
            /// <returns>A conditional object.</returns>
            protected IConditional GetFluidViscosity(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                ISimpleTableReference locationTableReference = GetSimpleTableReference(TableAliases.Location, Model.GetEntity(DomainEntityNames.COMPLETION_MODEL));

                // For the null tests the FLUIDVISCOSITY attribute operand goes straight to
                // CreatePredicate together with the criterion's own operator.
                if (criteria.FluidViscosity.Operator == PredicateOperator.IS_NULL || criteria.FluidViscosity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(locationTableReference.QueryEntity.GetAttribute(DomainAttributeNames.FLUIDVISCOSITY), locationTableReference), criteria.FluidViscosity.Operator);
                    return conditional;
                }
                if (criteria.FluidViscosity.Operator != PredicateOperator.BETWEEN && criteria.FluidViscosity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Any operator other than the null tests and the two range operators is passed
                    // unchanged to CreateBinaryPredicate, so the comparison applied is whatever
                    // the criterion carries.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(locationTableReference.QueryEntity.GetAttribute(DomainAttributeNames.FLUIDVISCOSITY), locationTableReference), criteria.FluidViscosity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "false"));

                    if (criteria.FluidViscosity.SetConstraintValues != null)
                    {
                        // The set is turned into an array before being wrapped as a data value, so
                        // one operand carries every element.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FluidViscosity.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FluidViscosity.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // The range operators end here with a null conditional and no binding.
                return conditional;


            }



            /// <summary>
            /// GetFracPackSkin
            /// </summary>
            /// <param name="criteria">The query criteria</param>
            /// <param name="parameterBindings">The list of parameter bindings.</param>
            /// <returns>A conditional object.</returns>
            protected IConditional GetFracPackSkin(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                // The attribute looked up on this reference's entity is FRACPACKSKIN; the rest of
                // the method matches the other builders.
                ISimpleTableReference locationTableReference = GetSimpleTableReference(TableAliases.Location, Model.GetEntity(DomainEntityNames.COMPLETION_MODEL));

                if (criteria.FracPackSkin.Operator == PredicateOperator.IS_NULL || criteria.FracPackSkin.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(locationTableReference.QueryEntity.GetAttribute(DomainAttributeNames.FRACPACKSKIN), locationTableReference), criteria.FracPackSkin.Operator);
                    return conditional;
                }
                // For example, an equality operator enters this block, while BETWEEN skips it and
                // yields null.
                if (criteria.FracPackSkin.Operator != PredicateOperator.BETWEEN && criteria.FracPackSkin.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // If an earlier builder had already appended one binding to the same list,
                    // this operand takes index 1 and the value added below becomes element 1.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(locationTableReference.QueryEntity.GetAttribute(DomainAttributeNames.FRACPACKSKIN), locationTableReference), criteria.FracPackSkin.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "false"));

                    if (criteria.FracPackSkin.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FracPackSkin.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        // Singleton path: one scalar value wrapped as a data value and then as a
                        // value operand.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.FracPackSkin.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                return conditional;


            }



            /// <summary>
            /// GetGasPI
            /// </summary>
            /// <param name="criteria">The query criteria</param>
            /// <param name="parameterBindings">The list of parameter bindings.</param>
            /// <returns>A conditional object.</returns>
            protected IConditional GetGasPI(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                ISimpleTableReference locationTableReference = GetSimpleTableReference(TableAliases.Location, Model.GetEntity(DomainEntityNames.COMPLETION_MODEL));

                // IS_NULL or IS_NOT_NULL on GASPI gives a predicate with no parameter and no
                // binding.
                if (criteria.GasPI.Operator == PredicateOperator.IS_NULL || criteria.GasPI.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(locationTableReference.QueryEntity.GetAttribute(DomainAttributeNames.GASPI), locationTableReference), criteria.GasPI.Operator);
                    return conditional;
                }
                if (criteria.GasPI.Operator != PredicateOperator.BETWEEN && criteria.GasPI.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Index and binding are paired. Reading Count here and appending right after
                    // keeps the operand's index equal to the position of its value in
                    // parameterBindings.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(locationTableReference.QueryEntity.GetAttribute(DomainAttributeNames.GASPI), locationTableReference), criteria.GasPI.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "false"));

                    // A null set means the singleton is used. A non-null set is bound even if it
                    // has no elements, since only null is checked.
                    if (criteria.GasPI.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasPI.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasPI.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // BETWEEN and NOT_BETWEEN return null here, with no predicate built.
                return conditional;


            }



            /// <summary>
            /// GetGasZ
            /// </summary>
            /// <param name="criteria">The query criteria</param>
            /// <param name="parameterBindings">The list of parameter bindings.</param>
            /// <returns>A conditional object.</returns>
            protected IConditional GetGasZ(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                ISimpleTableReference locationTableReference = GetSimpleTableReference(TableAliases.Location, Model.GetEntity(DomainEntityNames.COMPLETION_MODEL));

                // The GASZ null tests need no value, so this early return skips all binding work.
                if (criteria.GasZ.Operator == PredicateOperator.IS_NULL || criteria.GasZ.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(locationTableReference.QueryEntity.GetAttribute(DomainAttributeNames.GASZ), locationTableReference), criteria.GasZ.Operator);
                    return conditional;
                }
                if (criteria.GasZ.Operator != PredicateOperator.BETWEEN && criteria.GasZ.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The comparison is against a DOUBLE parameter operand at the current binding
                    // count; the value bound to that index follows in the next statement.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(locationTableReference.QueryEntity.GetAttribute(DomainAttributeNames.GASZ), locationTableReference), criteria.GasZ.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "false"));

                    if (criteria.GasZ.SetConstraintValues != null)
                    {
                        // Array-valued binding from the criterion's set, occupying the single
                        // index reserved above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasZ.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasZ.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // Null result for the two range operators, the only case that reaches this line.
                return conditional;


            }



            /// <summary>
            /// GetGravelPackPermeability
            /// </summary>
            /// <param name="criteria">The query criteria</param>
            /// <param name="parameterBindings">The list of parameter bindings.</param>
            /// <returns>A conditional object.</returns>
            protected IConditional GetGravelPackPermeability(DistributedCompletionModelAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional conditional = null;

                // Same Location alias and completion model entity as every other builder here;
                // only the attribute, GRAVELPACKPERMEABILITY, differs.
                ISimpleTableReference locationTableReference = GetSimpleTableReference(TableAliases.Location, Model.GetEntity(DomainEntityNames.COMPLETION_MODEL));

                // Null tests on this attribute produce a unary predicate and change no bindings.
                if (criteria.GravelPackPermeability.Operator == PredicateOperator.IS_NULL || criteria.GravelPackPermeability.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(locationTableReference.QueryEntity.GetAttribute(DomainAttributeNames.GRAVELPACKPERMEABILITY), locationTableReference), criteria.GravelPackPermeability.Operator);
                    return conditional;
                }
                if (criteria.GravelPackPermeability.Operator != PredicateOperator.BETWEEN && criteria.GravelPackPermeability.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // With three bindings already present, the operand gets index 3 and the value
                    // appended next becomes element 3, keeping the list and the indices in step.
                    conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(locationTableReference.QueryEntity.GetAttribute(DomainAttributeNames.GRAVELPACKPERMEABILITY), locationTableReference), criteria.GravelPackPermeability.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "false"));

                    if (criteria.GravelPackPermeability.SetConstraintValues != null)
                    {
                        // The set, when present, is bound as one array value under that index.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GravelPackPermeability.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        // Otherwise the singleton value alone is bound.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GravelPackPermeability.SingletonConstraintValue)));
                    }

                    return conditional;
                }

                // BETWEEN and NOT_BETWEEN yield null here and leave parameterBindings as it was on
                // entry.
                return conditional;


            }
        }
    }
}
