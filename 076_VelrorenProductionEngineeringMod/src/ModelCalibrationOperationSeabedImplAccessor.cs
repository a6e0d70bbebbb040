/*
 * Turns the per-attribute filters of a model calibration operation query into predicate trees over
 * the ModelCalibrationOperation table, with one builder per attribute. Each builder reads that
 * attribute's operator and constraint values from the criteria object, resolves the table
 * reference and column, and returns a conditional that refers to a positional parameter. The value
 * for that parameter is appended to the shared parameterBindings list in the same call. The order
 * in which the builders run therefore decides parameter positions, so callers must pass one list
 * through all of them. Null tests bind nothing, and range operators return null without binding
 * anything.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
   using System;
   using System.Xml.Serialization;
   using System.Diagnostics;
   using System.Diagnostics.CodeAnalysis;
   using System.Collections.Generic;
   using System.Linq;
   using System.ServiceModel.Description;
   using Velroren.Production.Engineering.Model.Infrastructure;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

   public partial class ModelCalibrationOperationSeabedImplAccessor : ImplAccessor<IImplModelCalibrationOperation>, IAbstractEntityImplAccessor<IImplModelCalibrationOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
   {
      #region Private Classes
      internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
      {
         #region Conditional Builders

         /// <summary>
         /// Builds the predicate for the FlowlineSurveyDataGuid text column. BETWEEN and
         /// NOT_BETWEEN return null. IS_NULL and IS_NOT_NULL return a null test with no parameter.
         /// Every other operator returns a binary predicate, and its single parameter value, either
         /// a scalar or an array, is appended to parameterBindings.
         /// </summary>
         protected IConditional GetFlowlineSurveyDataGuid(ModelCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            // Stays null on the range branch, and that null is what the caller gets back for an
            // unsupported operator.
            IConditional result = null;
            // Resolves the table reference for the ModelCalibrationOperation entity; its
            // QueryEntity supplies the column that every branch below compares.
            ISimpleTableReference modelCalibrationOperationTable = GetSimpleTableReference("ModelCalibrationOperation", this.Model.GetEntity("ModelCalibrationOperation"));
            // A null test compares the column against no value, so it returns before any parameter
            // is bound and parameterBindings is left unchanged.
            if (criteria.FlowlineSurveyDataGuid.Operator == PredicateOperator.IS_NULL || criteria.FlowlineSurveyDataGuid.Operator == PredicateOperator.IS_NOT_NULL)
            {
               result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationTable.QueryEntity.GetAttribute("FlowlineSurveyDataGuid"), modelCalibrationOperationTable), criteria.FlowlineSurveyDataGuid.Operator);
               return result;
            }
            // Range operators get no predicate here: the still-null result is returned and nothing
            // is bound, so the binding count stays aligned for later builders.
            if (criteria.FlowlineSurveyDataGuid.Operator == PredicateOperator.BETWEEN || criteria.FlowlineSurveyDataGuid.Operator == PredicateOperator.NOT_BETWEEN)
            {
               //Strings of SetConstraintValues
               //No reason yet to cover this operator
               return result;
            }
            // Case-insensitive matching upper-cases both sides, the column through the UPPER
            // scalar function and the bound values through ToUpper, so a stored "ab" matches a
            // filter value of "Ab".
            if (criteria.FlowlineSurveyDataGuid.IsCaseInsensitive)
            {
               // The parameter index is read from parameterBindings.Count before the value is
               // added, so it names the slot the Add below fills. For example, with two bindings
               // already present the operand gets index 2 and the new value becomes element 2.
               result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationTable.QueryEntity.GetAttribute("FlowlineSurveyDataGuid"), modelCalibrationOperationTable)), criteria.FlowlineSurveyDataGuid.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));
               // A non-null set of values is bound as one array value in a single parameter slot,
               // which suits set operators; otherwise the singleton value is bound.
               if (criteria.FlowlineSurveyDataGuid.SetConstraintValues != null)
               {
                  // The values are copied into a new array before upper-casing, so the criteria's
                  // own collection keeps its original casing.
                  string[] values = new string[criteria.FlowlineSurveyDataGuid.SetConstraintValues.Count];
                  criteria.FlowlineSurveyDataGuid.SetConstraintValues.CopyTo(values, 0);
                  for (int i = 0; i < values.Length; i++)
                     values[i] = values[i].ToUpper();
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
               }
               else
               {
                  // SingletonConstraintValue must be non-null on this path, because ToUpper is
                  // called on it directly.
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlowlineSurveyDataGuid.SingletonConstraintValue.ToUpper())));
               }
            }
            else
            {
               // The case-sensitive path compares the raw column with the values as given, using
               // the same read-the-index-then-Add order as the branch above.
               result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationTable.QueryEntity.GetAttribute("FlowlineSurveyDataGuid"), modelCalibrationOperationTable), criteria.FlowlineSurveyDataGuid.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));
               if (criteria.FlowlineSurveyDataGuid.SetConstraintValues != null)
               {
                  // The set is bound as a string array without copying or changing the values.
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.FlowlineSurveyDataGuid.SetConstraintValues)));
               }
               else
               {
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlowlineSurveyDataGuid.SingletonConstraintValue)));
               }
            }
            // Reaching this point means a binary predicate was built and exactly one binding was
            // appended.
            return result;
         }

         /// <summary>
         /// Builds the predicate for the FlowRateType column, compared as text. Enum values are
         /// turned into strings before binding, and unlike the text builders there is no
         /// case-insensitive branch.
         /// </summary>
         protected IConditional GetFlowRateType(ModelCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional result = null;
            ISimpleTableReference modelCalibrationOperationTable = GetSimpleTableReference("ModelCalibrationOperation", this.Model.GetEntity("ModelCalibrationOperation"));
            // Null tests return early with no binding, as in the other builders.
            if (criteria.FlowRateType.Operator == PredicateOperator.IS_NULL || criteria.FlowRateType.Operator == PredicateOperator.IS_NOT_NULL)
            {
               result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationTable.QueryEntity.GetAttribute("FlowRateType"), modelCalibrationOperationTable), criteria.FlowRateType.Operator);
               return result;
            }
            // Range operators return null and bind nothing.
            if (criteria.FlowRateType.Operator == PredicateOperator.BETWEEN || criteria.FlowRateType.Operator == PredicateOperator.NOT_BETWEEN)
            {
               //Strings of SetConstraintValues
               //No reason yet to cover this operator
               return result;
            }
            // The parameter index equals the current binding count, which matches the position of
            // the value appended just after.
            result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationTable.QueryEntity.GetAttribute("FlowRateType"), modelCalibrationOperationTable), criteria.FlowRateType.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));
            if (criteria.FlowRateType.SetConstraintValues != null)
            {
               // Each FlowRateType in the set is converted with
               // ModelCalibrationOperationSeabedImpl.ConvertToString, so the bound array holds
               // strings that match the NVARCHAR parameter type.
               string[] values = new string[criteria.FlowRateType.SetConstraintValues.Count];
               for (int i = 0; i < criteria.FlowRateType.SetConstraintValues.Count; i++)
                  values[i] = ModelCalibrationOperationSeabedImpl.ConvertToString(((List<FlowRateType>)criteria.FlowRateType.SetConstraintValues)[i]);
               parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
            }
            else
            {
               // A single enum value goes through the same ConvertToString conversion before it is
               // bound.
               parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ModelCalibrationOperationSeabedImpl.ConvertToString(criteria.FlowRateType.SingletonConstraintValue))));
            }
            return result;
         }

         /// <summary>
         /// Builds the predicate for the FlSurveyComment text column. It follows the same branches
         /// as the FlowlineSurveyDataGuid builder: a null test, an unsupported range, an optionally
         /// upper-cased comparison, and then one appended binding.
         /// </summary>
         protected IConditional GetFlSurveyComment(ModelCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional result = null;
            ISimpleTableReference modelCalibrationOperationTable = GetSimpleTableReference("ModelCalibrationOperation", this.Model.GetEntity("ModelCalibrationOperation"));
            // Null tests leave parameterBindings untouched.
            if (criteria.FlSurveyComment.Operator == PredicateOperator.IS_NULL || criteria.FlSurveyComment.Operator == PredicateOperator.IS_NOT_NULL)
            {
               result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationTable.QueryEntity.GetAttribute("FlSurveyComment"), modelCalibrationOperationTable), criteria.FlSurveyComment.Operator);
               return result;
            }
            // Range operators yield null, so this attribute adds nothing to the query.
            if (criteria.FlSurveyComment.Operator == PredicateOperator.BETWEEN || criteria.FlSurveyComment.Operator == PredicateOperator.NOT_BETWEEN)
            {
               //Strings of SetConstraintValues
               //No reason yet to cover this operator
               return result;
            }
            // For case-insensitive matching, the column is wrapped in UPPER and each bound value
            // is upper-cased, so the comparison ignores case on both sides.
            if (criteria.FlSurveyComment.IsCaseInsensitive)
            {
               // The index is taken from the count before the Add, as in the other builders.
               result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationTable.QueryEntity.GetAttribute("FlSurveyComment"), modelCalibrationOperationTable)), criteria.FlSurveyComment.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));
               if (criteria.FlSurveyComment.SetConstraintValues != null)
               {
                  // The copy keeps the criteria's collection unchanged while the bound values are
                  // upper-cased.
                  string[] values = new string[criteria.FlSurveyComment.SetConstraintValues.Count];
                  criteria.FlSurveyComment.SetConstraintValues.CopyTo(values, 0);
                  for (int i = 0; i < values.Length; i++)
                     values[i] = values[i].ToUpper();
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(values)));
               }
               else
               {
                  // The singleton comment must be non-null here, because ToUpper is called on it.
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlSurveyComment.SingletonConstraintValue.ToUpper())));
               }
            }
            else
            {
               // The case-sensitive comparison binds the comment values exactly as supplied.
               result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationTable.QueryEntity.GetAttribute("FlSurveyComment"), modelCalibrationOperationTable), criteria.FlSurveyComment.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));
               if (criteria.FlSurveyComment.SetConstraintValues != null)
               {
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.FlSurveyComment.SetConstraintValues)));
               }
               else
               {
                  parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlSurveyComment.SingletonConstraintValue)));
               }
            }
            // One binding has been appended, at the index carried by the parameter operand.
            return result;
         }

         /// <summary>
         /// Builds the predicate for the FlSurveyDate column with a DATE-typed parameter. Dates
         /// have no case handling, so the steps are a null test, rejection of range operators, and
         /// then a direct comparison.
         /// </summary>
         protected IConditional GetFlSurveyDate(ModelCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional result = null;
            ISimpleTableReference modelCalibrationOperationTable = GetSimpleTableReference("ModelCalibrationOperation", this.Model.GetEntity("ModelCalibrationOperation"));
            // The date null test returns with no parameter bound.
            if (criteria.FlSurveyDate.Operator == PredicateOperator.IS_NULL || criteria.FlSurveyDate.Operator == PredicateOperator.IS_NOT_NULL)
            {
               result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationTable.QueryEntity.GetAttribute("FlSurveyDate"), modelCalibrationOperationTable), criteria.FlSurveyDate.Operator);
               return result;
            }
            // BETWEEN and NOT_BETWEEN on dates return null and bind nothing.
            if (criteria.FlSurveyDate.Operator == PredicateOperator.BETWEEN || criteria.FlSurveyDate.Operator == PredicateOperator.NOT_BETWEEN)
            {
               //Dates of SetConstraintValues
               //No reason yet to cover this operator
               return result;
            }
            // The DATE parameter type with the "Date" label tells the query layer how to bind the
            // value appended next, at index parameterBindings.Count.
            result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationTable.QueryEntity.GetAttribute("FlSurveyDate"), modelCalibrationOperationTable), criteria.FlSurveyDate.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, "Date"));
            if (criteria.FlSurveyDate.SetConstraintValues != null)
            {
               // A set of dates is bound as one DateTime array in a single slot; otherwise the
               // single date is bound.
               parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((DateTime[])criteria.FlSurveyDate.SetConstraintValues)));
            }
            else
            {
               parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlSurveyDate.SingletonConstraintValue)));
            }
            // Returns the comparison predicate after its one binding has been added.
            return result;
         }

         /// <summary>
         /// Builds the predicate for the FlSurveyGasRate column with a DOUBLE-typed parameter,
         /// following the same step order as the date builder.
         /// </summary>
         protected IConditional GetFlSurveyGasRate(ModelCalibrationOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
         {
            IConditional result = null;
            ISimpleTableReference modelCalibrationOperationTable = GetSimpleTableReference("ModelCalibrationOperation", this.Model.GetEntity("ModelCalibrationOperation"));
            // The gas-rate null test binds no value.
            if (criteria.FlSurveyGasRate.Operator == PredicateOperator.IS_NULL || criteria.FlSurveyGasRate.Operator == PredicateOperator.IS_NOT_NULL)
            {
               result = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationTable.QueryEntity.GetAttribute("FlSurveyGasRate"), modelCalibrationOperationTable), criteria.FlSurveyGasRate.Operator);
               return result;
            }
            // Range filters on the gas rate return null and bind nothing.
            if (criteria.FlSurveyGasRate.Operator == PredicateOperator.BETWEEN || criteria.FlSurveyGasRate.Operator == PredicateOperator.NOT_BETWEEN)
            {
               //Doubles of SetConstraintValues
               //No reason yet to cover this operator
               return result;
            }
            // Uses the same index-then-Add order: the operand's index is the binding count, and
            // the gas-rate value appended below lands at that position.
            result = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(modelCalibrationOperationTable.QueryEntity.GetAttribute("FlSurveyGasRate"), modelCalibrationOperationTable), criteria.FlSurveyGasRate.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Double"));
            if (criteria.FlSurveyGasRate.SetConstraintValues != null)
            {
               // A set of rates is bound as one double array; otherwise the single rate is bound.
               parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.FlSurveyGasRate.SetConstraintValues)));
            }
            else
            {
               parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.FlSurveyGasRate.SingletonConstraintValue)));
            }
            // Returns the gas-rate comparison predicate after its one binding has been added.
            return result;
         }
         #endregion
      }
      #endregion

   }
}
