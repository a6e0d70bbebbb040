/*
 * Turns the query criteria for three flowline properties into conditions over the Flowline
 * entity's "Object" table reference: the override transfer options reference, the platform height
 * and the seabed depth. Each method takes a caller-owned parameterBindings list. Any placeholder
 * it creates uses the list's current count as its index, and exactly one value is then appended,
 * so placeholder positions line up with binding order across successive calls. Null tests bind
 * nothing. Operators a method does not handle give back null and leave the list unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// <b>FlowlineSeabedImplAccessor</b> is the implementation accessor for IImplFlowline mapped to the Seabed data store.
  /// </summary>
  public partial class FlowlineSeabedImplAccessor : ImplAccessor<IImplFlowline>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
  {
    /// <summary>
    /// QueryProcessor is responsible for interacting with SeabedDatabase and building the queries.
    /// </summary>
    internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
    {
      /// <summary>
      /// <overrideTransferOptions constraint="Singleton Set">Test criteria for the 'Override Transfer Options' property.</overrideTransferOptions>
      /// </summary>
      protected IConditional GetOverrideTransferOptions(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        // Every branch below reads the transferOptionsId attribute through this same Flowline
        // "Object" table reference.
        var entity = Model.GetEntity("Flowline");
        var typeEntityReference = GetSimpleTableReference("Object", entity);
        var model = Model;
        // Casting to object makes each test a reference-identity comparison, so the operator must
        // be the very same PredicateOperator instance for its branch to match.
        if ((object)criteria.OverrideTransferOptions.Operator == PredicateOperator.IS_NULL)
        {
          // A null test needs no value, so no placeholder is made and parameterBindings stays as
          // it was.
          return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("transferOptionsId"), typeEntityReference), PredicateOperator.IS_NULL);
        }
        else if ((object)criteria.OverrideTransferOptions.Operator == PredicateOperator.IS_NOT_NULL)
        {
          return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("transferOptionsId"), typeEntityReference), PredicateOperator.IS_NOT_NULL);
        }
        else if ((object)criteria.OverrideTransferOptions.Operator == PredicateOperator.EQUAL_TO)
        {
          // The placeholder index is parameterBindings.Count read before the add on the next line.
          // For example, with two bindings already present, this placeholder gets index 2 and its
          // value lands at position 2.
          var predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("transferOptionsId"), typeEntityReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int", 0));
          // The reference is matched by the integer ImplId read from the root part of the
          // converted HeatTransferOptionsSeabedImpl, not by object identity, which is why the
          // placeholder is typed INTEGER.
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.LEAVE_PENDING).GetInt("ImplId"))));
          return predicate;
        }
        else if ((object)criteria.OverrideTransferOptions.Operator == PredicateOperator.NOT_EQUAL_TO)
        {
          // This mirrors EQUAL_TO with the operator negated, and it also adds exactly one binding
          // at index Count.
          var predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("transferOptionsId"), typeEntityReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int", 0));
          parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.LEAVE_PENDING).GetInt("ImplId"))));
          return predicate;
        }
        else if ((object)criteria.OverrideTransferOptions.Operator == PredicateOperator.IN)
        {
          // A single placeholder stands for the whole list of ids, so only one binding is added
          // whatever the set size.
          var predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("transferOptionsId"), typeEntityReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int", 0));
          if (criteria.OverrideTransferOptions.SetConstraintValues != null)
          {
            // The array is sized to the set and filled in the set's order. An empty set yields an
            // empty int array bound to the IN placeholder.
            int[] intIds = new int[criteria.OverrideTransferOptions.SetConstraintValues.Count];
            for (int i = 0; i < criteria.OverrideTransferOptions.SetConstraintValues.Count; ++i)
            {
              intIds[i] = ToImpl<HeatTransferOptionsSeabedImpl>((criteria.OverrideTransferOptions.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.LEAVE_PENDING).GetInt("ImplId");
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intIds)));
          }
          else
          {
            // With no set supplied, the IN placeholder is bound to the single ImplId of the
            // singleton value instead of an array.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.LEAVE_PENDING).GetInt("ImplId"))));
          }
          return predicate;
        }
        else if ((object)criteria.OverrideTransferOptions.Operator == PredicateOperator.NOT_IN)
        {
          // This mirrors the IN branch, with the same set-or-singleton choice and one binding
          // added.
          var predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("transferOptionsId"), typeEntityReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int", 0));
          if (criteria.OverrideTransferOptions.SetConstraintValues != null)
          {
            int[] intIds = new int[criteria.OverrideTransferOptions.SetConstraintValues.Count];
            for (int i = 0; i < criteria.OverrideTransferOptions.SetConstraintValues.Count; ++i)
            {
              intIds[i] = ToImpl<HeatTransferOptionsSeabedImpl>((criteria.OverrideTransferOptions.SetConstraintValues)[i]).GetRootPart(EntityCreateOption.LEAVE_PENDING).GetInt("ImplId");
            }
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(intIds)));
          }
          else
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<HeatTransferOptionsSeabedImpl>(criteria.OverrideTransferOptions.SingletonConstraintValue).GetRootPart(EntityCreateOption.LEAVE_PENDING).GetInt("ImplId"))));
          }
          return predicate;
        }

        // Any other operator, such as BETWEEN or GREATER_THAN, gets no condition here, and
        // parameterBindings is left untouched.
        return null;
      }

      /// <summary>
      /// <actualHeight constraint="Singleton or Set Prohibited">Test criteria for the 'Platform Height' property.</actualHeight>
      /// </summary>
      protected IConditional GetPlatformHeight(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        // The value stays null and is returned as-is for BETWEEN and NOT_BETWEEN.
        IConditional predicate = null;
        var typeEntityReference = GetSimpleTableReference("Object", Model.GetEntity("Flowline"));
        // Both null tests pass the criteria's operator straight through and bind no parameter.
        if ((object)criteria.PlatformHeight.Operator == PredicateOperator.IS_NULL || (object)criteria.PlatformHeight.Operator == PredicateOperator.IS_NOT_NULL)
        {
          predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(typeEntityReference.QueryEntity.GetAttribute("height"), typeEntityReference), criteria.PlatformHeight.Operator);
          return predicate;
        }
        else if ((object)criteria.PlatformHeight.Operator != PredicateOperator.BETWEEN && (object)criteria.PlatformHeight.Operator != PredicateOperator.NOT_BETWEEN)
        {
          // Every other operator except the two range forms is passed through unchanged against
          // one DOUBLE placeholder typed "Length", indexed by the current binding count.
          predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(typeEntityReference.QueryEntity.GetAttribute("height"), typeEntityReference), criteria.PlatformHeight.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Length"));
          if (criteria.PlatformHeight.SetConstraintValues != null)
          {
            // At run time the set must actually be a double[], otherwise this cast throws
            // InvalidCastException before anything is bound.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.PlatformHeight.SetConstraintValues)));
          }
          else
          {
            // The singleton value is used only when no set is present, so exactly one binding is
            // added either way.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PlatformHeight.SingletonConstraintValue)));
          }

          return predicate;
        }

        // This is reached only for BETWEEN and NOT_BETWEEN, which return null with no binding
        // added.
        return predicate;
      }

      /// <summary>
      /// <seabedDepth constraint="Singleton or Set Prohibited">Test criteria for the 'Seabed Depth' property.</seabedDepth>
      /// </summary>
      protected IConditional GetSeabedDepth(FlowlineAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        // This follows GetPlatformHeight step for step, except that it tests the seabedDepth
        // attribute.
        IConditional predicate = null;
        var typeEntityReference = GetSimpleTableReference("Object", Model.GetEntity("Flowline"));
        if ((object)criteria.SeabedDepth.Operator == PredicateOperator.IS_NULL || (object)criteria.SeabedDepth.Operator == PredicateOperator.IS_NOT_NULL)
        {
          // Null tests pass the operator through and leave parameterBindings unchanged.
          predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(typeEntityReference.QueryEntity.GetAttribute("seabedDepth"), typeEntityReference), criteria.SeabedDepth.Operator);
          return predicate;
        }
        else if ((object)criteria.SeabedDepth.Operator != PredicateOperator.BETWEEN && (object)criteria.SeabedDepth.Operator != PredicateOperator.NOT_BETWEEN)
        {
          // The placeholder index is parameterBindings.Count, so one value must be appended below
          // to keep positions aligned.
          predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(typeEntityReference.QueryEntity.GetAttribute("seabedDepth"), typeEntityReference), criteria.SeabedDepth.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Length"));
          if (criteria.SeabedDepth.SetConstraintValues != null)
          {
            // The set must be a double[] at run time, otherwise this cast throws.
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.SeabedDepth.SetConstraintValues)));
          }
          else
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.SeabedDepth.SingletonConstraintValue)));
          }

          return predicate;
        }

        // BETWEEN and NOT_BETWEEN end here, returning null without touching parameterBindings.
        return predicate;
      }
    }
  }
}
