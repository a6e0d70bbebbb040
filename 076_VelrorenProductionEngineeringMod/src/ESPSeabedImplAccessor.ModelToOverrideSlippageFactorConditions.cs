/*
 * Each method turns one attribute's query criterion into a predicate on one column of the default
 * entity's table, and appends any value it needs to the shared parameterBindings list. IS_NULL and
 * IS_NOT_NULL build a predicate from the column and operator alone and bind nothing. Other
 * operators, except BETWEEN and NOT_BETWEEN, build a binary predicate whose parameter index is
 * parameterBindings.Count read before exactly one value operand is appended, so the index matches
 * that value's position. BETWEEN and NOT_BETWEEN return null and bind nothing. Case-insensitive
 * text matching upper-cases both sides, and boolean criteria are converted to integers before
 * binding.
 */
using System; using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using QueryDataTypes = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
   /// <summary>
   /// <b>ESPSeabedImplAccessor</b> is the implementation accessor for IImplESP mapped to the Seabed data store.
   /// </summary>
   // @cond FOREIGN_BEHAVIOUR
   public partial class ESPSeabedImplAccessor : ImplAccessor<IImplESP>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
   {

      //@cond FOREIGN_BEHAVIOUR
      internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor {
         #region Attribute Criteria Methods
         /// <summary>
         /// Creates condition based on the Model  attribute and query criteria
         /// </summary>
         /// <param name="criteria">Query criteria</param>
         /// <param name="parameterBindings">List of parameters to the query</param>
         /// <returns>Returns condition</returns>
         protected IConditional GetModel(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {

            // This stays null for BETWEEN and NOT_BETWEEN, because neither branch below handles
            // them, so the caller gets null and parameterBindings is left as it was.
            IConditional conditional = null;
            // Every attribute operand below is built from this reference's QueryEntity, so
            // "MODEL_MODELREF" must be an attribute of the default entity in the default schema.
            ISimpleTableReference tableReference = GetSimpleTableReference(DefaultSchema, Model.GetEntity(DefaultEntityName));

            // A null test needs no value, so no binding is appended here and the indexes that
            // later predicates read from parameterBindings.Count are not shifted.
            if (criteria.Model.Operator == PredicateOperator.IS_NULL || criteria.Model.Operator == PredicateOperator.IS_NOT_NULL) {
               conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MODEL_MODELREF"), tableReference), criteria.Model.Operator);
               return conditional;
            } else if (criteria.Model.Operator != PredicateOperator.BETWEEN && criteria.Model.Operator != PredicateOperator.NOT_BETWEEN) {
               // The case-insensitive path wraps the column in UPPER and upper-cases the bound
               // values, so both sides are compared in upper case. For example, a criterion of
               // "abc" against a stored "Abc" compares "ABC" with "ABC".
               if (criteria.Model.IsCaseInsensitive) {
                  // The parameter index is read before the Add below. If the list already holds 2
                  // bindings, the operand gets index 2, and the value appended next lands at
                  // position 2.
                  conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateScalarFunctionOperand(ScalarFunctionType.UPPER, StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MODEL_MODELREF"), tableReference)), criteria.Model.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "query_param_ESP"));

                  // A non-null set is bound as one array value under a single parameter, not as
                  // one parameter per element. Otherwise the singleton value is bound.
                  if (criteria.Model.SetConstraintValues != null) {
                     // The values are copied into a new array, so upper-casing them leaves the
                     // criteria's own collection as it was.
                     string[] valueList = new string[criteria.Model.SetConstraintValues.Count];
                     criteria.Model.SetConstraintValues.CopyTo(valueList, 0);

                     for (int index = 0; index < valueList.Length; index++) {
                        // The parameterless ToUpper uses the current culture's casing rules. A
                        // null element here throws NullReferenceException before anything is
                        // bound.
                        valueList[index] = valueList[index].ToUpper();
                     }

                     // Exactly one binding is appended, which keeps the list in step with the
                     // single parameter operand created above.
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueList)));
                  } else {
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Model.SingletonConstraintValue.ToUpper())));
                  }
               } else {
                  // The case-sensitive path compares the raw column against the values exactly as
                  // given, still typed NVARCHAR.
                  conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("MODEL_MODELREF"), tableReference), criteria.Model.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "query_param_ESP"));

                  if (criteria.Model.SetConstraintValues != null) {
                     // ToArray, from System.Linq, gives a fresh array of the set values, which is
                     // bound as one array value under the single parameter index.
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Model.SetConstraintValues.ToArray())));
                  } else {
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Model.SingletonConstraintValue)));
                  }
               }

               // Returning here keeps the null fallthrough below reserved for the BETWEEN and
               // NOT_BETWEEN case.
               return conditional;
            }
            // Nothing to add
            return conditional;
         }


         /// <summary>
         /// Creates condition based on the NumberOfPoles  attribute and query criteria
         /// </summary>
         /// <param name="criteria">Query criteria</param>
         /// <param name="parameterBindings">List of parameters to the query</param>
         /// <returns>Returns condition</returns>
         protected IConditional GetNumberOfPoles(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {

            IConditional conditional = null;
            ISimpleTableReference tableReference = GetSimpleTableReference(DefaultSchema, Model.GetEntity(DefaultEntityName));

            // Same null-test shortcut as the other attributes, applied here to "ESP_NUM_POLES". No
            // binding is added.
            if (criteria.NumberOfPoles.Operator == PredicateOperator.IS_NULL || criteria.NumberOfPoles.Operator == PredicateOperator.IS_NOT_NULL) {
               conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ESP_NUM_POLES"), tableReference), criteria.NumberOfPoles.Operator);
               return conditional;
            } else if (criteria.NumberOfPoles.Operator != PredicateOperator.BETWEEN && criteria.NumberOfPoles.Operator != PredicateOperator.NOT_BETWEEN) {
               // The parameter is typed INTEGER for this column. Its index again comes from
               // parameterBindings.Count before the single Add that follows.
               conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ESP_NUM_POLES"), tableReference), criteria.NumberOfPoles.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "query_param_ast"));

               if (criteria.NumberOfPoles.SetConstraintValues != null) {
                  // A set is bound as one array value. Its elements are passed through unchanged,
                  // since no conversion applies to integers.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.NumberOfPoles.SetConstraintValues.ToArray())));
               } else {
                  // Without a set, the singleton value is bound directly.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.NumberOfPoles.SingletonConstraintValue)));
               }

               return conditional;
            }
            // Nothing to add
            return conditional;
         }


         /// <summary>
         /// Creates condition based on the NumberStages  attribute and query criteria
         /// </summary>
         /// <param name="criteria">Query criteria</param>
         /// <param name="parameterBindings">List of parameters to the query</param>
         /// <returns>Returns condition</returns>
         protected IConditional GetNumberStages(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {

            IConditional conditional = null;
            ISimpleTableReference tableReference = GetSimpleTableReference(DefaultSchema, Model.GetEntity(DefaultEntityName));

            // Null tests on "ESP_NUM_STAGES" return early and leave the binding list untouched.
            if (criteria.NumberStages.Operator == PredicateOperator.IS_NULL || criteria.NumberStages.Operator == PredicateOperator.IS_NOT_NULL) {
               conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ESP_NUM_STAGES"), tableReference), criteria.NumberStages.Operator);
               return conditional;
            } else if (criteria.NumberStages.Operator != PredicateOperator.BETWEEN && criteria.NumberStages.Operator != PredicateOperator.NOT_BETWEEN) {
               // This follows the same shape as the number-of-poles predicate, with an
               // INTEGER-typed parameter indexed at the current binding count.
               conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ESP_NUM_STAGES"), tableReference), criteria.NumberStages.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "query_param_ast"));

               if (criteria.NumberStages.SetConstraintValues != null) {
                  // One Add in either branch keeps each predicate paired with exactly one binding,
                  // whichever kind of value it is.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.NumberStages.SetConstraintValues.ToArray())));
               } else {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.NumberStages.SingletonConstraintValue)));
               }

               return conditional;
            }
            // Nothing to add
            return conditional;
         }


         /// <summary>
         /// Creates condition based on the OperatingFrequency  attribute and query criteria
         /// </summary>
         /// <param name="criteria">Query criteria</param>
         /// <param name="parameterBindings">List of parameters to the query</param>
         /// <returns>Returns condition</returns>
         protected IConditional GetOperatingFrequency(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {

            IConditional conditional = null;
            ISimpleTableReference tableReference = GetSimpleTableReference(DefaultSchema, Model.GetEntity(DefaultEntityName));

            // For "ESP_OPER_FREQ", IS_NULL and IS_NOT_NULL need no parameter, so none is bound.
            if (criteria.OperatingFrequency.Operator == PredicateOperator.IS_NULL || criteria.OperatingFrequency.Operator == PredicateOperator.IS_NOT_NULL) {
               conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ESP_OPER_FREQ"), tableReference), criteria.OperatingFrequency.Operator);
               return conditional;
            } else if (criteria.OperatingFrequency.Operator != PredicateOperator.BETWEEN && criteria.OperatingFrequency.Operator != PredicateOperator.NOT_BETWEEN) {
               // The parameter here is typed DOUBLE rather than INTEGER, matching the numeric
               // frequency column. Its index is read before the Add, as elsewhere.
               conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ESP_OPER_FREQ"), tableReference), criteria.OperatingFrequency.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "query_param_ozn"));

               if (criteria.OperatingFrequency.SetConstraintValues != null) {
                  // Set values are bound as one array under a single parameter.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OperatingFrequency.SetConstraintValues.ToArray())));
               } else {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OperatingFrequency.SingletonConstraintValue)));
               }

               return conditional;
            }
            // Nothing to add
            return conditional;
         }


         /// <summary>
         /// Creates condition based on the OperatingProductionRate  attribute and query criteria
         /// </summary>
         /// <param name="criteria">Query criteria</param>
         /// <param name="parameterBindings">List of parameters to the query</param>
         /// <returns>Returns condition</returns>
         protected IConditional GetOperatingProductionRate(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {

            IConditional conditional = null;
            ISimpleTableReference tableReference = GetSimpleTableReference(DefaultSchema, Model.GetEntity(DefaultEntityName));

            // Null tests on "ESP_OPER_RATE" build a unary predicate and return without binding.
            if (criteria.OperatingProductionRate.Operator == PredicateOperator.IS_NULL || criteria.OperatingProductionRate.Operator == PredicateOperator.IS_NOT_NULL) {
               conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ESP_OPER_RATE"), tableReference), criteria.OperatingProductionRate.Operator);
               return conditional;
            } else if (criteria.OperatingProductionRate.Operator != PredicateOperator.BETWEEN && criteria.OperatingProductionRate.Operator != PredicateOperator.NOT_BETWEEN) {
               // The parameter is DOUBLE-typed, and its index is the binding count taken before
               // the value below is appended.
               conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ESP_OPER_RATE"), tableReference), criteria.OperatingProductionRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "query_param_ozn"));

               if (criteria.OperatingProductionRate.SetConstraintValues != null) {
                  // Either branch appends exactly one value operand, whether it is an array or a
                  // singleton.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OperatingProductionRate.SetConstraintValues.ToArray())));
               } else {
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OperatingProductionRate.SingletonConstraintValue)));
               }

               return conditional;
            }
            // Nothing to add
            return conditional;
         }


         /// <summary>
         /// Creates condition based on the OverrideSlippageFactor  attribute and query criteria
         /// </summary>
         /// <param name="criteria">Query criteria</param>
         /// <param name="parameterBindings">List of parameters to the query</param>
         /// <returns>Returns condition</returns>
         protected IConditional GetOverrideSlippageFactor(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {

            IConditional conditional = null;
            ISimpleTableReference tableReference = GetSimpleTableReference(DefaultSchema, Model.GetEntity(DefaultEntityName));

            // Null tests on "ESP_SLIPPAGE_FACTOR_OR" bind nothing, the same as the other
            // attributes.
            if (criteria.OverrideSlippageFactor.Operator == PredicateOperator.IS_NULL || criteria.OverrideSlippageFactor.Operator == PredicateOperator.IS_NOT_NULL) {
               conditional = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ESP_SLIPPAGE_FACTOR_OR"), tableReference), criteria.OverrideSlippageFactor.Operator);
               return conditional;
            } else if (criteria.OverrideSlippageFactor.Operator != PredicateOperator.BETWEEN && criteria.OverrideSlippageFactor.Operator != PredicateOperator.NOT_BETWEEN) {
               // The criterion holds booleans, but the parameter is typed INTEGER. Both branches
               // below therefore convert each boolean to an integer before binding.
               conditional = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ESP_SLIPPAGE_FACTOR_OR"), tableReference), criteria.OverrideSlippageFactor.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "query_param_ast"));

               if (criteria.OverrideSlippageFactor.SetConstraintValues != null) {
                  // The integer array is sized to the set's count, so each boolean maps to one
                  // slot by position.
                  int[] valueList = new int[criteria.OverrideSlippageFactor.SetConstraintValues.Count];
                  // This cast requires the set to actually be a List<bool>. Any other collection
                  // type throws InvalidCastException here, before any binding is added.
                  List<bool> overrideSlippageFactorValues = (List<bool>)criteria.OverrideSlippageFactor.SetConstraintValues;

                  for (int index = 0; index < criteria.OverrideSlippageFactor.SetConstraintValues.Count; index++) {
                     // Each value goes through NamedItemSeabedImpl.ConvertToInt32Internal, the
                     // same conversion the singleton branch uses, so set and single comparisons
                     // encode booleans identically.
                     valueList[index] = NamedItemSeabedImpl.ConvertToInt32Internal(overrideSlippageFactorValues[index]);
                  }

                  // The converted integers are bound as one array value under the single INTEGER
                  // parameter.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(valueList)));
               } else {
                  // The singleton boolean is converted with the same helper, then bound as the
                  // single value for the parameter index taken above.
                  parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.OverrideSlippageFactor.SingletonConstraintValue))));
               }

               // Only BETWEEN and NOT_BETWEEN reach the final return, which yields the still-null
               // conditional.
               return conditional;
            }
            // Nothing to add
            return conditional;
         }
         #endregion
      }
      //@endcond
   }
}
// @endcond
