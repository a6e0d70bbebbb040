/*
 * Builds the query conditions for the vertical stress gradient and well name criteria, and the
 * primary key operand, all against the "engineering_op" table reference of the "Perforation
 * Design" entity. Each condition method turns the criterion's operator into a predicate. Any
 * operator other than BETWEEN and NOT_BETWEEN that takes a value also appends that value to the
 * shared parameterBindings list. The parameter index is the list's count taken just before that
 * append, so callers must build conditions in the order their bindings are meant to appear.
 */
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System;
using System.Collections.Generic;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
  /// <summary>
  /// <b>PerforationAnalysisOperationSeabedImplAccessor</b> is the implementation accessor for IImplPerforationAnalysisOperation mapped to the Seabed data store.
  /// </summary>
  public partial class PerforationAnalysisOperationSeabedImplAccessor : ImplAccessor<IImplPerforationAnalysisOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
  {
    /// <summary>
    /// QueryProcessor
    /// </summary>
    internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
    {
  
      /// <summary>
      /// Gets the vertical stress gradient.
      /// </summary>
      /// <param name="criteria">The criteria.</param>
      /// <param name="parameterBindings">The parameter bindings.</param>
      /// <returns></returns>
      protected IConditional GetVerticalStressGradient(PerforationAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        // Stays null for BETWEEN and NOT_BETWEEN, so the method returns no condition for those
        // operators.
        IConditional predicate = null;
        // Both condition methods and the primary key method resolve the same alias and entity, so
        // they all refer to one table reference.
        ISimpleTableReference engineeringOperation = GetSimpleTableReference("engineering_op", Model.GetEntity("Perforation Design"));
        // IS_NULL and IS_NOT_NULL compare against no value, so this branch adds nothing to
        // parameterBindings.
        if (criteria.VerticalStressGradient.Operator == PredicateOperator.IS_NULL || criteria.VerticalStressGradient.Operator == PredicateOperator.IS_NOT_NULL)
        {
          predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(engineeringOperation.QueryEntity.GetAttribute("vertical_stress_grad"), engineeringOperation), criteria.VerticalStressGradient.Operator);
            return predicate;
        }
        if (criteria.VerticalStressGradient.Operator != PredicateOperator.BETWEEN && criteria.VerticalStressGradient.Operator != PredicateOperator.NOT_BETWEEN)
        {
          // The parameter index is parameterBindings.Count read before the Add below. With two
          // bindings already present, the operand gets index 2 and the value lands at position 2,
          // so they match.
          predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(engineeringOperation.QueryEntity.GetAttribute("vertical_stress_grad"), engineeringOperation), criteria.VerticalStressGradient.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "vertical_stress_grad"));
          // A set of values, such as for IN-style operators, is bound as one array value.
          // Otherwise the single value is bound.
          if (criteria.VerticalStressGradient.SetConstraintValues != null)
          {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.VerticalStressGradient.SetConstraintValues.ToArray())));
          }
          else {
            parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.VerticalStressGradient.SingletonConstraintValue)));
          }
          return predicate;
        }
        // Reached only for BETWEEN and NOT_BETWEEN, and returns null without touching
        // parameterBindings.
        return predicate;

      }

      /// <summary>
      /// Gets the name of the well.
      /// </summary>
      /// <param name="criteria">The criteria.</param>
      /// <param name="parameterBindings">The parameter bindings.</param>
      /// <returns></returns>
      protected IConditional GetWellName(PerforationAnalysisOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
      {
        IConditional predicate = null;
        ISimpleTableReference engineeringOperation = GetSimpleTableReference("engineering_op", Model.GetEntity("Perforation Design"));
        // The null checks work as in the stress gradient method: a unary predicate with no
        // binding.
        if (criteria.WellName.Operator == PredicateOperator.IS_NULL || criteria.WellName.Operator == PredicateOperator.IS_NOT_NULL)
        {
          predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(engineeringOperation.QueryEntity.GetAttribute("well_name"), engineeringOperation), criteria.WellName.Operator);
            return predicate;
        }
        if (criteria.WellName.Operator != PredicateOperator.BETWEEN && criteria.WellName.Operator != PredicateOperator.NOT_BETWEEN)
        {
          // For case-insensitive matching, UPPER is applied to the column and each bound value is
          // uppercased. A criterion value of "abc" becomes "ABC" and is compared with
          // UPPER(well_name).
          if (criteria.WellName.IsCaseInsensitive)
          {
            // As in the stress gradient method, the index is the binding count before this method
            // appends its value.
            predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(engineeringOperation.QueryEntity.GetAttribute("well_name"), engineeringOperation)), criteria.WellName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "well_name_ignore_case"));
            if (criteria.WellName.SetConstraintValues != null)
            {
              // The set values are copied into a new array, so uppercasing them leaves the
              // criterion's own collection unchanged.
              var conSVal = new string[criteria.WellName.SetConstraintValues.Count];
              criteria.WellName.SetConstraintValues.CopyTo(conSVal, 0);
              for (var x = 0; x < conSVal.Length; x++)
              {
                conSVal[x] = conSVal[x].ToUpper();
              }
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(conSVal)));
            }
            else
            {
              // The single value is uppercased to match the UPPER applied to the column.
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellName.SingletonConstraintValue.ToUpper())));
            }
            
          }
          else
          {
            // Here the column and the bound values are compared exactly as given, with no case
            // folding.
            predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(engineeringOperation.QueryEntity.GetAttribute("well_name"), engineeringOperation), criteria.WellName.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "well_name_ignore_case"));
            if (criteria.WellName.SetConstraintValues != null)
            {
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellName.SetConstraintValues.ToArray())));
            }
            else
            {
              parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.WellName.SingletonConstraintValue)));
            }
          }
          return predicate;
        }
        // As above, BETWEEN and NOT_BETWEEN fall through to a null predicate.
        return predicate;

      }

      /// <summary>
      /// Gets the primary key attributes.
      /// </summary>
      /// <returns></returns>
      public override IOperand[] GetPrimaryKeyAttributes()
      {
         // The key is the single "id" attribute of the "Perforation Design" entity.
         IEntityDefinition engineeringOperation = Model.GetEntity("Perforation Design");
         // The result is a one-element array whose attribute operand is bound to the same
         // "engineering_op" table reference the condition methods use.
         return new IOperand[] { StarfishQueryFactory.CreateAttributeOperand(engineeringOperation.GetAttribute("id"), GetSimpleTableReference("engineering_op", engineeringOperation)) };
      } 
    }
  }
}
