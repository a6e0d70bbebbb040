  /*
   * Turns single fields of a gas-lift design query criteria object into query conditions on the
   * "ProdgasLift" entity, with one method per field, each bound to one attribute. Every method has
   * the same shape. IS_NULL and IS_NOT_NULL become a unary predicate. Any other operator except
   * BETWEEN and NOT_BETWEEN becomes a binary predicate with a positional DOUBLE parameter, and the
   * matching value is appended to the caller's shared parameterBindings list. Positions come from
   * that list's current count, so callers must invoke these methods in the order in which the
   * finished query's parameters are bound.
   */
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

  namespace Velroren.Production.Engineering.Model.StandardDomain
  {
      public partial class GLDesignOperationSeabedImplAccessor : ImplAccessor<IImplGLDesignOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
      {
          internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
          {
              /// <summary>
              /// Builds the condition on m_gasSpecificGravity from criteria.GasSpecificGravity.
              /// Both criteria and that property are dereferenced without checks, so neither may be
              /// null. The result is a unary predicate for IS_NULL or IS_NOT_NULL, a parameterised
              /// binary predicate for any other operator except BETWEEN and NOT_BETWEEN, and null
              /// for those two, in which case parameterBindings is left untouched.
              /// </summary>
              protected Infrastructure.Toolkit.Query.IConditional GetGasSpecificGravity(GLDesignOperationAccessor.QueryCriteria criteria, IList<Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
              {
                  Infrastructure.Toolkit.Query.IConditional conditional = null;
                  // Every method in this class asks for alias "t1" on the same entity, so
                  // conditions built by different methods all refer to that one alias.
                  Infrastructure.Toolkit.Query.ISimpleTableReference simpleTableReference = GetSimpleTableReference("t1", Model.GetEntity("ProdgasLift"));
                  // Null checks take no operand value, so this early return adds nothing to
                  // parameterBindings.
                  if (criteria.GasSpecificGravity.Operator == PredicateOperator.IS_NULL || criteria.GasSpecificGravity.Operator == PredicateOperator.IS_NOT_NULL)
                  {
                      return conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("m_gasSpecificGravity"), simpleTableReference), criteria.GasSpecificGravity.Operator);
                  }
                  if (criteria.GasSpecificGravity.Operator != PredicateOperator.BETWEEN && criteria.GasSpecificGravity.Operator != PredicateOperator.NOT_BETWEEN)
                  {
                      // The parameter index is read from parameterBindings.Count before the value
                      // is appended below, so the placeholder and its value share a position. For
                      // example, with two bindings already present the operand gets index 2 and
                      // the value added next lands at index 2. The placeholder is typed DOUBLE
                      // whatever the operator.
                      conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("m_gasSpecificGravity"), simpleTableReference), criteria.GasSpecificGravity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "ValueOperand"));
                      // A non-null set of values wins over the singleton value, even when the set
                      // is empty. The set is copied into an array and bound as one data value
                      // behind the single placeholder.
                      if (criteria.GasSpecificGravity.SetConstraintValues != null)
                      {
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.GasSpecificGravity.SetConstraintValues))));
                      }
                      else
                      {
                          // With no set, the singleton value is bound as given, so exactly one
                          // binding is added on this path as well.
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasSpecificGravity.SingletonConstraintValue)));
                      }

                      return conditional;
                  }

                  // Only BETWEEN and NOT_BETWEEN reach this line, so the method returns null here.
                  return conditional;
              }
              /// <summary>
              /// Same steps as the gas specific gravity condition, applied to
              /// criteria.KickoffPressure and the attribute m_kickOffPressure. The criteria
              /// property and the attribute name differ in capitalisation, so edits must keep the
              /// attribute string exactly as the entity defines it.
              /// </summary>
              protected Infrastructure.Toolkit.Query.IConditional GetKickoffPressure(GLDesignOperationAccessor.QueryCriteria criteria, IList<Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
              {
                  Infrastructure.Toolkit.Query.IConditional conditional = null;
                  Infrastructure.Toolkit.Query.ISimpleTableReference simpleTableReference = GetSimpleTableReference("t1", Model.GetEntity("ProdgasLift"));
                  if (criteria.KickoffPressure.Operator == PredicateOperator.IS_NULL || criteria.KickoffPressure.Operator == PredicateOperator.IS_NOT_NULL)
                  {
                      return conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("m_kickOffPressure"), simpleTableReference), criteria.KickoffPressure.Operator);
                  }
                  if (criteria.KickoffPressure.Operator != PredicateOperator.BETWEEN && criteria.KickoffPressure.Operator != PredicateOperator.NOT_BETWEEN)
                  {
                      // The placeholder index depends on how many bindings earlier calls added, so
                      // reordering calls to these methods shifts every later index.
                      conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("m_kickOffPressure"), simpleTableReference), criteria.KickoffPressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "ValueOperand"));
                      // Set values are checked first, and the singleton is used only when the set
                      // is null.
                      if (criteria.KickoffPressure.SetConstraintValues != null)
                      {
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.KickoffPressure.SetConstraintValues))));
                      }
                      else
                      {
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.KickoffPressure.SingletonConstraintValue)));
                      }

                      return conditional;
                  }

                  // BETWEEN and NOT_BETWEEN give null without touching parameterBindings.
                  return conditional;
              }
              /// <summary>
              /// Builds the condition for criteria.LiquidLevelTop against m_liquidLevelTop, with
              /// the same operator handling and single-binding rule as the methods above.
              /// </summary>
              protected Infrastructure.Toolkit.Query.IConditional GetLiquidLevelTop(GLDesignOperationAccessor.QueryCriteria criteria, IList<Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
              {
                  Infrastructure.Toolkit.Query.IConditional conditional = null;
                  Infrastructure.Toolkit.Query.ISimpleTableReference simpleTableReference = GetSimpleTableReference("t1", Model.GetEntity("ProdgasLift"));
                  if (criteria.LiquidLevelTop.Operator == PredicateOperator.IS_NULL || criteria.LiquidLevelTop.Operator == PredicateOperator.IS_NOT_NULL)
                  {
                      return conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("m_liquidLevelTop"), simpleTableReference), criteria.LiquidLevelTop.Operator);
                  }
                  if (criteria.LiquidLevelTop.Operator != PredicateOperator.BETWEEN && criteria.LiquidLevelTop.Operator != PredicateOperator.NOT_BETWEEN)
                  {
                      // One binary predicate compares the attribute with placeholder
                      // parameterBindings.Count, and the value for it is appended just after.
                      conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("m_liquidLevelTop"), simpleTableReference), criteria.LiquidLevelTop.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "ValueOperand"));
                      // An empty but non-null set is still bound in place of the singleton value.
                      if (criteria.LiquidLevelTop.SetConstraintValues != null)
                      {
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.LiquidLevelTop.SetConstraintValues))));
                      }
                      else
                      {
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidLevelTop.SingletonConstraintValue)));
                      }

                      return conditional;
                  }

                  // Null is returned for the two range operators.
                  return conditional;
              }
              /// <summary>
              /// Builds the condition for criteria.LiquidProdRate against m_liquidProdRate. A
              /// non-null result from the binary path always comes with exactly one new binding,
              /// and a null result always comes with none.
              /// </summary>
              protected Infrastructure.Toolkit.Query.IConditional GetLiquidProdRate(GLDesignOperationAccessor.QueryCriteria criteria, IList<Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
              {
                  Infrastructure.Toolkit.Query.IConditional conditional = null;
                  Infrastructure.Toolkit.Query.ISimpleTableReference simpleTableReference = GetSimpleTableReference("t1", Model.GetEntity("ProdgasLift"));
                  if (criteria.LiquidProdRate.Operator == PredicateOperator.IS_NULL || criteria.LiquidProdRate.Operator == PredicateOperator.IS_NOT_NULL)
                  {
                      return conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("m_liquidProdRate"), simpleTableReference), criteria.LiquidProdRate.Operator);
                  }
                  if (criteria.LiquidProdRate.Operator != PredicateOperator.BETWEEN && criteria.LiquidProdRate.Operator != PredicateOperator.NOT_BETWEEN)
                  {
                      // The DOUBLE type on the placeholder is fixed here and does not depend on
                      // the bound value.
                      conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("m_liquidProdRate"), simpleTableReference), criteria.LiquidProdRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "ValueOperand"));
                      if (criteria.LiquidProdRate.SetConstraintValues != null)
                      {
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.LiquidProdRate.SetConstraintValues))));
                      }
                      else
                      {
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidProdRate.SingletonConstraintValue)));
                      }

                      // The appended binding and the returned predicate must stay together: if a
                      // caller discards this predicate, the value left in parameterBindings shifts
                      // later placeholders out of step.
                      return conditional;
                  }

                  return conditional;
              }
              /// <summary>
              /// Builds the condition for criteria.LoadingDP, but the attribute read is
              /// m_loadingValveDP, whose name differs from the criteria property, so the two cannot
              /// be derived from each other.
              /// </summary>
              protected Infrastructure.Toolkit.Query.IConditional GetLoadingDP(GLDesignOperationAccessor.QueryCriteria criteria, IList<Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
              {
                  Infrastructure.Toolkit.Query.IConditional conditional = null;
                  Infrastructure.Toolkit.Query.ISimpleTableReference simpleTableReference = GetSimpleTableReference("t1", Model.GetEntity("ProdgasLift"));
                  if (criteria.LoadingDP.Operator == PredicateOperator.IS_NULL || criteria.LoadingDP.Operator == PredicateOperator.IS_NOT_NULL)
                  {
                      return conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("m_loadingValveDP"), simpleTableReference), criteria.LoadingDP.Operator);
                  }
                  if (criteria.LoadingDP.Operator != PredicateOperator.BETWEEN && criteria.LoadingDP.Operator != PredicateOperator.NOT_BETWEEN)
                  {
                      // The attribute string here must match the entity's attribute name exactly.
                      // The criteria property name does not give it.
                      conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("m_loadingValveDP"), simpleTableReference), criteria.LoadingDP.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "ValueOperand"));
                      if (criteria.LoadingDP.SetConstraintValues != null)
                      {
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.LoadingDP.SetConstraintValues))));
                      }
                      else
                      {
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LoadingDP.SingletonConstraintValue)));
                      }

                      return conditional;
                  }

                  // BETWEEN and NOT_BETWEEN fall through to null, as in the other methods.
                  return conditional;
              }
              /// <summary>
              /// Builds the condition for criteria.LocatingDpValve against the attribute
              /// m_locatingDPLatchOpening, with another mapping that the property name does not
              /// show.
              /// </summary>
              protected Infrastructure.Toolkit.Query.IConditional GetLocatingDpValve(GLDesignOperationAccessor.QueryCriteria criteria, IList<Infrastructure.Toolkit.Query.IValueOperand> parameterBindings)
              {
                  Infrastructure.Toolkit.Query.IConditional conditional = null;
                  Infrastructure.Toolkit.Query.ISimpleTableReference simpleTableReference = GetSimpleTableReference("t1", Model.GetEntity("ProdgasLift"));
                  if (criteria.LocatingDpValve.Operator == PredicateOperator.IS_NULL || criteria.LocatingDpValve.Operator == PredicateOperator.IS_NOT_NULL)
                  {
                      return conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("m_locatingDPLatchOpening"), simpleTableReference), criteria.LocatingDpValve.Operator);
                  }
                  if (criteria.LocatingDpValve.Operator != PredicateOperator.BETWEEN && criteria.LocatingDpValve.Operator != PredicateOperator.NOT_BETWEEN)
                  {
                      // As elsewhere, the index comes from the binding count before the append, so
                      // the value added in the branch below fills this placeholder.
                      conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute("m_locatingDPLatchOpening"), simpleTableReference), criteria.LocatingDpValve.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, "ValueOperand"));
                      // The set branch binds one array value, and the else branch binds the
                      // singleton. Either way one binding is added.
                      if (criteria.LocatingDpValve.SetConstraintValues != null)
                      {
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(System.Linq.Enumerable.ToArray(criteria.LocatingDpValve.SetConstraintValues))));
                      }
                      else
                      {
                          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LocatingDpValve.SingletonConstraintValue)));
                      }

                      return conditional;
                  }

                  // Reached only for BETWEEN and NOT_BETWEEN, so null is returned and
                  // parameterBindings keeps its previous count.
                  return conditional;
              }
          }
      }
  }
