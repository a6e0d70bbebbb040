/*
 * Builds query conditions on the numeric limit columns of the constraint_engine_constraint table,
 * one method for each criteria field of LocalConstraintItemAccessor.QueryCriteria. Each method
 * reads its field's operator and maps the field to one fixed column: oil_max_rate, max_power,
 * max_produced_gas_rate, max_speed, gas_max_rate, max_velocity or water_max_rate. It then returns
 * an IConditional made by AbstractQueryProcessor.StarfishQueryFactory. The caller-owned
 * parameterBindings list is the state all methods share. A comparison operator appends exactly one
 * value to it, and the placeholder in the predicate takes its index from the list's count just
 * before that append. A caller that passes one list through several of these methods therefore
 * gets placeholders numbered 0, 1, 2 and so on, matching the positions of the bound values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using JetBrains.Annotations;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>LocalConstraintItemSeabedImplAccessor</b> is the implementation accessor for IImplLocalConstraintItem mapped to the Seabed data store.
    /// Implementation accessors (also known as IAs) are internal to the data model. The primary purpose of the IA is
    /// to interact with the db. Thus, there is an IA for each of the popular dbs our ecosystem uses, e.g., Seabed and Oracle.
    /// A IA may derive from another, thus forming the IA inheritance scheme mirroring the one for IImplXXX family.
    /// It is anticipated, that more base IAs will be needed. One for db tables with just one primary key field for instance,
    /// where the IAs for the seabed and current_version tables will derive from.
    /// </summary>
    public partial class LocalConstraintItemSeabedImplAccessor : ImplAccessor<IImplLocalConstraintItem>
    {
        /// <summary>
        /// Query processor for Seabed.
        /// </summary>
        internal new partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            
            /// <summary>
            /// Constructs MaxOilRate query.
            /// </summary>
            protected
            IConditional
            GetMaxOilRate(
                LocalConstraintItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings
            )
            {
                // The expression starts unassigned, and only the branches below set it.
                IConditional expression = null;

                // Resolves the constraint_engine_constraint table against the
                // StandardDomain.LocalConstraintItem entity. The column operand below is looked up
                // through this reference's QueryEntity, so the column name must exist on that
                // entity.
                ISimpleTableReference tableReference = this.GetSimpleTableReference("constraint_engine_constraint", this.Model.GetEntity("StandardDomain.LocalConstraintItem"));
        
                // Null tests need no right-hand value, so this branch builds a one-operand
                // predicate and adds nothing to parameterBindings. Indexes handed out by later
                // calls therefore stay unchanged.
                if (criteria.MaxOilRate.Operator == PredicateOperator.IS_NULL || criteria.MaxOilRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // The operator is passed through unchanged, giving an oil_max_rate IS NULL or
                    // IS NOT NULL test.
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("oil_max_rate"), tableReference),
                                                                                             criteria.MaxOilRate.Operator);

                    // Returning here stops the comparison branch below from also running and
                    // binding a value that a null test never reads.
                    return expression;
                }
    
                // Every operator that is neither a null test nor one of the two range operators is
                // built as a binary comparison of the column against one parameter.
                if (criteria.MaxOilRate.Operator != PredicateOperator.BETWEEN && criteria.MaxOilRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter operand's index is parameterBindings.Count, read before the
                    // Add below, so it points at the slot the value is about to occupy. Example:
                    // with 3 bindings already in the list, the placeholder gets index 3 and the
                    // value appended next lands at index 3. Doing the Add first would make the
                    // placeholder point one slot past its value.
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("oil_max_rate"),
                                                                                                                                                                    tableReference),
                                                                                                   criteria.MaxOilRate.Operator,
                                                                                                   AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "value"));

                    // A non-null SetConstraintValues takes precedence over
                    // SingletonConstraintValue. The set is cast to double[] and bound as one data
                    // value under the single placeholder, so exactly one binding is added either
                    // way. A set of any other runtime type makes the cast throw
                    // InvalidCastException before anything is appended.
                    if (criteria.MaxOilRate.SetConstraintValues != null)
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.MaxOilRate.SetConstraintValues)));
                    else
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MaxOilRate.SingletonConstraintValue)));
                    
                    // At this point the list has grown by exactly one, so the next condition built
                    // with the same list receives the following index.
                    return expression;
                }

                return expression;
            }
        
            /// <summary>
            /// Constructs MaxPower query.
            /// </summary>
            protected
            IConditional
            GetMaxPower(
                LocalConstraintItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings
            )
            {
                // Follows the same three-way split as the oil rate method, here for the max_power
                // column.
                IConditional expression = null;

                // Each method resolves its own table reference. All seven use the same table name
                // and entity, so their conditions are built against the same table.
                ISimpleTableReference tableReference = this.GetSimpleTableReference("constraint_engine_constraint", this.Model.GetEntity("StandardDomain.LocalConstraintItem"));
        
                // IS_NULL and IS_NOT_NULL are tested first because they take no value. If this
                // test came after the comparison check, they would pass that check and bind a
                // value.
                if (criteria.MaxPower.Operator == PredicateOperator.IS_NULL || criteria.MaxPower.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("max_power"), tableReference),
                                                                                             criteria.MaxPower.Operator);

                    return expression;
                }
    
                // Example: for an ordinary comparison operator with SingletonConstraintValue 500
                // and an empty binding list, the result compares max_power with placeholder 0, and
                // 500 becomes binding 0.
                if (criteria.MaxPower.Operator != PredicateOperator.BETWEEN && criteria.MaxPower.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("max_power"),
                                                                                                                                                                    tableReference),
                                                                                                   criteria.MaxPower.Operator,
                                                                                                   AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "value"));

                    // Only whether SetConstraintValues is null decides which value is bound. When
                    // the set is null, SingletonConstraintValue is used as it stands, with no
                    // check of its own.
                    if (criteria.MaxPower.SetConstraintValues != null)
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.MaxPower.SetConstraintValues)));
                    else
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MaxPower.SingletonConstraintValue)));
                    
                    return expression;
                }

                return expression;
            }
        
            /// <summary>
            /// Constructs MaxProducedGasRate query.
            /// </summary>
            protected
            IConditional
            GetMaxProducedGasRate(
                LocalConstraintItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings
            )
            {
                IConditional expression = null;

                // Looks up the same table and entity as the other methods. Only the attribute name
                // below differs, and here it is max_produced_gas_rate.
                ISimpleTableReference tableReference = this.GetSimpleTableReference("constraint_engine_constraint", this.Model.GetEntity("StandardDomain.LocalConstraintItem"));
        
                // No binding is added for a null test on max_produced_gas_rate, so the list length
                // here equals its length on entry.
                if (criteria.MaxProducedGasRate.Operator == PredicateOperator.IS_NULL || criteria.MaxProducedGasRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("max_produced_gas_rate"), tableReference),
                                                                                             criteria.MaxProducedGasRate.Operator);

                    return expression;
                }
    
                if (criteria.MaxProducedGasRate.Operator != PredicateOperator.BETWEEN && criteria.MaxProducedGasRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder is typed QueryDataTypes.DOUBLE and named "value", matching
                    // the double[] cast used for sets just below.
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("max_produced_gas_rate"),
                                                                                                                                                                    tableReference),
                                                                                                   criteria.MaxProducedGasRate.Operator,
                                                                                                   AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "value"));

                    // Sets and single values share one placeholder shape. The factory receives
                    // either an array or a scalar, but the operand index and type are the same in
                    // both cases.
                    if (criteria.MaxProducedGasRate.SetConstraintValues != null)
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.MaxProducedGasRate.SetConstraintValues)));
                    else
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MaxProducedGasRate.SingletonConstraintValue)));
                    
                    // Returns the comparison predicate after exactly one append to
                    // parameterBindings.
                    return expression;
                }

                return expression;
            }
        
            /// <summary>
            /// Constructs MaxSpeed query.
            /// </summary>
            protected
            IConditional
            GetMaxSpeed(
                LocalConstraintItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings
            )
            {
                IConditional expression = null;

                ISimpleTableReference tableReference = this.GetSimpleTableReference("constraint_engine_constraint", this.Model.GetEntity("StandardDomain.LocalConstraintItem"));
        
                // Example: for IS_NOT_NULL with 2 bindings already present, the result is a
                // max_speed IS NOT NULL predicate and the list still holds 2 bindings.
                if (criteria.MaxSpeed.Operator == PredicateOperator.IS_NULL || criteria.MaxSpeed.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("max_speed"), tableReference),
                                                                                             criteria.MaxSpeed.Operator);

                    // The null-test result is returned without reaching the parameter code, so no
                    // placeholder index is consumed.
                    return expression;
                }
    
                // The range operators are excluded by name here, and all other operators share the
                // single-parameter path.
                if (criteria.MaxSpeed.Operator != PredicateOperator.BETWEEN && criteria.MaxSpeed.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // With a parameter list already holding one binding from an earlier condition,
                    // the max_speed placeholder gets index 1.
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("max_speed"),
                                                                                                                                                                    tableReference),
                                                                                                   criteria.MaxSpeed.Operator,
                                                                                                   AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "value"));

                    // The binding is appended after the predicate is built, which is the order
                    // that keeps the placeholder index equal to the value's position.
                    if (criteria.MaxSpeed.SetConstraintValues != null)
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.MaxSpeed.SetConstraintValues)));
                    else
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MaxSpeed.SingletonConstraintValue)));
                    
                    return expression;
                }

                return expression;
            }
        
            /// <summary>
            /// Constructs MaxTotalGasRate query.
            /// </summary>
            protected
            IConditional
            GetMaxTotalGasRate(
                LocalConstraintItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings
            )
            {
                IConditional expression = null;

                // The column for this criteria field is gas_max_rate, a name that does not follow
                // the field name, so each method's column mapping has to be read from its own
                // string literal.
                ISimpleTableReference tableReference = this.GetSimpleTableReference("constraint_engine_constraint", this.Model.GetEntity("StandardDomain.LocalConstraintItem"));
        
                if (criteria.MaxTotalGasRate.Operator == PredicateOperator.IS_NULL || criteria.MaxTotalGasRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Builds a unary gas_max_rate null test from the operator as given.
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("gas_max_rate"), tableReference),
                                                                                             criteria.MaxTotalGasRate.Operator);

                    return expression;
                }
    
                if (criteria.MaxTotalGasRate.Operator != PredicateOperator.BETWEEN && criteria.MaxTotalGasRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Compares gas_max_rate with the placeholder at the current end of the binding
                    // list.
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("gas_max_rate"),
                                                                                                                                                                    tableReference),
                                                                                                   criteria.MaxTotalGasRate.Operator,
                                                                                                   AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "value"));

                    // Example: with SetConstraintValues holding two doubles and 4 existing
                    // bindings, the placeholder is index 4, the array is bound as one value at
                    // index 4, and the list grows to 5.
                    if (criteria.MaxTotalGasRate.SetConstraintValues != null)
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.MaxTotalGasRate.SetConstraintValues)));
                    else
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MaxTotalGasRate.SingletonConstraintValue)));
                    
                    return expression;
                }

                return expression;
            }
        
            /// <summary>
            /// Constructs MaxVelocity query.
            /// </summary>
            protected
            IConditional
            GetMaxVelocity(
                LocalConstraintItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings
            )
            {
                IConditional expression = null;

                // Resolves the constraint table again for the max_velocity condition, using the
                // same table name and entity as the other methods.
                ISimpleTableReference tableReference = this.GetSimpleTableReference("constraint_engine_constraint", this.Model.GetEntity("StandardDomain.LocalConstraintItem"));
        
                // A null test on max_velocity returns before the list is read, so the list may
                // hold any number of bindings here.
                if (criteria.MaxVelocity.Operator == PredicateOperator.IS_NULL || criteria.MaxVelocity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("max_velocity"), tableReference),
                                                                                             criteria.MaxVelocity.Operator);

                    return expression;
                }
    
                if (criteria.MaxVelocity.Operator != PredicateOperator.BETWEEN && criteria.MaxVelocity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The max_velocity column is compared with a DOUBLE placeholder whose index is
                    // the binding count before this call adds its value.
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("max_velocity"),
                                                                                                                                                                    tableReference),
                                                                                                   criteria.MaxVelocity.Operator,
                                                                                                   AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "value"));

                    // Exactly one of these two Add calls runs, so every comparison adds one
                    // binding whether it carries a set or a single value.
                    if (criteria.MaxVelocity.SetConstraintValues != null)
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.MaxVelocity.SetConstraintValues)));
                    else
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MaxVelocity.SingletonConstraintValue)));
                    
                    // Returns the max_velocity comparison after its value has been bound.
                    return expression;
                }

                return expression;
            }
        
            /// <summary>
            /// Constructs MaxWaterRate query.
            /// </summary>
            protected
            IConditional
            GetMaxWaterRate(
                LocalConstraintItemAccessor.QueryCriteria criteria,
                IList<IValueOperand> parameterBindings
            )
            {
                IConditional expression = null;

                ISimpleTableReference tableReference = this.GetSimpleTableReference("constraint_engine_constraint", this.Model.GetEntity("StandardDomain.LocalConstraintItem"));
        
                // Null tests on water_max_rate are handled first and bind nothing, so they never
                // consume a placeholder index.
                if (criteria.MaxWaterRate.Operator == PredicateOperator.IS_NULL || criteria.MaxWaterRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // The resulting predicate references only the column and the operator, with no
                    // parameter operand.
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("water_max_rate"), tableReference),
                                                                                             criteria.MaxWaterRate.Operator);

                    return expression;
                }
    
                if (criteria.MaxWaterRate.Operator != PredicateOperator.BETWEEN && criteria.MaxWaterRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Example: if GetMaxOilRate and GetMaxPower each appended one value to an
                    // initially empty list, this placeholder gets index 2.
                    expression = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute("water_max_rate"),
                                                                                                                                                                    tableReference),
                                                                                                   criteria.MaxWaterRate.Operator,
                                                                                                   AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "value"));

                    // The choice between the set and the single value mirrors the other methods,
                    // so a shared list stays aligned however these conditions are mixed.
                    if (criteria.MaxWaterRate.SetConstraintValues != null)
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.MaxWaterRate.SetConstraintValues)));
                    else
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.MaxWaterRate.SingletonConstraintValue)));
                    
                    // The list now has one more entry than it had on entry to this method.
                    return expression;
                }

                return expression;
            }
        }
    }
}
