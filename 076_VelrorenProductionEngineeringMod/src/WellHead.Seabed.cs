/*
 * Translates two WellHead query criteria, an override corrosion model and override heat transfer
 * options, into predicates on the Well entity's CorrosionFlowCorrelation and
 * HeatTransferCorrelation attributes. Each method reads the criterion's operator, builds the
 * matching predicate through StarfishQueryFactory, and appends any values it needs to the caller's
 * parameterBindings list. Parameter operands are numbered by the list's current count, so every
 * operand created must be followed by exactly one added binding before another predicate is built.
 * Criteria values are domain objects; only the integer Id of each object's root part reaches the
 * query.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    ///<summary>
    /// <b>WellHeadSeabedImplAccessor</b> is the implementation accessor for IImplWellHead
    /// mapped to the Seabed data store.
    ///</summary>
    public partial class WellHeadSeabedImplAccessor : ImplAccessor<IImplWellHead>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
      internal new partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
      {
           /// <summary>
           /// Builds the predicate for the OverrideTpaCorrosionModel criterion by matching its
           /// operator against six cases, returning the first match. The result compares the Well
           /// entity's CorrosionFlowCorrelation attribute, so the criterion on a WellHead is
           /// answered through the Well table reference rather than through a WellHead column.
           /// </summary>
           protected IConditional GetOverrideTpaCorrosionModel(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The entity definition and table reference are looked up on each call, and every
                // attribute operand below is bound to this reference.
                IEntityDefinition wellEntity = Model.GetEntity("Well");
                ISimpleTableReference wellAlias = GetSimpleTableReference("Well", wellEntity);
                var model = Model;            
                // The null tests need no value, so these two branches return without touching
                // parameterBindings.
                if (criteria.OverrideTpaCorrosionModel.Operator == PredicateOperator.IS_NULL)
                {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                            wellEntity.GetAttribute("CorrosionFlowCorrelation"), wellAlias),
                        PredicateOperator.IS_NULL
                        );

                    return predicate;
                }
            
                if (criteria.OverrideTpaCorrosionModel.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(
                           StarfishQueryFactory.CreateAttributeOperand(
                            wellEntity.GetAttribute("CorrosionFlowCorrelation"), wellAlias),
                        PredicateOperator.IS_NOT_NULL
                        );

                    return predicate;
                }
            
                if (criteria.OverrideTpaCorrosionModel.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The parameter index is taken from parameterBindings.Count before the value
                    // is added below, which pairs the operand with the binding that follows.
                    // Example: with two bindings already present this operand gets index 2, and
                    // the Id added next lands at index 2.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                           StarfishQueryFactory.CreateAttributeOperand(
                            wellEntity.GetAttribute("CorrosionFlowCorrelation"), wellAlias),
                        PredicateOperator.EQUAL_TO,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Scope", 0));

                    // The constraint object is converted to its Seabed implementation, and its
                    // root part is fetched with the CreateIfNotExists option before its integer Id
                    // is read, so equality is tested on the stored Id and not on the object
                    // itself.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<TpaCorrosionModelSeabedImpl>(criteria.OverrideTpaCorrosionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("Id"))));

                    return predicate;
                }
            
                if (criteria.OverrideTpaCorrosionModel.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Mirrors the EQUAL_TO branch with the comparison negated; the same
                    // one-operand, one-binding pairing applies.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                           StarfishQueryFactory.CreateAttributeOperand(
                            wellEntity.GetAttribute("CorrosionFlowCorrelation"), wellAlias),
                        PredicateOperator.NOT_EQUAL_TO,
                             StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Scope", 0));

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<TpaCorrosionModelSeabedImpl>(criteria.OverrideTpaCorrosionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("Id"))));

                    return predicate;
                }

                if (criteria.OverrideTpaCorrosionModel.Operator == PredicateOperator.IN)
                {
                    // IN uses a single parameter operand, whose bound value is either an array of
                    // Ids or a single Id, depending on which constraint values the criterion
                    // carries.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                           StarfishQueryFactory.CreateAttributeOperand(
                            wellEntity.GetAttribute("CorrosionFlowCorrelation"), wellAlias),
                        PredicateOperator.IN,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Scope", 0));

                    // When a set is given, the Ids are collected in the set's order into one array
                    // bound as a single value. Example: three models whose root parts have Ids 4,
                    // 9 and 12 give the array [4, 9, 12] at the operand's index. An empty set
                    // gives an empty array.
                    if (criteria.OverrideTpaCorrosionModel.SetConstraintValues != null)
                    {
                        var idArray = new int[criteria.OverrideTpaCorrosionModel.SetConstraintValues.Count];

                        for (int i = 0; i < criteria.OverrideTpaCorrosionModel.SetConstraintValues.Count; i++)
                        {
                             idArray[i] = ToImpl<TpaCorrosionModelSeabedImpl>(criteria.OverrideTpaCorrosionModel.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("Id");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(idArray)));
                    }
                    else
                    {
                        // Without a set, the singleton constraint value supplies one Id, bound as
                        // a scalar under the same IN operand.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<TpaCorrosionModelSeabedImpl>(criteria.OverrideTpaCorrosionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("Id"))));
                    }

                    return predicate;
                }

                if (criteria.OverrideTpaCorrosionModel.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN follows the IN branch step for step, choosing between a set of Ids
                    // and a single Id in the same way; only the operator differs.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                           StarfishQueryFactory.CreateAttributeOperand(
                            wellEntity.GetAttribute("CorrosionFlowCorrelation"), wellAlias),
                        PredicateOperator.NOT_IN,
                             StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Scope", 0));

                    if (criteria.OverrideTpaCorrosionModel.SetConstraintValues != null)
                    {
                        var idArray = new int[criteria.OverrideTpaCorrosionModel.SetConstraintValues.Count];

                        for (int i = 0; i < criteria.OverrideTpaCorrosionModel.SetConstraintValues.Count; i++)
                        {
                            idArray[i] = ToImpl<TpaCorrosionModelSeabedImpl>(criteria.OverrideTpaCorrosionModel.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("Id");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(idArray)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<TpaCorrosionModelSeabedImpl>(criteria.OverrideTpaCorrosionModel.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("Id"))));
                    }

                    return predicate;
                }

                // Any other operator produces no predicate and adds no binding, so the caller
                // receives null and must handle it.
                return null;
            }

           /// <summary>
           /// Builds the predicate for the OverrideTransferOptions criterion against the Well
           /// entity's HeatTransferCorrelation attribute, following the same six-case operator
           /// dispatch, with Ids taken from HeatTransferOptionsSeabedImpl objects instead of
           /// corrosion models.
           /// </summary>
           protected IConditional GetOverrideTransferOptions(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition wellEntity = Model.GetEntity("Well");
                ISimpleTableReference wellAlias = GetSimpleTableReference("Well", wellEntity);
                var model = Model;            
                // IS_NULL and IS_NOT_NULL test the attribute directly and leave parameterBindings
                // unchanged.
                if (criteria.OverrideTransferOptions.Operator == PredicateOperator.IS_NULL)
                {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(
                            StarfishQueryFactory.CreateAttributeOperand(
                            wellEntity.GetAttribute("HeatTransferCorrelation"), wellAlias),
                        PredicateOperator.IS_NULL
                        );

                    return predicate;
                }
            
                if (criteria.OverrideTransferOptions.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(
                           StarfishQueryFactory.CreateAttributeOperand(
                            wellEntity.GetAttribute("HeatTransferCorrelation"), wellAlias),
                        PredicateOperator.IS_NOT_NULL
                        );

                    return predicate;
                }
            
                if (criteria.OverrideTransferOptions.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The operand index equals the binding count at this moment; the Id appended
                    // next must be the only binding added before the predicate is returned, or
                    // later operands would point at the wrong values.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                           StarfishQueryFactory.CreateAttributeOperand(
                            wellEntity.GetAttribute("HeatTransferCorrelation"), wellAlias),
                        PredicateOperator.EQUAL_TO,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Scope", 0));

                    // The heat transfer options object's root part is fetched with the
                    // CreateIfNotExists option, and its Id becomes the bound value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("Id"))));

                    return predicate;
                }
            
                if (criteria.OverrideTransferOptions.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                           StarfishQueryFactory.CreateAttributeOperand(
                            wellEntity.GetAttribute("HeatTransferCorrelation"), wellAlias),
                        PredicateOperator.NOT_EQUAL_TO,
                             StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Scope", 0));

                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("Id"))));

                    return predicate;
                }

                if (criteria.OverrideTransferOptions.Operator == PredicateOperator.IN)
                {
                    // As in the corrosion method, one operand serves the whole IN list, so the
                    // bound value may be an array rather than a scalar.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                           StarfishQueryFactory.CreateAttributeOperand(
                            wellEntity.GetAttribute("HeatTransferCorrelation"), wellAlias),
                        PredicateOperator.IN,
                            StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Scope", 0));

                    // A non-null set is turned into an Id array of the same length and order, one
                    // element per options object. A null set falls back to the singleton value.
                    if (criteria.OverrideTransferOptions.SetConstraintValues != null)
                    {
                        var idArray = new int[criteria.OverrideTransferOptions.SetConstraintValues.Count];

                        for (int i = 0; i < criteria.OverrideTransferOptions.SetConstraintValues.Count; i++)
                        {
                             idArray[i] = ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideTransferOptions.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("Id");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(idArray)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("Id"))));
                    }

                    return predicate;
                }

                if (criteria.OverrideTransferOptions.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN repeats the IN logic with the negated operator, again adding exactly
                    // one binding.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(
                           StarfishQueryFactory.CreateAttributeOperand(
                            wellEntity.GetAttribute("HeatTransferCorrelation"), wellAlias),
                        PredicateOperator.NOT_IN,
                             StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "Scope", 0));

                    if (criteria.OverrideTransferOptions.SetConstraintValues != null)
                    {
                        var idArray = new int[criteria.OverrideTransferOptions.SetConstraintValues.Count];

                        for (int i = 0; i < criteria.OverrideTransferOptions.SetConstraintValues.Count; i++)
                        {
                            idArray[i] = ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideTransferOptions.SetConstraintValues[i]).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("Id");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(idArray)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.CreateIfNotExists).GetInt("Id"))));
                    }

                    return predicate;
                }

                // Unrecognised operators return null with parameterBindings untouched, the same
                // contract as the corrosion model method.
                return null;
            }
        }
     }
}
