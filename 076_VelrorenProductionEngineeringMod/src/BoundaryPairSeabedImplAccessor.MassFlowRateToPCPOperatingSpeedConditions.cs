/*
 * Builds query conditions that filter rows of the Seabed.BoundaryPair entity by mass flow rate,
 * gas-oil ratio, operation and PCP operating speed. Each method reads one criterion's operator
 * from the criteria object, resolves the table reference for that entity and returns a predicate
 * over the matching column. When a predicate needs a value, it creates a parameter operand
 * numbered by the current size of the caller's shared parameterBindings list and then appends the
 * value. That order keeps each placeholder's number equal to the position of its bound value.
 * Operators a method does not handle yield null, and no value is bound for them.
 */
using JetBrains.Annotations;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>BoundaryPairSeabedImplAccessor</b> is the implementation accessor for IImplBoundaryPair mapped to the Seabed data store.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [Description("<b>BoundaryPairSeabedImplAccessor</b> is the implementation accessor for IImplBoundaryPair mapped to the Seabed data store.")]
    public partial class BoundaryPairSeabedImplAccessor : ImplAccessor<IImplBoundaryPair>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Turns the MassFlowRate criterion into a condition on the MASS_FLOW_RATE column,
            /// appending at most one value to parameterBindings; null and not-null tests append
            /// nothing.
            /// </summary>
            protected IConditional GetMassFlowRate(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                // The table reference supplies both the queried entity, whose attribute is looked
                // up by column name, and the alias the attribute operand is tied to.
                ISimpleTableReference simpleTableReference = GetSimpleTableReference(("Seabed.BoundaryPair"), this.Model.GetEntity(("Seabed.BoundaryPair")));
                // Null tests compare the column with no operand, so they return before any
                // parameter is created or bound.
                if (criteria.MassFlowRate.Operator == PredicateOperator.IS_NULL || criteria.MassFlowRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(
                      StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(("MASS_FLOW_RATE")), simpleTableReference),
                      criteria.MassFlowRate.Operator);
                    return result;
                }
                else if (criteria.MassFlowRate.Operator != PredicateOperator.BETWEEN && criteria.MassFlowRate.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is parameterBindings.Count taken before the Add below;
                    // with two bindings already present the operand gets index 2, and the value
                    // appended next lands at index 2, so the Add must follow this call.
                    result = StarfishQueryFactory.CreateBinaryPredicate(
                      StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(("MASS_FLOW_RATE")), simpleTableReference),
                      criteria.MassFlowRate.Operator,
                      StarfishQueryFactory.CreateParameterOperand(
                         parameterBindings.Count, 
                         QueryDataTypes.DOUBLE,
                         ("MASS_FLOW_RATE")));
                    // A set constraint, as used by IN-style operators, is bound as one array value
                    // for the single placeholder; otherwise the scalar SingletonConstraintValue is
                    // bound.
                    if (criteria.MassFlowRate.SetConstraintValues != null) {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MassFlowRate.SetConstraintValues.ToArray())));
                    } else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.MassFlowRate.SingletonConstraintValue)));
                    }
                    return result;
                }
                // Only reached for BETWEEN or NOT_BETWEEN, where result is still null.
                return result;
            }
            /// <summary>
            /// Builds the OGR condition the same way as the mass flow rate one, but against the
            /// GAS_OIL_RATIO column, with the same null-test, binary and unhandled-operator paths.
            /// </summary>
            protected IConditional GetOGR(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference simpleTableReference = GetSimpleTableReference(("Seabed.BoundaryPair"), this.Model.GetEntity(("Seabed.BoundaryPair")));
                if (criteria.OGR.Operator == PredicateOperator.IS_NULL || criteria.OGR.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(
                      StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(("GAS_OIL_RATIO")), simpleTableReference),
                      criteria.OGR.Operator);
                    return result;
                }
                else if (criteria.OGR.Operator != PredicateOperator.BETWEEN && criteria.OGR.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // As in the other binary paths, the operand index is the binding count before
                    // this method adds its value.
                    result = StarfishQueryFactory.CreateBinaryPredicate(
                      StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity. GetAttribute(("GAS_OIL_RATIO")), simpleTableReference),
                      criteria.OGR.Operator,
                      StarfishQueryFactory.CreateParameterOperand(
                         parameterBindings.Count, 
                         QueryDataTypes.DOUBLE,
                         ("MASS_FLOW_RATE")));
                    // Binds either the whole set as one array or the single constraint value, so
                    // exactly one binding is appended on this path.
                    if (criteria.OGR.SetConstraintValues != null) {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OGR.SetConstraintValues.ToArray())));
                    } else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OGR.SingletonConstraintValue)));
                    }
                    return result;
                }
                // BETWEEN and NOT_BETWEEN end here with a null result.
                return result;
            }
            /// <summary>
            /// Builds a condition on the operation reference of a boundary pair, which the entity
            /// stores in the FirstOperation and SecondOperation columns; operation objects in the
            /// criteria are bound as their integer Id values.
            /// </summary>
            protected IConditional GetOperation(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Attributes in this method are looked up on the entity definition directly, while
                // the table reference still supplies the alias for each operand.
                IEntityDefinition entity = this.Model.GetEntity(("Seabed.BoundaryPair"));
                ISimpleTableReference simpleTableReference = GetSimpleTableReference(("Seabed.BoundaryPair"), entity);
                IModel model = this.Model;
                // IS_NULL matches when either operation column is null, so a pair with only one
                // operation set still matches.
                if (criteria.Operation.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreateBinaryConditional(
                      StarfishQueryFactory.CreatePredicate(
                          StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(("FirstOperation")), simpleTableReference),
                          PredicateOperator.IS_NULL),
                      LogicalOperator.OR,
                      StarfishQueryFactory.CreatePredicate(
                          StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(("SecondOperation")), simpleTableReference),
                          PredicateOperator.IS_NULL));

                }
                else if (criteria.Operation.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreateBinaryConditional(
                      StarfishQueryFactory.CreatePredicate(
                          StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(("FirstOperation")), simpleTableReference),
                          PredicateOperator.IS_NOT_NULL),
                      LogicalOperator.AND,
                      StarfishQueryFactory.CreatePredicate(
                          StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(("SecondOperation")), simpleTableReference),
                          PredicateOperator.IS_NOT_NULL));

                }
                else if (criteria.Operation.Operator == PredicateOperator.EQUAL_TO)
                {
                    // Equality tests only the SecondOperation column against an INTEGER
                    // placeholder numbered by the current binding count.
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(("SecondOperation")), simpleTableReference),
                        PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.INTEGER,
                            ("OperationID"), 0));
                    // The criterion holds an operation object, so it is converted to its Seabed
                    // implementation and its root part's Id is read; that integer is what the
                    // placeholder receives.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        this.ToImpl<OperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NONE).GetInt(("Id")))));
                    return result;
                }
                else if (criteria.Operation.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(("SecondOperation")), simpleTableReference),
                        PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.INTEGER,
                            ("OperationID"), 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        this.ToImpl<OperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NONE).GetInt(("Id")))));
                    return result;
                }
                else if (criteria.Operation.Operator == PredicateOperator.IN)
                {
                    // IN also tests only SecondOperation, with one INTEGER placeholder whose bound
                    // value may be an array.
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(("SecondOperation")), simpleTableReference),
                        PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.INTEGER,
                            ("OperationID"), 0));
                    // Each operation in the set is converted to its Id in order; for a set of
                    // three operations the array holds three Ids and is bound once as a single
                    // value.
                    if (criteria.Operation.SetConstraintValues != null) {
                        int[] values = new int[criteria.Operation.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Operation.SetConstraintValues.Count; i++)
                        {
                            values[i] = this.ToImpl<OperationSeabedImpl>(criteria.Operation.SetConstraintValues[i]).GetRootPart(EntityCreateOption.NONE).GetInt(("Id"));
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            values)));
                    }
                    else
                    {
                        // With no set given, the single operation's Id is bound, so the IN test
                        // has one candidate.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            this.ToImpl<OperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NONE).GetInt(("Id")))));
                    }
                    return result;
                }
                else if (criteria.Operation.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN follows the IN path exactly, only the operator differs.
                    IConditional result = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute(("SecondOperation")), simpleTableReference),
                        PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count,
                            QueryDataTypes.INTEGER,
                            ("OperationID"), 0));
                    // The Id array has the same length and order as SetConstraintValues, and one
                    // binding is appended for the whole array.
                    if (criteria.Operation.SetConstraintValues != null)
                    {
                        int[] values = new int[criteria.Operation.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Operation.SetConstraintValues.Count; i++)
                        {
                            values[i] = this.ToImpl<OperationSeabedImpl>(criteria.Operation.SetConstraintValues[i]).GetRootPart(EntityCreateOption.NONE).GetInt(("Id"));
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            values)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            this.ToImpl<OperationSeabedImpl>(criteria.Operation.SingletonConstraintValue).GetRootPart(EntityCreateOption.NONE).GetInt(("Id")))));
                    }
                    return result;
                }
                // Any other operator, such as an ordering comparison, produces no condition and
                // binds nothing.
                return null;
            }
            /// <summary>
            /// Builds the PCPOperatingSpeed condition on the PCPOperatingSpeed column, following
            /// the same null-test and binary paths as the numeric criteria above.
            /// </summary>
            protected IConditional GetPCPOperatingSpeed(BoundaryPairAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                ISimpleTableReference simpleTableReference = GetSimpleTableReference(("Seabed.BoundaryPair"), this.Model.GetEntity(("Seabed.BoundaryPair")));
                if (criteria.PCPOperatingSpeed.Operator == PredicateOperator.IS_NULL || criteria.PCPOperatingSpeed.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    result = StarfishQueryFactory.CreatePredicate(
                      StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(("PCPOperatingSpeed")), simpleTableReference),
                      criteria.PCPOperatingSpeed.Operator);
                    return result;
                }
                else if (criteria.PCPOperatingSpeed.Operator != PredicateOperator.BETWEEN && criteria.PCPOperatingSpeed.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder is typed DOUBLE and numbered by the current binding count,
                    // which must be read before the value below is appended.
                    result = StarfishQueryFactory.CreateBinaryPredicate(
                      StarfishQueryFactory.CreateAttributeOperand(simpleTableReference.QueryEntity.GetAttribute(("PCPOperatingSpeed")), simpleTableReference),
                      criteria.PCPOperatingSpeed.Operator,
                      StarfishQueryFactory.CreateParameterOperand(
                         parameterBindings.Count,
                         QueryDataTypes.DOUBLE,
                         ("MASS_FLOW_RATE")));
                    // The speed value or values go into parameterBindings right after the
                    // placeholder is made, either as one array or as the single constraint value.
                    if (criteria.PCPOperatingSpeed.SetConstraintValues != null) {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PCPOperatingSpeed.SetConstraintValues.ToArray())));
                    } else {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.PCPOperatingSpeed.SingletonConstraintValue)));
                    }
                    return result;
                }
                // Reached only for BETWEEN or NOT_BETWEEN, with result still null.
                return result;
            }
        }
    }
}
