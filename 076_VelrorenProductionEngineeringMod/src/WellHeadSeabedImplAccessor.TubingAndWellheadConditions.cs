/*
 * Builds single-attribute filter conditions for well-head queries. Each method turns one criterion
 * of WellHeadAccessor.QueryCriteria into a predicate on one attribute of the seabed test-rack
 * instance data entity, reached through GetSimpleTableReference with AliasNamespace. IS_NULL and
 * IS_NOT_NULL become unary predicates with no parameter. Every other operator except BETWEEN and
 * NOT_BETWEEN becomes a binary predicate against a positional parameter, and its value is appended
 * to the caller's parameterBindings list. The parameter index is read from parameterBindings.Count
 * just before that append, so conditions and their bindings must be built in the same order on one
 * shared list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.AppMetricsCommon;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.EngineService.Client.Managed;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain {
  public partial class WellHeadSeabedImplAccessor : ImplAccessor<IImplWellHead>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem> {

    internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor {

       /// <summary>
       /// Filters on the "TestRackTemperature" attribute. For BETWEEN and NOT_BETWEEN neither
       /// branch runs, so the method returns null and leaves parameterBindings unchanged.
       /// </summary>
       protected IConditional GetTestRackTemperature(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
          IConditional conditional = null;
          // Resolved on every call, even when the method later returns null. All six methods here
          // target this same entity and alias namespace.
          ISimpleTableReference tableReference = GetSimpleTableReference(AliasNamespace, Model.GetEntity(SeabedTestRackInstanceDataSpecAdapter.SDS_ENTITY_NAME));
          // Null tests take no operand, so this branch appends nothing and later placeholders keep
          // their numbering.
          if (criteria.TestRackTemperature.Operator == PredicateOperator.IS_NULL || criteria.TestRackTemperature.Operator == PredicateOperator.IS_NOT_NULL) {
            conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("TestRackTemperature"), tableReference), criteria.TestRackTemperature.Operator);
            return conditional;
          }
          else if (criteria.TestRackTemperature.Operator != PredicateOperator.BETWEEN && criteria.TestRackTemperature.Operator != PredicateOperator.NOT_BETWEEN) {
            // The placeholder index is the binding count before the Add below, so it names the
            // slot the value will fill. With two bindings already present, the placeholder gets
            // index 2 and the value appended next lands at index 2.
            conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("TestRackTemperature"), tableReference), criteria.TestRackTemperature.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Double"));
            // A non-null set list wins over the singleton value. Either way exactly one binding is
            // appended, matching the single placeholder created above.
            if (criteria.TestRackTemperature.SetConstraintValues != null) {
              // The cast requires SetConstraintValues to be a double[] at runtime. Any other
              // collection type throws InvalidCastException here, after the predicate was built
              // but before any binding is added.
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[]) criteria.TestRackTemperature.SetConstraintValues)));
            } else {
              // With no set values, the single double is bound as a scalar value.
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.TestRackTemperature.SingletonConstraintValue)));
            }
            return conditional;
          } 
          // Reached only for BETWEEN or NOT_BETWEEN, so this is always null.
          return conditional;
        }
		
			
      /// <summary>
      /// The ThrottlingOption criterion filters the "ThrottlingMethod" attribute. Throttling values
      /// are bound in the string form produced by WellHeadSeabedImpl.ConvertToString.
      /// </summary>
      protected IConditional GetThrottlingOption(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
          IConditional conditional = null;
          ISimpleTableReference tableReference = GetSimpleTableReference(AliasNamespace, Model.GetEntity(SeabedTestRackInstanceDataSpecAdapter.SDS_ENTITY_NAME));
          if (criteria.ThrottlingOption.Operator == PredicateOperator.IS_NULL || criteria.ThrottlingOption.Operator == PredicateOperator.IS_NOT_NULL) {
            // The attribute name differs from the criterion name, so renaming either side must
            // keep this mapping.
            conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ThrottlingMethod"), tableReference), criteria.ThrottlingOption.Operator);
            return conditional;
          }
          else if (criteria.ThrottlingOption.Operator != PredicateOperator.BETWEEN && criteria.ThrottlingOption.Operator != PredicateOperator.NOT_BETWEEN) {
            // The parameter is declared NVARCHAR because each enum value is converted to a string
            // before it is bound.
            conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("ThrottlingMethod"), tableReference), criteria.ThrottlingOption.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));
            if (criteria.ThrottlingOption.SetConstraintValues != null) {
              // The array is sized from the set count so that each converted element keeps its
              // index. An empty set yields an empty array, which is still bound.
              string[] string1Array = new string[criteria.ThrottlingOption.SetConstraintValues.Count];
              // Requires the set to be a List<Throttling> at runtime, otherwise the cast throws.
              List<Throttling> ep = (List<Throttling>) criteria.ThrottlingOption.SetConstraintValues;
              for (int i=0; i < criteria.ThrottlingOption.SetConstraintValues.Count; i++) string1Array[i] = WellHeadSeabedImpl.ConvertToString(ep[i]);
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[]) string1Array)));
            } else {
              // The singleton goes through the same ConvertToString call, so set and scalar
              // bindings share one string format.
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(WellHeadSeabedImpl.ConvertToString(criteria.ThrottlingOption.SingletonConstraintValue))));
            }
            return conditional;
          } 
          // Null for BETWEEN and NOT_BETWEEN, with no binding appended.
          return conditional;
        }
		
			
      /// <summary>
      /// Same shape as the throttling filter, applied to TubingConfigType values and the
      /// "TubingConfig" attribute.
      /// </summary>
      protected IConditional GetTubingConfig(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
          IConditional conditional = null;
          ISimpleTableReference tableReference = GetSimpleTableReference(AliasNamespace, Model.GetEntity(SeabedTestRackInstanceDataSpecAdapter.SDS_ENTITY_NAME));
          if (criteria.TubingConfig.Operator == PredicateOperator.IS_NULL || criteria.TubingConfig.Operator == PredicateOperator.IS_NOT_NULL) {
            conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("TubingConfig"), tableReference), criteria.TubingConfig.Operator);
            return conditional;
          }
          else if (criteria.TubingConfig.Operator != PredicateOperator.BETWEEN && criteria.TubingConfig.Operator != PredicateOperator.NOT_BETWEEN) {
            // NVARCHAR again, since tubing configuration values are also bound in string form.
            conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("TubingConfig"), tableReference), criteria.TubingConfig.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "String"));
            if (criteria.TubingConfig.SetConstraintValues != null) {
              string[] string1Array = new string[criteria.TubingConfig.SetConstraintValues.Count];
              // The set must be a List<TubingConfigType> at runtime. Each element is converted at
              // its own index in string1Array.
              List<TubingConfigType> ep = (List<TubingConfigType>) criteria.TubingConfig.SetConstraintValues;
              for (int i=0; i < criteria.TubingConfig.SetConstraintValues.Count; i++) string1Array[i] = WellHeadSeabedImpl.ConvertToString(ep[i]);
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[]) string1Array)));
            } else {
              // The scalar case uses the same conversion as the set case, so both compare against
              // the same stored form.
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(WellHeadSeabedImpl.ConvertToString(criteria.TubingConfig.SingletonConstraintValue))));
            }
            return conditional;
          } 
          // Null for BETWEEN and NOT_BETWEEN, leaving parameterBindings untouched.
          return conditional;
        }
		
			
      /// <summary>
      /// The TuningFactor criterion filters the "TuningParameter" attribute. Doubles are bound
      /// directly, as in the temperature filter.
      /// </summary>
      protected IConditional GetTuningFactor(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
          IConditional conditional = null;
          ISimpleTableReference tableReference = GetSimpleTableReference(AliasNamespace, Model.GetEntity(SeabedTestRackInstanceDataSpecAdapter.SDS_ENTITY_NAME));
          if (criteria.TuningFactor.Operator == PredicateOperator.IS_NULL || criteria.TuningFactor.Operator == PredicateOperator.IS_NOT_NULL) {
            conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("TuningParameter"), tableReference), criteria.TuningFactor.Operator);
            return conditional;
          }
          else if (criteria.TuningFactor.Operator != PredicateOperator.BETWEEN && criteria.TuningFactor.Operator != PredicateOperator.NOT_BETWEEN) {
            // DOUBLE typing matches the unconverted double values bound below.
            conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("TuningParameter"), tableReference), criteria.TuningFactor.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Double"));
            if (criteria.TuningFactor.SetConstraintValues != null) {
              // As with temperature, the cast requires an actual double[] and throws otherwise.
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[]) criteria.TuningFactor.SetConstraintValues)));
            } else {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.TuningFactor.SingletonConstraintValue)));
            }
            return conditional;
          } 
          // Null for BETWEEN and NOT_BETWEEN.
          return conditional;
        }
		
			
      /// <summary>
      /// The UseGasliftValve criterion filters the "InjectionPointIsValve" attribute. Booleans are
      /// bound as integers through NamedItemSeabedImpl.ConvertToInt32Internal.
      /// </summary>
      protected IConditional GetUseGasliftValve(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
          IConditional conditional = null;
          ISimpleTableReference tableReference = GetSimpleTableReference(AliasNamespace, Model.GetEntity(SeabedTestRackInstanceDataSpecAdapter.SDS_ENTITY_NAME));
          if (criteria.UseGasliftValve.Operator == PredicateOperator.IS_NULL || criteria.UseGasliftValve.Operator == PredicateOperator.IS_NOT_NULL) {
            conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("InjectionPointIsValve"), tableReference), criteria.UseGasliftValve.Operator);
            return conditional;
          }
          else if (criteria.UseGasliftValve.Operator != PredicateOperator.BETWEEN && criteria.UseGasliftValve.Operator != PredicateOperator.NOT_BETWEEN) {
            // The parameter is INTEGER rather than boolean because each bool is converted to an
            // int before binding.
            conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("InjectionPointIsValve"), tableReference), criteria.UseGasliftValve.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "int"));
            if (criteria.UseGasliftValve.SetConstraintValues != null) {
              // One int slot is created per bool, so index i in cValues matches index i in the
              // set.
              int[] cValues = new int[criteria.UseGasliftValve.SetConstraintValues.Count];
              // Requires the set to be a List<bool> at runtime, otherwise the cast throws.
              List<bool> iep = (List<bool>) criteria.UseGasliftValve.SetConstraintValues;
              for (int i=0; i < criteria.UseGasliftValve.SetConstraintValues.Count; i++) cValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(iep[i]);
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((int[]) cValues)));
            } else {
              // The singleton bool uses the same conversion as the set elements, so both bind the
              // same integer form.
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.UseGasliftValve.SingletonConstraintValue))));
            }
            return conditional;
          } 
          // Null for BETWEEN and NOT_BETWEEN.
          return conditional;
        }
		
			
      /// <summary>
      /// The WellheadDepth criterion filters the "WellHeadDepth" attribute, whose name differs in
      /// casing, so the string must match the entity's attribute name exactly.
      /// </summary>
      protected IConditional GetWellheadDepth(WellHeadAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings) {
          IConditional conditional = null;
          ISimpleTableReference tableReference = GetSimpleTableReference(AliasNamespace, Model.GetEntity(SeabedTestRackInstanceDataSpecAdapter.SDS_ENTITY_NAME));
          if (criteria.WellheadDepth.Operator == PredicateOperator.IS_NULL || criteria.WellheadDepth.Operator == PredicateOperator.IS_NOT_NULL) {
            conditional = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("WellHeadDepth"), tableReference), criteria.WellheadDepth.Operator);
            return conditional;
          }
          else if (criteria.WellheadDepth.Operator != PredicateOperator.BETWEEN && criteria.WellheadDepth.Operator != PredicateOperator.NOT_BETWEEN) {
            // Same positional numbering as the other filters, so this placeholder refers to
            // whatever value is appended next.
            conditional = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("WellHeadDepth"), tableReference), criteria.WellheadDepth.Operator, AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "Double"));
            if (criteria.WellheadDepth.SetConstraintValues != null) {
              // The set must be a double[] at runtime. The whole array becomes one binding for the
              // single placeholder.
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[]) criteria.WellheadDepth.SetConstraintValues)));
            } else {
              parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.WellheadDepth.SingletonConstraintValue)));
            }
            return conditional;
          } 
          // Null for BETWEEN and NOT_BETWEEN, with no binding added.
          return conditional;
        }
		
			
    }
  }
}
