/*
 * Turns per-field filter criteria for local station constraint records into query predicates on
 * the LocalStationConstraints entity of PROCESS_SCHEMA, with one protected method per numeric
 * column. Each method reads the operator from its criteria field. It then builds either a unary
 * null-test predicate or a binary comparison against a DOUBLE parameter, and returns it to the
 * caller to combine. The parameterBindings list is state shared across calls: a binary predicate
 * takes the list's current Count as its parameter index and then appends exactly one value.
 * Indices and values therefore stay aligned only if the same list is passed through every call in
 * sequence. BETWEEN and NOT_BETWEEN produce no predicate and bind nothing here.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    public partial class LocalConstraintItemSeabedImplAccessor : ImplAccessor<IImplLocalConstraintItem>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal new partial class QueryProcessor : NamedItemSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the filter for the MAX_WELLHEAD_TEMP column from
            /// criteria.MaxWellheadTemperature. Both criteria and that field must be non-null,
            /// because the operator is read from them without a check. The result is a unary
            /// predicate for IS_NULL or IS_NOT_NULL, a binary predicate with one bound value for
            /// the other operators, or null for BETWEEN and NOT_BETWEEN.
            /// </summary>
            protected IConditional GetMaxWellheadTemperature(Velroren.Production.Engineering.Model.StandardDomain.LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                // Stays null unless one of the two branches below assigns it, so the final return
                // hands back null for the range operators.
                IConditional whereClause = null;
                // The table reference is looked up on every call rather than kept between calls.
                // It supplies both the attribute metadata and the reference that the attribute
                // operand is bound to.
                ISimpleTableReference basetableReference = GetSimpleTableReference("PROCESS_SCHEMA",
                                                                                   this.Model.GetEntity
                                                                                       ("LocalStationConstraints"));
                // A null test compares against no value, so this branch returns before touching
                // parameterBindings and leaves its Count unchanged for the next field's method.
                if (criteria.MaxWellheadTemperature.Operator == PredicateOperator.IS_NULL ||
                    criteria.MaxWellheadTemperature.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // The operator is handed to CreatePredicate through an as-cast, which yields
                    // null rather than throwing if the object is not a PredicateOperator.
                    whereClause =
                        StarfishQueryFactory
                                  .CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                                      basetableReference.QueryEntity.GetAttribute("MAX_WELLHEAD_TEMP"), basetableReference),
                                                   criteria.MaxWellheadTemperature.Operator as
                                                   PredicateOperator);
                    return whereClause;
                }
                // Any operator other than the two null tests and the two range operators takes
                // this path, and each such operator gets exactly one bound value.
                if (!(criteria.MaxWellheadTemperature.Operator == PredicateOperator.BETWEEN ||
                      criteria.MaxWellheadTemperature.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    // The parameter index is read from parameterBindings.Count before the value is
                    // added below. With two bindings already present, the placeholder gets index
                    // 2, the value appended next lands at position 2, and Count ends at 3. Adding
                    // the value first would shift the index by one and pair the placeholder with
                    // the wrong value.
                    whereClause =
                        StarfishQueryFactory.CreateBinaryPredicate(
                                  StarfishQueryFactory.CreateAttributeOperand(
                                      basetableReference.QueryEntity.GetAttribute("MAX_WELLHEAD_TEMP"),
                                      basetableReference), criteria.MaxWellheadTemperature.Operator as PredicateOperator,
                                                                          StarfishQueryFactory.CreateParameterOperand(
                                                                              parameterBindings.Count,
                                                                              QueryDataTypes.DOUBLE,
                                                                              "MaxWellheadTemperature"));
                    // When set values are present they take precedence over the singleton value.
                    // The double cast through object lets the conversion compile, and at run time
                    // anything that is not a double array throws InvalidCastException.
                    if (criteria.MaxWellheadTemperature.SetConstraintValues != null)
                    {
                        // The whole array becomes a single binding, so a set of values still uses
                        // only one parameter slot.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    (double[])
                                        (object)criteria.MaxWellheadTemperature.SetConstraintValues)));
                    }
                    else
                    {
                        // With no set values, the scalar singleton value is bound instead, filling
                        // the slot reserved by the placeholder above.
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    criteria.MaxWellheadTemperature.SingletonConstraintValue)));
                    }
                    // On this path the method has added exactly one placeholder and one binding
                    // for this field.
                    return whereClause;
                }

                // Reached only for BETWEEN and NOT_BETWEEN; no predicate is built,
                // parameterBindings is left as it was, and the caller receives null.
                return whereClause;
            }
            /// <summary>
            /// Filters on the MIN_BEAN_SIZE column using criteria.MinBeanSize, with the same three
            /// outcomes as the wellhead temperature filter: a null test, a one-parameter
            /// comparison, or null for range operators.
            /// </summary>
            protected IConditional GetMinBeanSize(Velroren.Production.Engineering.Model.StandardDomain.LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional whereClause = null;
                // The same entity and schema are resolved here as in the other filters, so every
                // predicate from this class targets the LocalStationConstraints table.
                ISimpleTableReference basetableReference = GetSimpleTableReference("PROCESS_SCHEMA",
                                                                                   this.Model.GetEntity
                                                                                       ("LocalStationConstraints"));
                // IS_NULL and IS_NOT_NULL return at once with no binding, so a later field's
                // placeholder reuses the index this field did not take.
                if (criteria.MinBeanSize.Operator == PredicateOperator.IS_NULL ||
                    criteria.MinBeanSize.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    whereClause =
                        StarfishQueryFactory
                                  .CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                                      basetableReference.QueryEntity.GetAttribute("MIN_BEAN_SIZE"), basetableReference),
                                                   criteria.MinBeanSize.Operator as
                                                   PredicateOperator);
                    return whereClause;
                }
                // Negating the range check sends every remaining operator to the single-value
                // comparison.
                if (!(criteria.MinBeanSize.Operator == PredicateOperator.BETWEEN ||
                      criteria.MinBeanSize.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    // The placeholder named MinBeanSize is typed DOUBLE, and its index is the
                    // binding count at this moment.
                    whereClause =
                        StarfishQueryFactory.CreateBinaryPredicate(
                                  StarfishQueryFactory.CreateAttributeOperand(
                                      basetableReference.QueryEntity.GetAttribute("MIN_BEAN_SIZE"),
                                      basetableReference), criteria.MinBeanSize.Operator as PredicateOperator,
                                                                          StarfishQueryFactory.CreateParameterOperand(
                                                                              parameterBindings.Count,
                                                                              QueryDataTypes.DOUBLE,
                                                                              "MinBeanSize"));
                    // A non-null set of bean sizes is bound as one double array, otherwise the
                    // scalar singleton is bound; exactly one value is appended either way.
                    if (criteria.MinBeanSize.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    (double[])
                                        (object)criteria.MinBeanSize.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    criteria.MinBeanSize.SingletonConstraintValue)));
                    }
                    return whereClause;
                }

                // The range operators fall through to here with whereClause still null and nothing
                // added to the bindings.
                return whereClause;
            }
            /// <summary>
            /// Filters on the MIN_BUBBLE_POINT_PRESSURE column from
            /// criteria.MinBubblePointPressure. The field and its Operator must be readable, since
            /// they are dereferenced with no null check.
            /// </summary>
            protected IConditional GetMinBubblePointPressure(Velroren.Production.Engineering.Model.StandardDomain.LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional whereClause = null;
                ISimpleTableReference basetableReference = GetSimpleTableReference("PROCESS_SCHEMA",
                                                                                   this.Model.GetEntity
                                                                                       ("LocalStationConstraints"));
                // For a null test only the column and operator matter, and any constraint values
                // on the criteria field are ignored.
                if (criteria.MinBubblePointPressure.Operator == PredicateOperator.IS_NULL ||
                    criteria.MinBubblePointPressure.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    whereClause =
                        StarfishQueryFactory
                                  .CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                                      basetableReference.QueryEntity.GetAttribute("MIN_BUBBLE_POINT_PRESSURE"), basetableReference),
                                                   criteria.MinBubblePointPressure.Operator as
                                                   PredicateOperator);
                    return whereClause;
                }
                if (!(criteria.MinBubblePointPressure.Operator == PredicateOperator.BETWEEN ||
                      criteria.MinBubblePointPressure.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    // Because the index comes from Count, calling this method on a list that
                    // already holds one binding gives the placeholder index 1 and appends the
                    // pressure value at position 1.
                    whereClause =
                        StarfishQueryFactory.CreateBinaryPredicate(
                                  StarfishQueryFactory.CreateAttributeOperand(
                                      basetableReference.QueryEntity.GetAttribute("MIN_BUBBLE_POINT_PRESSURE"),
                                      basetableReference), criteria.MinBubblePointPressure.Operator as PredicateOperator,
                                                                          StarfishQueryFactory.CreateParameterOperand(
                                                                              parameterBindings.Count,
                                                                              QueryDataTypes.DOUBLE,
                                                                              "MinBubblePointPressure"));
                    // A set of pressures must really be a double array at run time, or the cast
                    // below throws before anything is added.
                    if (criteria.MinBubblePointPressure.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    (double[])
                                        (object)criteria.MinBubblePointPressure.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    criteria.MinBubblePointPressure.SingletonConstraintValue)));
                    }
                    return whereClause;
                }

                // For BETWEEN and NOT_BETWEEN the method returns null without reading any
                // constraint values.
                return whereClause;
            }
            /// <summary>
            /// Filters on the MIN_FREQUENCY column from criteria.MinFrequency. It uses the shared
            /// pattern of a null-test predicate, or a comparison against one DOUBLE parameter named
            /// MinFrequency.
            /// </summary>
            protected IConditional GetMinFrequency(Velroren.Production.Engineering.Model.StandardDomain.LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional whereClause = null;
                ISimpleTableReference basetableReference = GetSimpleTableReference("PROCESS_SCHEMA",
                                                                                   this.Model.GetEntity
                                                                                       ("LocalStationConstraints"));
                // Returning early here keeps parameterBindings free of a value that no placeholder
                // would reference.
                if (criteria.MinFrequency.Operator == PredicateOperator.IS_NULL ||
                    criteria.MinFrequency.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    whereClause =
                        StarfishQueryFactory
                                  .CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                                      basetableReference.QueryEntity.GetAttribute("MIN_FREQUENCY"), basetableReference),
                                                   criteria.MinFrequency.Operator as
                                                   PredicateOperator);
                    return whereClause;
                }
                if (!(criteria.MinFrequency.Operator == PredicateOperator.BETWEEN ||
                      criteria.MinFrequency.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    // Building the predicate before appending is what keeps the placeholder index
                    // equal to the position of the value added next.
                    whereClause =
                        StarfishQueryFactory.CreateBinaryPredicate(
                                  StarfishQueryFactory.CreateAttributeOperand(
                                      basetableReference.QueryEntity.GetAttribute("MIN_FREQUENCY"),
                                      basetableReference), criteria.MinFrequency.Operator as PredicateOperator,
                                                                          StarfishQueryFactory.CreateParameterOperand(
                                                                              parameterBindings.Count,
                                                                              QueryDataTypes.DOUBLE,
                                                                              "MinFrequency"));
                    // When set values are absent, the singleton frequency is bound instead.
                    if (criteria.MinFrequency.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    (double[])
                                        (object)criteria.MinFrequency.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    criteria.MinFrequency.SingletonConstraintValue)));
                    }
                    return whereClause;
                }

                // The null result for the range operators is returned here, with the binding list
                // untouched.
                return whereClause;
            }
            /// <summary>
            /// Filters on the MIN_GAS_LIFT_RATE column. The criteria property is spelled
            /// MinGasliftRate, and the parameter name is taken from that spelling rather than from
            /// the column name.
            /// </summary>
            protected IConditional GetMinGasliftRate(Velroren.Production.Engineering.Model.StandardDomain.LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional whereClause = null;
                ISimpleTableReference basetableReference = GetSimpleTableReference("PROCESS_SCHEMA",
                                                                                   this.Model.GetEntity
                                                                                       ("LocalStationConstraints"));
                // Null tests build a unary predicate and bind nothing.
                if (criteria.MinGasliftRate.Operator == PredicateOperator.IS_NULL ||
                    criteria.MinGasliftRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    whereClause =
                        StarfishQueryFactory
                                  .CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                                      basetableReference.QueryEntity.GetAttribute("MIN_GAS_LIFT_RATE"), basetableReference),
                                                   criteria.MinGasliftRate.Operator as
                                                   PredicateOperator);
                    return whereClause;
                }
                if (!(criteria.MinGasliftRate.Operator == PredicateOperator.BETWEEN ||
                      criteria.MinGasliftRate.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    // The comparison uses the caller's operator against a DOUBLE placeholder whose
                    // index is the current binding count.
                    whereClause =
                        StarfishQueryFactory.CreateBinaryPredicate(
                                  StarfishQueryFactory.CreateAttributeOperand(
                                      basetableReference.QueryEntity.GetAttribute("MIN_GAS_LIFT_RATE"),
                                      basetableReference), criteria.MinGasliftRate.Operator as PredicateOperator,
                                                                          StarfishQueryFactory.CreateParameterOperand(
                                                                              parameterBindings.Count,
                                                                              QueryDataTypes.DOUBLE,
                                                                              "MinGasliftRate"));
                    // Either the gas lift rate array or the single rate is appended, never both,
                    // so Count grows by exactly one on this path.
                    if (criteria.MinGasliftRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    (double[])
                                        (object)criteria.MinGasliftRate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    criteria.MinGasliftRate.SingletonConstraintValue)));
                    }
                    return whereClause;
                }

                // Range operators yield null here, and no value is bound for this field.
                return whereClause;
            }
            /// <summary>
            /// Filters on the MIN_LIQUID_RATE column using criteria.MinLiquidRate, following the
            /// same operator dispatch as the other filters in this class.
            /// </summary>
            protected IConditional GetMinLiquidRate(Velroren.Production.Engineering.Model.StandardDomain.LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional whereClause = null;
                ISimpleTableReference basetableReference = GetSimpleTableReference("PROCESS_SCHEMA",
                                                                                   this.Model.GetEntity
                                                                                       ("LocalStationConstraints"));
                // For a null test the returned predicate carries no parameter, so the shared
                // list's Count is the same on exit as on entry.
                if (criteria.MinLiquidRate.Operator == PredicateOperator.IS_NULL ||
                    criteria.MinLiquidRate.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    whereClause =
                        StarfishQueryFactory
                                  .CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                                      basetableReference.QueryEntity.GetAttribute("MIN_LIQUID_RATE"), basetableReference),
                                                   criteria.MinLiquidRate.Operator as
                                                   PredicateOperator);
                    return whereClause;
                }
                if (!(criteria.MinLiquidRate.Operator == PredicateOperator.BETWEEN ||
                      criteria.MinLiquidRate.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    // If several filters share one list, each binary predicate takes the next free
                    // index in call order. For example, an earlier filter that bound one value
                    // leaves Count at 1, so this placeholder gets index 1.
                    whereClause =
                        StarfishQueryFactory.CreateBinaryPredicate(
                                  StarfishQueryFactory.CreateAttributeOperand(
                                      basetableReference.QueryEntity.GetAttribute("MIN_LIQUID_RATE"),
                                      basetableReference), criteria.MinLiquidRate.Operator as PredicateOperator,
                                                                          StarfishQueryFactory.CreateParameterOperand(
                                                                              parameterBindings.Count,
                                                                              QueryDataTypes.DOUBLE,
                                                                              "MinLiquidRate"));
                    // A non-null set of rates is bound as a single array value, otherwise the
                    // scalar rate is bound.
                    if (criteria.MinLiquidRate.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    (double[])
                                        (object)criteria.MinLiquidRate.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    criteria.MinLiquidRate.SingletonConstraintValue)));
                    }
                    return whereClause;
                }

                // BETWEEN and NOT_BETWEEN reach this line and return null.
                return whereClause;
            }
            /// <summary>
            /// Filters on the MIN_POWER column from criteria.MinPower. It returns a null-test
            /// predicate, a single-parameter comparison, or null for the range operators.
            /// </summary>
            protected IConditional GetMinPower(Velroren.Production.Engineering.Model.StandardDomain.LocalConstraintItemAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {

                IConditional whereClause = null;
                ISimpleTableReference basetableReference = GetSimpleTableReference("PROCESS_SCHEMA",
                                                                                   this.Model.GetEntity
                                                                                       ("LocalStationConstraints"));
                // This null-test branch adds nothing to parameterBindings.
                if (criteria.MinPower.Operator == PredicateOperator.IS_NULL ||
                    criteria.MinPower.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    whereClause =
                        StarfishQueryFactory
                                  .CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(
                                      basetableReference.QueryEntity.GetAttribute("MIN_POWER"), basetableReference),
                                                   criteria.MinPower.Operator as
                                                   PredicateOperator);
                    return whereClause;
                }
                if (!(criteria.MinPower.Operator == PredicateOperator.BETWEEN ||
                      criteria.MinPower.Operator == PredicateOperator.NOT_BETWEEN))
                {
                    // The placeholder index is fixed here from the current Count, which the Add
                    // below then fills.
                    whereClause =
                        StarfishQueryFactory.CreateBinaryPredicate(
                                  StarfishQueryFactory.CreateAttributeOperand(
                                      basetableReference.QueryEntity.GetAttribute("MIN_POWER"),
                                      basetableReference), criteria.MinPower.Operator as PredicateOperator,
                                                                          StarfishQueryFactory.CreateParameterOperand(
                                                                              parameterBindings.Count,
                                                                              QueryDataTypes.DOUBLE,
                                                                              "MinPower"));
                    // As in the other filters, set values take precedence over the singleton
                    // value, and exactly one value is appended for the placeholder.
                    if (criteria.MinPower.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    (double[])
                                        (object)criteria.MinPower.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(
                            StarfishQueryFactory.CreateValueOperand(
                                StarfishQueryFactory.CreateDataValue(
                                    criteria.MinPower.SingletonConstraintValue)));
                    }
                    // Returns the comparison once its single value has been bound.
                    return whereClause;
                }

                // Only the range operators end here, with a null result and the binding list
                // unchanged.
                return whereClause;
            }
        }
    }
}
