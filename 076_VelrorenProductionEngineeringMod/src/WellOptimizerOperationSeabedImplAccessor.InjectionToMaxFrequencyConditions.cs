/*
 * Translates the injection type, last PWI saved time, link-to-tolerance, liquid rate, max bean
 * size and max frequency criteria of a WellOptimizerOperation query into Seabed query predicates
 * over the MD_WellOptimizerOperation table. Each builder follows the same path: IS_NULL and
 * IS_NOT_NULL yield a predicate with no parameter, BETWEEN and NOT_BETWEEN yield null, and any
 * other operator yields a binary predicate against a numbered parameter whose value is then
 * appended to the shared parameterBindings list. The parameter number is taken from the list's
 * current count before the append, so builders called one after another on the same list get
 * consecutive slots. GetLocalConstraints builds no predicate and returns null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Reactive.Linq;
using System.Xml.Serialization;
using JetBrains.Annotations;
using Velroren.Production.Engineering;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.StandardDomain;
 
namespace Velroren.Production.Engineering.Model.StandardDomain
{
#region WellOptimizerOperationSeabedImplAccessor [class] ---------------------------------------
    /// <summary>
    /// <b>WellOptimizerOperationSeabedImplAccessor</b> is the implementation accessor for IImplWellOptimizerOperation mapped to the Seabed data store.
    /// </summary>
    public partial class WellOptimizerOperationSeabedImplAccessor : ImplAccessor<IImplWellOptimizerOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : OperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
        /// Gets the query tree for InjectionType predicate for Seabed
        /// </summary>                
        protected IConditional GetInjectionType(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {            
            // Stays null unless a branch below assigns it, so BETWEEN and NOT_BETWEEN fall through
            // and return null.
            IConditional expression = null;
            // The table name and entity name are the same in every builder, so all predicates here
            // refer to the same relation.
            ISimpleTableReference relation = GetSimpleTableReference("MD_WellOptimizerOperation", Model.GetEntity("StandardEntities.WellOptimizerOperation"));
            // Null tests compare the column with nothing, so no parameter is created and
            // parameterBindings is left untouched.
            if (criteria.InjectionType.Operator == PredicateOperator.IS_NULL || criteria.InjectionType.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // The column is taken by its entity attribute name, "injectionType", which differs
                // from the criterion name.
                expression = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(relation.QueryEntity.GetAttribute("injectionType"), relation), criteria.InjectionType.Operator);                
                return expression;
            }
            // Every operator other than the two null tests and the two range operators reaches
            // this branch, including comparisons and set membership.
            if (criteria.InjectionType.Operator != PredicateOperator.BETWEEN && criteria.InjectionType.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // The parameter index is parameterBindings.Count read before the value is added
                // below, so index and list position match. For example, with two bindings already
                // present, this operand gets index 2 and the value added next lands at position 2.
                // The NVARCHAR type fits the enum values being converted to strings.
                expression = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(relation.QueryEntity.GetAttribute("injectionType"), relation), 
                                criteria.InjectionType.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "GasInjectionType"));
                // A non-null set list selects the multi-value form; otherwise the single
                // constraint value is used.
                if (criteria.InjectionType.SetConstraintValues != null)
                {
                    // The whole set is gathered into one array, so a set still takes a single
                    // binding slot: three enum values give one string array of length 3 and raise
                    // Count by one.
                    String[] getInjectionTypeAsString = new String[criteria.InjectionType.SetConstraintValues.Count];
                    // The cast requires the set to be a List of OptimizerInjectionGasrateTypes at
                    // run time; any other list type throws InvalidCastException here.
                    List<OptimizerInjectionGasrateTypes> getInjectionTypeInstance = (List<OptimizerInjectionGasrateTypes>) criteria.InjectionType.SetConstraintValues;
                    for (int i = 0; i < criteria.InjectionType.SetConstraintValues.Count; i++)
                        getInjectionTypeAsString[i] = WellOptimizerOperationSeabedImpl.ConvertToString(getInjectionTypeInstance[i]);
                    // The binding is added only after the operand above has read Count, which
                    // keeps the index pairing correct.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(getInjectionTypeAsString)));
                }
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(WellOptimizerOperationSeabedImpl.ConvertToString(criteria.InjectionType.SingletonConstraintValue))));
                // Both the set and the single-value paths add exactly one binding before
                // returning.
                return expression;                
            }
            // Reached only for BETWEEN and NOT_BETWEEN, returning null with no binding added.
            return expression;
        }

        /// <summary>
        /// Gets the query tree for LastPwiSaved predicate for Seabed
        /// </summary>                
        protected IConditional GetLastPwiSaved(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {            
            IConditional expression = null;
            ISimpleTableReference relation = GetSimpleTableReference("MD_WellOptimizerOperation", Model.GetEntity("StandardEntities.WellOptimizerOperation"));
            // Same null-test shortcut as above, against the "lastPwiSaved" attribute.
            if (criteria.LastPwiSaved.Operator == PredicateOperator.IS_NULL || criteria.LastPwiSaved.Operator == PredicateOperator.IS_NOT_NULL)
            {
                expression = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(relation.QueryEntity.GetAttribute("lastPwiSaved"), relation), criteria.LastPwiSaved.Operator);                
                return expression;
            }
            if (criteria.LastPwiSaved.Operator != PredicateOperator.BETWEEN && criteria.LastPwiSaved.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // The parameter is typed DATE and numbered from the current binding count, so its
                // value has to be added right after.
                expression = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(relation.QueryEntity.GetAttribute("lastPwiSaved"), relation), 
                                criteria.LastPwiSaved.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DATE, "LastPwiSaved"));
                // The set is cast straight to a DateTime array, so the criterion must hold an
                // array of that type; a List would throw InvalidCastException.
                if (criteria.LastPwiSaved.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((DateTime[]) criteria.LastPwiSaved.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LastPwiSaved.SingletonConstraintValue)));
                // One binding has been added, whether it came from the set or from the single
                // value.
                return expression;                
            }
            // BETWEEN and NOT_BETWEEN end here with null.
            return expression;
        }

        /// <summary>
        /// Gets the query tree for LinkToTolerance predicate for Seabed
        /// </summary>                
        protected IConditional GetLinkToTolerance(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {            
            IConditional expression = null;
            ISimpleTableReference relation = GetSimpleTableReference("MD_WellOptimizerOperation", Model.GetEntity("StandardEntities.WellOptimizerOperation"));
            if (criteria.LinkToTolerance.Operator == PredicateOperator.IS_NULL || criteria.LinkToTolerance.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // The criterion LinkToTolerance maps to the attribute "linkTolerance".
                expression = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(relation.QueryEntity.GetAttribute("linkTolerance"), relation), criteria.LinkToTolerance.Operator);                
                return expression;
            }
            if (criteria.LinkToTolerance.Operator != PredicateOperator.BETWEEN && criteria.LinkToTolerance.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // The Boolean criterion is compared as an INTEGER column, so each value is
                // converted before binding.
                expression = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(relation.QueryEntity.GetAttribute("linkTolerance"), relation), 
                                criteria.LinkToTolerance.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "UseOperationTolerances"));
                if (criteria.LinkToTolerance.SetConstraintValues != null)
                {
                    // One Int32 slot per set member, filled in order by the loop below.
                    Int32[] getLinkToToleranceAsInt32 = new Int32[criteria.LinkToTolerance.SetConstraintValues.Count];
                    // The cast requires the set to be a List of Boolean at run time.
                    List<Boolean> getLinkToToleranceInstance = (List<Boolean>) criteria.LinkToTolerance.SetConstraintValues;
                    for (int i = 0; i < criteria.LinkToTolerance.SetConstraintValues.Count; i++)
                        getLinkToToleranceAsInt32[i] = OperationSeabedImpl.ConvertToInt32Internal(getLinkToToleranceInstance[i]);
                    // The converted array is added as one binding, in the slot numbered when the
                    // operand was created.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(getLinkToToleranceAsInt32)));
                }
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(OperationSeabedImpl.ConvertToInt32Internal(criteria.LinkToTolerance.SingletonConstraintValue))));
                // Set or single value, Count rises by exactly one on this path.
                return expression;                
            }
            return expression;
        }

        /// <summary>
        /// Gets the query tree for LiquidRate predicate for Seabed
        /// </summary>                
        protected IConditional GetLiquidRate(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {            
            IConditional expression = null;
            ISimpleTableReference relation = GetSimpleTableReference("MD_WellOptimizerOperation", Model.GetEntity("StandardEntities.WellOptimizerOperation"));
            if (criteria.LiquidRate.Operator == PredicateOperator.IS_NULL || criteria.LiquidRate.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // LiquidRate maps to the attribute "liquidRateOfLastOptimization".
                expression = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(relation.QueryEntity.GetAttribute("liquidRateOfLastOptimization"), relation), criteria.LiquidRate.Operator);                
                return expression;
            }
            if (criteria.LiquidRate.Operator != PredicateOperator.BETWEEN && criteria.LiquidRate.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // DOUBLE parameter numbered by the count read before the binding is added.
                expression = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(relation.QueryEntity.GetAttribute("liquidRateOfLastOptimization"), relation), 
                                criteria.LiquidRate.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "PreviousLiquidRate"));
                // Unlike the enum and Boolean builders, the set is cast directly to a Double array
                // with no per-element conversion.
                if (criteria.LiquidRate.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[]) criteria.LiquidRate.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.LiquidRate.SingletonConstraintValue)));
                return expression;                
            }
            // Returns null for the range operators.
            return expression;
        }

        /// <summary>
        /// Gets the query tree for LocalConstraints predicate for Seabed
        /// </summary>                
        protected IConditional GetLocalConstraints(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {
            // These lookups repeat the relation setup of the other builders, but nothing built
            // from them reaches the return value.
            var relatedIdPathRelation = Model.GetEntity("StandardEntities.WellOptimizerOperation");
            var foreignKeyRelation = this.GetSimpleTableReference("MD_WellOptimizerOperation", relatedIdPathRelation);
            var rootEntity = this.Model;

            // Returns null for any criteria and leaves parameterBindings unchanged.
            return null;   
        }

        /// <summary>
        /// Gets the query tree for MaxBeanSizePerWell predicate for Seabed
        /// </summary>                
        protected IConditional GetMaxBeanSizePerWell(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {            
            IConditional expression = null;
            ISimpleTableReference relation = GetSimpleTableReference("MD_WellOptimizerOperation", Model.GetEntity("StandardEntities.WellOptimizerOperation"));
            if (criteria.MaxBeanSizePerWell.Operator == PredicateOperator.IS_NULL || criteria.MaxBeanSizePerWell.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // MaxBeanSizePerWell maps to the attribute "maxBeanSize"; null tests need no
                // parameter.
                expression = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(relation.QueryEntity.GetAttribute("maxBeanSize"), relation), criteria.MaxBeanSizePerWell.Operator);                
                return expression;
            }
            if (criteria.MaxBeanSizePerWell.Operator != PredicateOperator.BETWEEN && criteria.MaxBeanSizePerWell.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // DOUBLE parameter taking the next binding index.
                expression = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(relation.QueryEntity.GetAttribute("maxBeanSize"), relation), 
                                criteria.MaxBeanSizePerWell.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "MaxBeanSize"));
                // A non-null set must be a Double array at run time, otherwise the cast throws.
                if (criteria.MaxBeanSizePerWell.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[]) criteria.MaxBeanSizePerWell.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxBeanSizePerWell.SingletonConstraintValue)));
                // One binding has been added on this path.
                return expression;                
            }
            return expression;
        }

        /// <summary>
        /// Gets the query tree for MaxFrequencyPerWell predicate for Seabed
        /// </summary>                
        protected IConditional GetMaxFrequencyPerWell(WellOptimizerOperationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
        {            
            IConditional expression = null;
            ISimpleTableReference relation = GetSimpleTableReference("MD_WellOptimizerOperation", Model.GetEntity("StandardEntities.WellOptimizerOperation"));
            if (criteria.MaxFrequencyPerWell.Operator == PredicateOperator.IS_NULL || criteria.MaxFrequencyPerWell.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // MaxFrequencyPerWell maps to the attribute "maxFrequency"; null tests add no
                // binding.
                expression = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(relation.QueryEntity.GetAttribute("maxFrequency"), relation), criteria.MaxFrequencyPerWell.Operator);                
                return expression;
            }
            if (criteria.MaxFrequencyPerWell.Operator != PredicateOperator.BETWEEN && criteria.MaxFrequencyPerWell.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // Same numbering rule: the index equals the binding count before the value is
                // added.
                expression = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(relation.QueryEntity.GetAttribute("maxFrequency"), relation), 
                                criteria.MaxFrequencyPerWell.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "MaxFrequency"));
                // The set is bound as one Double array, taking one slot however many values it
                // holds.
                if (criteria.MaxFrequencyPerWell.SetConstraintValues != null)
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((Double[]) criteria.MaxFrequencyPerWell.SetConstraintValues)));
                else
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MaxFrequencyPerWell.SingletonConstraintValue)));
                return expression;                
            }
            // Reached only for BETWEEN and NOT_BETWEEN, returning null.
            return expression;
        }

        }
        // End of QueryProcessor class

    }
    // End of WellOptimizerOperationSeabedImplAccessor class

#endregion

}
