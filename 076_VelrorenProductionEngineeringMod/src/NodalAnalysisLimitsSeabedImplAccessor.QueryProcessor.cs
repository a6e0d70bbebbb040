/*
 * Converts a NodalAnalysisLimits query criteria object into seabed query parts: conditions,
 * positional parameter values and per-attribute orderings. MakeQueryFromCriteria visits nine
 * criterion properties in a fixed order. For each one that has an operator, it calls the matching
 * Get method. That method builds a predicate on the main-rows table alias and, for value
 * comparisons, appends the comparison value to the shared parameterBindings list. Each parameter
 * operand takes its index from the binding count at the moment it is built, so the visiting order
 * sets the parameter positions. The base processor then adds its own conditions and bindings after
 * these.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
   public partial class NodalAnalysisLimitsSeabedImplAccessor
   {
      /// <summary>
      /// Query processor for the NodalAnalysisLimits entity, built on the ModelItem seabed
      /// processor. It fills the caller's conditions and parameterBindings lists and registers
      /// orderings, and all its table references use the single main-rows alias.
      /// </summary>
      [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
      internal class QueryProcessor : ModelItemSeabedImplAccessor.QueryProcessor
      {
         /// <summary>
         /// Shared static array with one entry, the NodalAnalysisLimits entity name, so this entity
         /// is the only concrete subtype reported.
         /// </summary>
         private static string[] ms_ConcreteSubtypeNames = new string[] 
         { 
            NodalAnalysisLimitsAccessor.ENTITY_NAME
         };

         /// <summary>
         /// Holds no state of its own; the meta model is passed to the base processor.
         /// </summary>
         public QueryProcessor(
            IModel metaModel): 
            base(metaModel)
         {
         }

         #region From Base Query Processor

         /// <summary>
         /// Names the entity that every predicate, ordering and key operand in this processor is
         /// built against.
         /// </summary>
         protected override string RootEntityTypeName
         {
            get { return NodalAnalysisLimitsAccessor.ENTITY_NAME; }
         }

         /// <summary>
         /// Returns the same static array on each call rather than a new copy.
         /// </summary>
         protected override string[] GetConcreteSubtypeNames()
         {
            return ms_ConcreteSubtypeNames;
         }

         #endregion

         /// <summary>
         /// Returns the conditional representing a <see cref="NodalAnalysisLimitsAccessor.QueryCriteria.InflowPoints">InflowPoints</see> query constraint as a dictionary constraint on seabed.
         /// </summary>
         protected IConditional GetInflowPoints(
            NodalAnalysisLimitsAccessor.QueryCriteria criteria, 
            IList<IValueOperand> parameterBindings)
         {
            // Stays null for BETWEEN and NOT_BETWEEN, which no branch below handles.
            IConditional conditions = null;
            // All attributes are read from the single main-rows alias, so every predicate refers
            // to the same table reference.
            ISimpleTableReference tableReference = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
            // IS_NULL and IS_NOT_NULL are unary, so they get a predicate with no parameter operand
            // and add nothing to parameterBindings.
            if ((criteria.InflowPoints.Operator == PredicateOperator.IS_NULL) || 
                (criteria.InflowPoints.Operator == PredicateOperator.IS_NOT_NULL))
            {
               // Builds a unary predicate on the InflowPoints attribute with the requested null
               // test.
               conditions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.INFLOWPOINTS_ATTRIBUTE_NAME), tableReference), criteria.InflowPoints.Operator);
               return conditions;
            }
            else
            {
               // Every operator other than the null tests and the two BETWEEN forms is treated as
               // a binary comparison against a single parameter.
               if ((criteria.InflowPoints.Operator != PredicateOperator.BETWEEN) && 
                   (criteria.InflowPoints.Operator != PredicateOperator.NOT_BETWEEN))
               {
                  // The parameter index is the binding count before the value is appended, so the
                  // index and the list position match. For example, with two bindings already
                  // present, the operand gets index 2 and the value added next lands at position
                  // 2.
                  conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.INFLOWPOINTS_ATTRIBUTE_NAME), tableReference), criteria.InflowPoints.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "T_NODAL_ANALY_LIM.INFLOW_POINTS"));
                  // A set constraint takes priority over the singleton value. The set must really
                  // be a double[], or the cast throws InvalidCastException.
                  if (criteria.InflowPoints.SetConstraintValues != null)
                  {
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.InflowPoints.SetConstraintValues)));
                  }
                  else
                  {
                     // Binds the single double value under the same parameter index.
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.InflowPoints.SingletonConstraintValue)));
                  }
                  return conditions;
               }
               // Reached only for BETWEEN and NOT_BETWEEN. The method returns null and binds no
               // value.
               return conditions;
            }
         }

         /// <summary>
         /// Returns the conditional representing a <see cref="NodalAnalysisLimitsAccessor.QueryCriteria.LimitInflow">LimitInflow</see> query constraint as a dictionary constraint on seabed.
         /// </summary>
         protected IConditional GetLimitInflow(
            NodalAnalysisLimitsAccessor.QueryCriteria criteria, 
            IList<IValueOperand> parameterBindings)
         {
            // Remains null for BETWEEN and NOT_BETWEEN, as in GetInflowPoints.
            IConditional conditions = null;
            ISimpleTableReference tableReference = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
            if ((criteria.LimitInflow.Operator == PredicateOperator.IS_NULL) || 
                (criteria.LimitInflow.Operator == PredicateOperator.IS_NOT_NULL))
            {
               // Null tests on LimitInflow need no parameter value.
               conditions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.LIMITINFLOW_ATTRIBUTE_NAME), tableReference), criteria.LimitInflow.Operator);
               return conditions;
            }
            else
            {
               if ((criteria.LimitInflow.Operator != PredicateOperator.BETWEEN) && 
                   (criteria.LimitInflow.Operator != PredicateOperator.NOT_BETWEEN))
               {
                  // The parameter is typed INTEGER even though the criterion holds booleans, so
                  // the values are converted before binding.
                  conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.LIMITINFLOW_ATTRIBUTE_NAME), tableReference), criteria.LimitInflow.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "T_NODAL_ANALY_LIM.LIMIT_INFLOW"));
                  if (criteria.LimitInflow.SetConstraintValues != null)
                  {
                     // The int array has the same length as the set, and each element is filled
                     // from the matching position below.
                     int[] castValues =  new int[criteria.LimitInflow.SetConstraintValues.Count]; 
                     // The set must be a List<bool>; any other collection type makes this cast
                     // throw InvalidCastException.
                     List<bool> zList = (List<bool>)criteria.LimitInflow.SetConstraintValues;
                     for(int index = 0; index < criteria.LimitInflow.SetConstraintValues.Count; index++)
                     {
                        // Each boolean goes through ConvertToInt32Internal, the same conversion
                        // used for the singleton case, so set and singleton values bind in one
                        // form.
                        castValues[index] = NodalAnalysisLimitsSeabedImpl.ConvertToInt32Internal(zList[index]);
                     }
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])castValues)));
                  }
                  else
                  {
                     // A singleton LimitInflow value goes through the same integer conversion
                     // before binding.
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NodalAnalysisLimitsSeabedImpl.ConvertToInt32Internal(criteria.LimitInflow.SingletonConstraintValue))));
                  }
                  return conditions;
               }
               // BETWEEN and NOT_BETWEEN end here with a null result and no binding.
               return conditions;
            }
         }

         /// <summary>
         /// Returns the conditional representing a <see cref="NodalAnalysisLimitsAccessor.QueryCriteria.LimitOutflow">LimitOutflow</see> query constraint as a dictionary constraint on seabed.
         /// </summary>
         protected IConditional GetLimitOutflow(
            NodalAnalysisLimitsAccessor.QueryCriteria criteria, 
            IList<IValueOperand> parameterBindings)
         {
            // Mirrors GetLimitInflow for the LimitOutflow attribute.
            IConditional conditions = null;
            ISimpleTableReference tableReference = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
            if ((criteria.LimitOutflow.Operator == PredicateOperator.IS_NULL) || 
                (criteria.LimitOutflow.Operator == PredicateOperator.IS_NOT_NULL))
            {
               // The unary null-test predicate adds no parameter.
               conditions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.LIMITOUTFLOW_ATTRIBUTE_NAME), tableReference), criteria.LimitOutflow.Operator);
               return conditions;
            }
            else
            {
               if ((criteria.LimitOutflow.Operator != PredicateOperator.BETWEEN) && 
                   (criteria.LimitOutflow.Operator != PredicateOperator.NOT_BETWEEN))
               {
                  // INTEGER parameter at index parameterBindings.Count, filled by the Add that
                  // follows.
                  conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.LIMITOUTFLOW_ATTRIBUTE_NAME), tableReference), criteria.LimitOutflow.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "T_NODAL_ANALY_LIM.LIMIT_OUTFLOW"));
                  if (criteria.LimitOutflow.SetConstraintValues != null)
                  {
                     int[] castValues =  new int[criteria.LimitOutflow.SetConstraintValues.Count]; 
                     // Needs a List<bool>; other collection types fail the cast.
                     List<bool> zList = (List<bool>)criteria.LimitOutflow.SetConstraintValues;
                     for(int index = 0; index < criteria.LimitOutflow.SetConstraintValues.Count; index++)
                     {
                        // Converts each boolean the same way as the singleton branch below.
                        castValues[index] = NodalAnalysisLimitsSeabedImpl.ConvertToInt32Internal(zList[index]);
                     }
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int[])castValues)));
                  }
                  else
                  {
                     // The single boolean is converted to an int before binding.
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NodalAnalysisLimitsSeabedImpl.ConvertToInt32Internal(criteria.LimitOutflow.SingletonConstraintValue))));
                  }
                  return conditions;
               }
               // BETWEEN and NOT_BETWEEN give null and leave parameterBindings unchanged.
               return conditions;
            }
         }

         /// <summary>
         /// Returns the conditional representing a <see cref="NodalAnalysisLimitsAccessor.QueryCriteria.MaxFlowRateType">MaxFlowRateType</see> query constraint as a dictionary constraint on seabed.
         /// </summary>
         protected IConditional GetMaxFlowRateType(
            NodalAnalysisLimitsAccessor.QueryCriteria criteria, 
            IList<IValueOperand> parameterBindings)
         {
            // Null for BETWEEN and NOT_BETWEEN.
            IConditional conditions = null;
            ISimpleTableReference tableReference = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
            if ((criteria.MaxFlowRateType.Operator == PredicateOperator.IS_NULL) || 
                (criteria.MaxFlowRateType.Operator == PredicateOperator.IS_NOT_NULL))
            {
               // Null tests on MaxFlowRateType produce a parameterless predicate.
               conditions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.MAXFLOWRATETYPE_ATTRIBUTE_NAME), tableReference), criteria.MaxFlowRateType.Operator);
               return conditions;
            }
            else
            {
               if ((criteria.MaxFlowRateType.Operator != PredicateOperator.BETWEEN) && 
                   (criteria.MaxFlowRateType.Operator != PredicateOperator.NOT_BETWEEN))
               {
                  // The column is compared as NVARCHAR, so FlowRateType values are bound as text
                  // rather than as their typed form.
                  conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.MAXFLOWRATETYPE_ATTRIBUTE_NAME), tableReference), criteria.MaxFlowRateType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "T_NODAL_ANALY_LIM.MAX_FLOW_RATE_TYPE"));
                  if (criteria.MaxFlowRateType.SetConstraintValues != null)
                  {
                     // The string array is sized to the set and filled position by position from
                     // the typed list.
                     string[] castValues =  new string[criteria.MaxFlowRateType.SetConstraintValues.Count]; 
                     // The set must be a List<FlowRateType>, or the cast throws
                     // InvalidCastException.
                     List<FlowRateType> zList = (List<FlowRateType>)criteria.MaxFlowRateType.SetConstraintValues;
                     for(int index = 0; index < criteria.MaxFlowRateType.SetConstraintValues.Count; index++)
                     {
                        // Each value is bound as its ToString text, so the comparison runs against
                        // that text.
                        castValues[index] = zList[index].ToString();
                     }
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((string[])castValues)));
                  }
                  else
                  {
                     // The single value is bound as its ToString text, matching the set branch.
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxFlowRateType.SingletonConstraintValue.ToString())));
                  }
                  return conditions;
               }
               // BETWEEN and NOT_BETWEEN return null with nothing bound.
               return conditions;
            }
         }

         /// <summary>
         /// Returns the conditional representing a <see cref="NodalAnalysisLimitsAccessor.QueryCriteria.MaxGasRate">MaxGasRate</see> query constraint as a dictionary constraint on seabed.
         /// </summary>
         protected IConditional GetMaxGasRate(
            NodalAnalysisLimitsAccessor.QueryCriteria criteria, 
            IList<IValueOperand> parameterBindings)
         {
            // Null for BETWEEN and NOT_BETWEEN.
            IConditional conditions = null;
            ISimpleTableReference tableReference = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
            if ((criteria.MaxGasRate.Operator == PredicateOperator.IS_NULL) || 
                (criteria.MaxGasRate.Operator == PredicateOperator.IS_NOT_NULL))
            {
               // A null test on MaxGasRate needs no bound value.
               conditions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.MAXGASRATE_ATTRIBUTE_NAME), tableReference), criteria.MaxGasRate.Operator);
               return conditions;
            }
            else
            {
               if ((criteria.MaxGasRate.Operator != PredicateOperator.BETWEEN) && 
                   (criteria.MaxGasRate.Operator != PredicateOperator.NOT_BETWEEN))
               {
                  // DOUBLE parameter whose index is the binding count just before the value is
                  // appended.
                  conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.MAXGASRATE_ATTRIBUTE_NAME), tableReference), criteria.MaxGasRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "T_NODAL_ANALY_LIM.MAX_GAS_RATE"));
                  if (criteria.MaxGasRate.SetConstraintValues != null)
                  {
                     // A set constraint must be a double[] to pass this cast.
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaxGasRate.SetConstraintValues)));
                  }
                  else
                  {
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxGasRate.SingletonConstraintValue)));
                  }
                  return conditions;
               }
               // BETWEEN and NOT_BETWEEN end with null and no binding.
               return conditions;
            }
         }

         /// <summary>
         /// Returns the conditional representing a <see cref="NodalAnalysisLimitsAccessor.QueryCriteria.MaxLiquidRate">MaxLiquidRate</see> query constraint as a dictionary constraint on seabed.
         /// </summary>
         protected IConditional GetMaxLiquidRate(
            NodalAnalysisLimitsAccessor.QueryCriteria criteria, 
            IList<IValueOperand> parameterBindings)
         {
            // Null for BETWEEN and NOT_BETWEEN.
            IConditional conditions = null;
            ISimpleTableReference tableReference = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
            if ((criteria.MaxLiquidRate.Operator == PredicateOperator.IS_NULL) || 
                (criteria.MaxLiquidRate.Operator == PredicateOperator.IS_NOT_NULL))
            {
               conditions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.MAXLIQUIDRATE_ATTRIBUTE_NAME), tableReference), criteria.MaxLiquidRate.Operator);
               return conditions;
            }
            else
            {
               if ((criteria.MaxLiquidRate.Operator != PredicateOperator.BETWEEN) && 
                   (criteria.MaxLiquidRate.Operator != PredicateOperator.NOT_BETWEEN))
               {
                  // DOUBLE parameter at the next free binding position.
                  conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.MAXLIQUIDRATE_ATTRIBUTE_NAME), tableReference), criteria.MaxLiquidRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "T_NODAL_ANALY_LIM.MAX_LIQUID_RATE"));
                  if (criteria.MaxLiquidRate.SetConstraintValues != null)
                  {
                     // The set is bound as one array value under that single parameter index.
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaxLiquidRate.SetConstraintValues)));
                  }
                  else
                  {
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxLiquidRate.SingletonConstraintValue)));
                  }
                  return conditions;
               }
               // BETWEEN and NOT_BETWEEN return null.
               return conditions;
            }
         }

         /// <summary>
         /// Returns the conditional representing a <see cref="NodalAnalysisLimitsAccessor.QueryCriteria.MaxMassRate">MaxMassRate</see> query constraint as a dictionary constraint on seabed.
         /// </summary>
         protected IConditional GetMaxMassRate(
            NodalAnalysisLimitsAccessor.QueryCriteria criteria, 
            IList<IValueOperand> parameterBindings)
         {
            // Null for BETWEEN and NOT_BETWEEN.
            IConditional conditions = null;
            ISimpleTableReference tableReference = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
            if ((criteria.MaxMassRate.Operator == PredicateOperator.IS_NULL) || 
                (criteria.MaxMassRate.Operator == PredicateOperator.IS_NOT_NULL))
            {
               conditions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.MAXMASSRATE_ATTRIBUTE_NAME), tableReference), criteria.MaxMassRate.Operator);
               return conditions;
            }
            else
            {
               if ((criteria.MaxMassRate.Operator != PredicateOperator.BETWEEN) && 
                   (criteria.MaxMassRate.Operator != PredicateOperator.NOT_BETWEEN))
               {
                  // DOUBLE comparison on MaxMassRate against the parameter appended just below.
                  conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.MAXMASSRATE_ATTRIBUTE_NAME), tableReference), criteria.MaxMassRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "T_NODAL_ANALY_LIM.MAX_MASS_RATE"));
                  if (criteria.MaxMassRate.SetConstraintValues != null)
                  {
                     // The set must be a double[] for this cast to succeed.
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaxMassRate.SetConstraintValues)));
                  }
                  else
                  {
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxMassRate.SingletonConstraintValue)));
                  }
                  return conditions;
               }
               // BETWEEN and NOT_BETWEEN return null.
               return conditions;
            }
         }

         /// <summary>
         /// Returns the conditional representing a <see cref="NodalAnalysisLimitsAccessor.QueryCriteria.MaxOutflowPressure">MaxOutflowPressure</see> query constraint as a dictionary constraint on seabed.
         /// </summary>
         protected IConditional GetMaxOutflowPressure(
            NodalAnalysisLimitsAccessor.QueryCriteria criteria, 
            IList<IValueOperand> parameterBindings)
         {
            // Null for BETWEEN and NOT_BETWEEN.
            IConditional conditions = null;
            ISimpleTableReference tableReference = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
            if ((criteria.MaxOutflowPressure.Operator == PredicateOperator.IS_NULL) || 
                (criteria.MaxOutflowPressure.Operator == PredicateOperator.IS_NOT_NULL))
            {
               conditions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.MAXOUTFLOWPRESSURE_ATTRIBUTE_NAME), tableReference), criteria.MaxOutflowPressure.Operator);
               return conditions;
            }
            else
            {
               if ((criteria.MaxOutflowPressure.Operator != PredicateOperator.BETWEEN) && 
                   (criteria.MaxOutflowPressure.Operator != PredicateOperator.NOT_BETWEEN))
               {
                  // DOUBLE comparison on MaxOutflowPressure. The index is taken before the Add so
                  // that it points at the value about to be appended.
                  conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.MAXOUTFLOWPRESSURE_ATTRIBUTE_NAME), tableReference), criteria.MaxOutflowPressure.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "T_NODAL_ANALY_LIM.MAX_OUTFLOW_PRESSURE"));
                  if (criteria.MaxOutflowPressure.SetConstraintValues != null)
                  {
                     // The set constraint must be a double[].
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.MaxOutflowPressure.SetConstraintValues)));
                  }
                  else
                  {
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxOutflowPressure.SingletonConstraintValue)));
                  }
                  return conditions;
               }
               // BETWEEN and NOT_BETWEEN return null.
               return conditions;
            }
         }

         /// <summary>
         /// Returns the conditional representing a <see cref="NodalAnalysisLimitsAccessor.QueryCriteria.OutflowPoints">OutflowPoints</see> query constraint as a dictionary constraint on seabed.
         /// </summary>
         protected IConditional GetOutflowPoints(
            NodalAnalysisLimitsAccessor.QueryCriteria criteria, 
            IList<IValueOperand> parameterBindings)
         {
            // Null for BETWEEN and NOT_BETWEEN.
            IConditional conditions = null;
            ISimpleTableReference tableReference = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
            if ((criteria.OutflowPoints.Operator == PredicateOperator.IS_NULL) || 
                (criteria.OutflowPoints.Operator == PredicateOperator.IS_NOT_NULL))
            {
               conditions = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.OUTFLOWPOINTS_ATTRIBUTE_NAME), tableReference), criteria.OutflowPoints.Operator);
               return conditions;
            }
            else
            {
               if ((criteria.OutflowPoints.Operator != PredicateOperator.BETWEEN) && 
                   (criteria.OutflowPoints.Operator != PredicateOperator.NOT_BETWEEN))
               {
                  // DOUBLE comparison on OutflowPoints, using the next free binding index.
                  conditions = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.OUTFLOWPOINTS_ATTRIBUTE_NAME), tableReference), criteria.OutflowPoints.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "T_NODAL_ANALY_LIM.OUTFLOW_POINTS"));
                  if (criteria.OutflowPoints.SetConstraintValues != null)
                  {
                     // The set constraint must be a double[].
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.OutflowPoints.SetConstraintValues)));
                  }
                  else
                  {
                     parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OutflowPoints.SingletonConstraintValue)));
                  }
                  return conditions;
               }
               // BETWEEN and NOT_BETWEEN return null with nothing bound.
               return conditions;
            }
         }

         #region From Base Query Processor

         /// <summary>
         /// Returns exactly one operand, the ID attribute on the main-rows alias, so the key has a
         /// single column.
         /// </summary>
         public override IOperand[] GetPrimaryKeyAttributes()
         {
            IEntityDefinition entity = Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME);
            return new IOperand[]
            {
               StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(NodalAnalysisLimitsAccessor.ID_ATTRIBUTE_NAME), GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, entity))
            };
         }

         /// <summary>
         /// Appends this entity's conditions and parameter values to the caller's lists and
         /// registers orderings, then defers to the base processor. Returns whatever the base call
         /// returns.
         /// </summary>
         public override bool MakeQueryFromCriteria(
            AbstractQueryCriteria xcriteria,
            IList<IConditional> conditions,
            IList<IValueOperand> parameterBindings)
         {
            // Created here but not passed to any call below.
            IStructuredQueryFactory queryFactory = new StructuredQueryFactory();
            // The criteria must be a NodalAnalysisLimitsAccessor.QueryCriteria, or the cast throws
            // InvalidCastException.
            NodalAnalysisLimitsAccessor.QueryCriteria criteria = (NodalAnalysisLimitsAccessor.QueryCriteria)xcriteria;
            bool query = true;
            // Handled first, so its parameter value, if any, is bound before those of the other
            // criteria.
            if (criteria.MaxFlowRateType != null)
            {
               if (criteria.MaxFlowRateType.Operator != null)
                  AddIfNonNull(conditions, GetMaxFlowRateType(criteria, parameterBindings));
               // MaxFlowRateType supports filtering only. Any requested ordering throws
               // NotSupportedException instead of being registered.
               if (criteria.MaxFlowRateType.Ordering != Ordering.None)
               {
                  throw new NotSupportedException("Ordering by MaxFlowRateType is not supported.");
               }
            }
            if (criteria.MaxOutflowPressure != null)
            {
               // A criterion with no operator adds no condition, but its ordering is still
               // considered below.
               if (criteria.MaxOutflowPressure.Operator != null)
                  AddIfNonNull(conditions, GetMaxOutflowPressure(criteria, parameterBindings));
               ISimpleTableReference tableReference4 = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
               // Registers MaxOutflowPressure as a sort key with its rank, unless its ordering is
               // None.
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference4.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.MAXOUTFLOWPRESSURE_ATTRIBUTE_NAME), tableReference4), criteria.MaxOutflowPressure.Ordering, criteria.MaxOutflowPressure.OrderRank);
            }
            if (criteria.MaxGasRate != null)
            {
               // The order of these blocks sets the parameter index order: gas rate follows
               // outflow pressure.
               if (criteria.MaxGasRate.Operator != null)
                  AddIfNonNull(conditions, GetMaxGasRate(criteria, parameterBindings));
               ISimpleTableReference tableReference11 = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
               // Same ordering registration for MaxGasRate.
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference11.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.MAXGASRATE_ATTRIBUTE_NAME), tableReference11), criteria.MaxGasRate.Ordering, criteria.MaxGasRate.OrderRank);
            }
            if (criteria.MaxLiquidRate != null)
            {
               // MaxLiquidRate condition, added after the gas-rate binding.
               if (criteria.MaxLiquidRate.Operator != null)
                  AddIfNonNull(conditions, GetMaxLiquidRate(criteria, parameterBindings));
               ISimpleTableReference tableReference10 = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
               // Ordering for MaxLiquidRate, unless its ordering is None.
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference10.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.MAXLIQUIDRATE_ATTRIBUTE_NAME), tableReference10), criteria.MaxLiquidRate.Ordering, criteria.MaxLiquidRate.OrderRank);
            }
            if (criteria.MaxMassRate != null)
            {
               // MaxMassRate condition.
               if (criteria.MaxMassRate.Operator != null)
                  AddIfNonNull(conditions, GetMaxMassRate(criteria, parameterBindings));
               ISimpleTableReference tableReference9 = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
               // Ordering for MaxMassRate, unless its ordering is None.
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference9.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.MAXMASSRATE_ATTRIBUTE_NAME), tableReference9), criteria.MaxMassRate.Ordering, criteria.MaxMassRate.OrderRank);
            }
            if (criteria.InflowPoints != null)
            {
               // InflowPoints condition.
               if (criteria.InflowPoints.Operator != null)
                  AddIfNonNull(conditions, GetInflowPoints(criteria, parameterBindings));
               ISimpleTableReference tableReference8 = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
               // Ordering for InflowPoints, unless its ordering is None.
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference8.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.INFLOWPOINTS_ATTRIBUTE_NAME), tableReference8), criteria.InflowPoints.Ordering, criteria.InflowPoints.OrderRank);
            }
            if (criteria.OutflowPoints != null)
            {
               // OutflowPoints condition.
               if (criteria.OutflowPoints.Operator != null)
                  AddIfNonNull(conditions, GetOutflowPoints(criteria, parameterBindings));
               ISimpleTableReference tableReference7 = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
               // Ordering for OutflowPoints, unless its ordering is None.
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference7.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.OUTFLOWPOINTS_ATTRIBUTE_NAME), tableReference7), criteria.OutflowPoints.Ordering, criteria.OutflowPoints.OrderRank);
            }
            if (criteria.LimitInflow != null)
            {
               // LimitInflow condition; its set values are converted from booleans inside
               // GetLimitInflow.
               if (criteria.LimitInflow.Operator != null)
                  AddIfNonNull(conditions, GetLimitInflow(criteria, parameterBindings));
               ISimpleTableReference tableReference6 = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
               // Ordering for LimitInflow, unless its ordering is None.
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference6.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.LIMITINFLOW_ATTRIBUTE_NAME), tableReference6), criteria.LimitInflow.Ordering, criteria.LimitInflow.OrderRank);
            }
            if (criteria.LimitOutflow != null)
            {
               // LimitOutflow condition, the last of this entity's bindings.
               if (criteria.LimitOutflow.Operator != null)
                  AddIfNonNull(conditions, GetLimitOutflow(criteria, parameterBindings));
               ISimpleTableReference tableReference5 = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME));
               // Ordering for LimitOutflow, unless its ordering is None.
               AddOrderingIfNotNone(StarfishQueryFactory.CreateAttributeOperand(tableReference5.QueryEntity.GetAttribute(NodalAnalysisLimitsAccessor.LIMITOUTFLOW_ATTRIBUTE_NAME), tableReference5), criteria.LimitOutflow.Ordering, criteria.LimitOutflow.OrderRank);
            }
            // The base processor runs after every condition and binding above, so anything it
            // binds takes the later parameter indices.
            query = base.MakeQueryFromCriteria(xcriteria, conditions, parameterBindings);
            // Replaces the main-alias entry in TableReferences with a newly created simple table
            // reference for this entity, after the base call.
            TableReferences[AbstractQueryProcessor.SingleMainRowsTableAlias] = StarfishQueryFactory.CreateSimpleTableReference(Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME), AbstractQueryProcessor.SingleMainRowsTableAlias);
            IEntityDefinition entity3 = Model.GetEntity(NodalAnalysisLimitsAccessor.ENTITY_NAME);
            ISimpleTableReference tableReference3 = GetSimpleTableReference(AbstractQueryProcessor.SingleMainRowsTableAlias, entity3);
            // The result comes from the base call; nothing above changes it.
            return query;
         }

         #endregion
      }
   }
}
