/*
 * Turns single fields of a perforation analysis query criteria object into query predicates over
 * the PerfAnalOperation table. Each Get method reads one field's operator and value, resolves the
 * table reference, and returns an IConditional on one attribute. IS_NULL and IS_NOT_NULL give a
 * predicate with no parameter. Other operators, except BETWEEN and NOT_BETWEEN, give a binary
 * predicate whose parameter index is taken from the shared parameterBindings list, and then add
 * exactly one value operand to that list. The index is read before the value is added, so the
 * predicate and its bound value stay paired by position across calls.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
  using System.Collections;
  using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache;
  
  public partial class PerforationAnalysisOperationSeabedImplAccessor : ImplAccessor<IImplPerforationAnalysisOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem> {
    internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor {
      /// <summary>
      /// Builds the predicate for the borehole fluid type. The enum values are bound as NVARCHAR
      /// text, after PerforationAnalysisOperationSeabedImpl.ConvertToString turns each one into a
      /// string.
      /// </summary>
      protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetBoreholeFluidType(PerforationAnalysisOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional result = null;
        // Gets the table reference under the alias PerfAnalOperation for the
        // PerforationAnalysisOperation entity, so the attribute operand below can be tied to that
        // table.
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tblPerfAnalOperation = GetSimpleTableReference(@"PerfAnalOperation", Model.GetEntity(@"PerforationAnalysisOperation"));
        // A null test needs no value, so this branch returns without adding anything to
        // parameterBindings and leaves the next parameter index unchanged.
        if (criteria.BoreholeFluidType.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.BoreholeFluidType.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
          result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblPerfAnalOperation.QueryEntity.GetAttribute(@"boreholeFluidType"), tblPerfAnalOperation), criteria.BoreholeFluidType.Operator);
          return result;
        }
        // BETWEEN and NOT_BETWEEN skip this block and reach the final return, which yields null
        // and adds no binding.
        if (criteria.BoreholeFluidType.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.BoreholeFluidType.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
          // The parameter index is the binding count before the Add below. For example, with two
          // bindings already present the index is 2, and the value added next lands at position 2.
          result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblPerfAnalOperation.QueryEntity.GetAttribute(@"boreholeFluidType"), tblPerfAnalOperation), criteria.BoreholeFluidType.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, @"boreholeFluidType"));
          if (criteria.BoreholeFluidType.SetConstraintValues != null) {
            var constraintValues = new string[criteria.BoreholeFluidType.SetConstraintValues.Count];
            // At runtime the set must be a List<BoreholeFluidType>, because this cast throws
            // InvalidCastException for any other collection type.
            var tmpList = (List<BoreholeFluidType>)criteria.BoreholeFluidType.SetConstraintValues;
            for (int i = 0; i < criteria.BoreholeFluidType.SetConstraintValues.Count; i++) {
              // The converted strings go into a new array, so the criteria's own list is not
              // changed.
              constraintValues[i] = PerforationAnalysisOperationSeabedImpl.ConvertToString(tmpList[i]);
            }
            // The whole array is bound as one value operand, so a set of values uses a single
            // parameter slot, just as a singleton does.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintValues)));
          } else {
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(PerforationAnalysisOperationSeabedImpl.ConvertToString(criteria.BoreholeFluidType.SingletonConstraintValue))));
          }
          return result;
        }
        // Reached only for BETWEEN or NOT_BETWEEN, and returns null.
        return result;
      }
      /// <summary>
      /// Builds the predicate for bulk density. The criteria field BulkDensity maps to the
      /// attribute formationBulkDensity, and the parameter is named bulkDensity and typed DOUBLE.
      /// </summary>
      protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetBulkDensity(PerforationAnalysisOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional result = null;
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tblPerfAnalOperation = GetSimpleTableReference(@"PerfAnalOperation", Model.GetEntity(@"PerforationAnalysisOperation"));
        // A null test on formationBulkDensity adds no binding, so the parameter count is unchanged
        // for the next method.
        if (criteria.BulkDensity.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.BulkDensity.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
          result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblPerfAnalOperation.QueryEntity.GetAttribute(@"formationBulkDensity"), tblPerfAnalOperation), criteria.BulkDensity.Operator);
          return result;
        }
        if (criteria.BulkDensity.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.BulkDensity.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
          // The parameter index is parameterBindings.Count, taken before the value is added below.
          result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblPerfAnalOperation.QueryEntity.GetAttribute(@"formationBulkDensity"), tblPerfAnalOperation), criteria.BulkDensity.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, @"bulkDensity"));
          if (criteria.BulkDensity.SetConstraintValues != null) {
            // The set is cast directly to double[] and bound without conversion, so it must be a
            // double array at runtime or the cast throws.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.BulkDensity.SetConstraintValues)));
          } else {
            // A single double value is bound as it is. It takes the same parameter slot that the
            // set would have used.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.BulkDensity.SingletonConstraintValue)));
          }
          return result;
        }
        // Returns null when the operator is BETWEEN or NOT_BETWEEN.
        return result;
      }
      /// <summary>
      /// Builds the predicate for the calculateVerticalStress flag. The attribute is compared as
      /// INTEGER, so the boolean criteria values are turned into integers with
      /// OperationSeabedImpl.ConvertToInt32Internal before binding.
      /// </summary>
      protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetCalculateVerticalStress(PerforationAnalysisOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional result = null;
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tblPerfAnalOperation = GetSimpleTableReference(@"PerfAnalOperation", Model.GetEntity(@"PerforationAnalysisOperation"));
        if (criteria.CalculateVerticalStress.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.CalculateVerticalStress.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
          result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblPerfAnalOperation.QueryEntity.GetAttribute(@"calculateVerticalStress"), tblPerfAnalOperation), criteria.CalculateVerticalStress.Operator);
          return result;
        }
        if (criteria.CalculateVerticalStress.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.CalculateVerticalStress.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
          // Parameter index comes from the binding count before the Add below, which keeps this
          // predicate paired with its value.
          result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblPerfAnalOperation.QueryEntity.GetAttribute(@"calculateVerticalStress"), tblPerfAnalOperation), criteria.CalculateVerticalStress.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, @"calculateVerticalStress"));
          if (criteria.CalculateVerticalStress.SetConstraintValues != null) {
            var constraintValues = new int[criteria.CalculateVerticalStress.SetConstraintValues.Count];
            // At runtime the set must be a List<bool>, since this cast throws InvalidCastException
            // for any other collection type.
            var tmpList = (List<bool>)criteria.CalculateVerticalStress.SetConstraintValues;
            for (int i = 0; i < criteria.CalculateVerticalStress.SetConstraintValues.Count; i++) {
              // Each boolean is converted on its own into the new int array, which is then bound
              // as one value.
              constraintValues[i] = OperationSeabedImpl.ConvertToInt32Internal(tmpList[i]);
            }
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintValues)));
          } else {
            // The single boolean goes through the same integer conversion, so a set and a
            // singleton compare against the column the same way.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.CalculateVerticalStress.SingletonConstraintValue))));
          }
          return result;
        }
        // Returns null, with no binding added, for BETWEEN and NOT_BETWEEN.
        return result;
      }
      /// <summary>
      /// Returns the static ms_ConcreteSubtypeNames array itself rather than a copy, so every
      /// caller shares the same array instance.
      /// </summary>
      protected override string[] GetConcreteSubtypeNames() {
        return ms_ConcreteSubtypeNames;
      }
      /// <summary>
      /// Builds the predicate for country. Unlike the other fields, it has a case-insensitive mode
      /// that changes both the column expression and the bound values.
      /// </summary>
      protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetCountry(PerforationAnalysisOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional result = null;
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tblPerfAnalOperation = GetSimpleTableReference(@"PerfAnalOperation", Model.GetEntity(@"PerforationAnalysisOperation"));
        // A null test adds no binding, whether or not the criteria asks for case-insensitive
        // matching.
        if (criteria.Country.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.Country.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
          result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblPerfAnalOperation.QueryEntity.GetAttribute(@"country"), tblPerfAnalOperation), criteria.Country.Operator);
          return result;
        }
        if (criteria.Country.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.Country.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
          // In case-insensitive mode the column is wrapped in UPPER, and the bound values are
          // upper-cased to match. For example, a value of "norway" is bound as "NORWAY" and
          // compared with UPPER(country).
          if (criteria.Country.IsCaseInsensitive) {
            result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
              AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(
                ScalarFunctionType.UPPER,
                AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblPerfAnalOperation.QueryEntity.GetAttribute(@"country"), tblPerfAnalOperation)
              ),
              criteria.Country.Operator,
              AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, @"country")
            );
            // The set branch and the singleton branch below each add exactly one value operand, in
            // line with the parameter index taken just above.
            if (criteria.Country.SetConstraintValues != null) {
              var constraintValues = new string[criteria.Country.SetConstraintValues.Count];
              // Copies the set into a new array first, so upper-casing the values here does not
              // change the collection held by the criteria.
              criteria.Country.SetConstraintValues.CopyTo(constraintValues, 0);
              for (int i = 0; i < constraintValues.Length; i++) {
                // Each element must be non-null, because ToUpper on a null element throws
                // NullReferenceException. ToUpper also follows the current culture's casing rules.
                constraintValues[i] = constraintValues[i].ToUpper();
              }
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintValues)));
            } else {
              // The singleton value must be non-null here for the same reason.
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Country.SingletonConstraintValue.ToUpper())));
            }
          } else {
            // In case-sensitive mode the plain column is compared with the values exactly as
            // given.
            result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblPerfAnalOperation.QueryEntity.GetAttribute(@"country"), tblPerfAnalOperation), criteria.Country.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.NVARCHAR, @"country"));
            if (criteria.Country.SetConstraintValues != null) {
              // Here the set must be a string[] at runtime, since it is cast directly rather than
              // copied.
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.Country.SetConstraintValues)));
            } else {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Country.SingletonConstraintValue)));
            }
          }
          // Both the case-insensitive and case-sensitive paths end here, each having added one
          // binding.
          return result;
        }
        // Returns null for BETWEEN or NOT_BETWEEN.
        return result;
      }
      /// <summary>
      /// Builds the predicate for damaged zone thickness. The criteria field, the attribute and the
      /// parameter all use the name damagedZoneThickness, and the parameter is typed DOUBLE.
      /// </summary>
      protected Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional GetDamagedZoneThickness(PerforationAnalysisOperationAccessor.QueryCriteria criteria, System.Collections.Generic.IList<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IValueOperand> parameterBindings) {
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IConditional result = null;
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tblPerfAnalOperation = GetSimpleTableReference(@"PerfAnalOperation", Model.GetEntity(@"PerforationAnalysisOperation"));
        // A null test on damagedZoneThickness returns a predicate with no parameter and no
        // binding.
        if (criteria.DamagedZoneThickness.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NULL || criteria.DamagedZoneThickness.Operator == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.IS_NOT_NULL) {
          result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblPerfAnalOperation.QueryEntity.GetAttribute(@"damagedZoneThickness"), tblPerfAnalOperation), criteria.DamagedZoneThickness.Operator);
          return result;
        }
        if (criteria.DamagedZoneThickness.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.BETWEEN && criteria.DamagedZoneThickness.Operator != Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.NOT_BETWEEN) {
          // The parameter index is read from the binding count before the Add below, so the bound
          // value lands at that index.
          result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tblPerfAnalOperation.QueryEntity.GetAttribute(@"damagedZoneThickness"), tblPerfAnalOperation), criteria.DamagedZoneThickness.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.DOUBLE, @"damagedZoneThickness"));
          if (criteria.DamagedZoneThickness.SetConstraintValues != null) {
            // The set must be a double[] at runtime, since the cast throws otherwise, and it is
            // bound as one value operand.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.DamagedZoneThickness.SetConstraintValues)));
          } else {
            // A single double is bound unchanged.
            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DamagedZoneThickness.SingletonConstraintValue)));
          }
          return result;
        }
        // Returns null for BETWEEN or NOT_BETWEEN and leaves parameterBindings untouched.
        return result;
      }
    }
  }
}
