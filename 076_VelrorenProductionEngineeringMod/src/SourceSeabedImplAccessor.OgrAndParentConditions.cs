/*
 * Builds query predicates for three source criteria: OGR compared as a double,
 * OverridesInitialized compared as an integer, and Parent compared through an integer read from
 * each parent's root part. Each method reads the criterion's operator, gets a simple table
 * reference for a model entity, and builds a predicate on one of that entity's attributes.
 * Value-bearing operators also create a parameter operand whose index is the current count of
 * parameterBindings, then append the bound value, so the operand points at the slot just filled.
 * Callers share one parameterBindings list across calls, and bindings from earlier predicates
 * shift the indexes of later ones.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractQueryProcessor;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>SourceSeabedImplAccessor</b> is the implementation accessor for IImplSource mapped to the Seabed data store.
    /// </summary>
    public partial class SourceSeabedImplAccessor : ImplAccessor<IImplSource>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal new partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Null tests give a predicate with no parameter, and other operators give a binary
            /// predicate against a DOUBLE parameter. BETWEEN and NOT_BETWEEN match neither branch,
            /// so they reach the final return and yield null with no binding added.
            /// </summary>
            protected IConditional GetOGR(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                // The same alias is used for both the attribute operand and the table it is read
                // from, so the predicate refers to one table reference.
                var masterTableAlias = GetSimpleTableReference("*invalid*", this.Model.GetEntity("*invalid*"));
                // IS_NULL and IS_NOT_NULL carry no value, so nothing is appended to
                // parameterBindings on this path.
                if (criteria.OGR.Operator == PredicateOperator.IS_NULL || criteria.OGR.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(masterTableAlias.QueryEntity.GetAttribute("*invalid*"), masterTableAlias),
                        criteria.OGR.Operator);
                    return predicate;
                }
                else if (criteria.OGR.Operator != PredicateOperator.BETWEEN && criteria.OGR.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is parameterBindings.Count read before the Add below.
                    // With two bindings already present, this operand uses index 2 and the value
                    // appended next lands at index 2.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(masterTableAlias.QueryEntity.GetAttribute("*invalid*"), masterTableAlias),
                        criteria.OGR.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "*invalid*"));
                    // A non-null set of values takes precedence over the singleton. The cast to
                    // double[] requires the set's runtime type to be a double array, or it throws
                    // InvalidCastException.
                    if (criteria.OGR.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.OGR.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.OGR.SingletonConstraintValue)));
                    }
                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Treats the boolean OverridesInitialized criterion as an integer column. Null tests
            /// need no parameter, and other operators except BETWEEN and NOT_BETWEEN bind an
            /// INTEGER parameter. The two range operators return null.
            /// </summary>
            protected IConditional GetOverridesInitialized(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;
                var masterTableAlias = GetSimpleTableReference("*invalid*", this.Model.GetEntity("*invalid*"));
                if (criteria.OverridesInitialized.Operator == PredicateOperator.IS_NULL || criteria.OverridesInitialized.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(masterTableAlias.QueryEntity.GetAttribute("*invalid*"), masterTableAlias),
                        criteria.OverridesInitialized.Operator);
                    return predicate;
                }
                else if (criteria.OverridesInitialized.Operator != PredicateOperator.BETWEEN && criteria.OverridesInitialized.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // As in GetOGR, the index comes from Count before this method appends its
                    // single binding, so operand and value line up.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(masterTableAlias.QueryEntity.GetAttribute("*invalid*"), masterTableAlias),
                        criteria.OverridesInitialized.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "*invalid*"));
                    if (criteria.OverridesInitialized.SetConstraintValues != null)
                    {

                        // Each bool in the set is converted with ConvertToInt32Internal into an
                        // array of equal length. An empty set gives an empty array, and the cast
                        // requires the set to be a List<bool> at runtime.
                        int[] convertedValues = new int[criteria.OverridesInitialized.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.OverridesInitialized.SetConstraintValues.Count; i++)
                        {
                            convertedValues[i] = NamedItemSeabedImpl.ConvertToInt32Internal(((List<bool>)(criteria.OverridesInitialized.SetConstraintValues))[i]);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(convertedValues)));
                    }
                    else
                    {
                        // The single value goes through the same conversion as the set, so both
                        // paths bind the same integer form.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(NamedItemSeabedImpl.ConvertToInt32Internal(criteria.OverridesInitialized.SingletonConstraintValue))));
                    }
                    return predicate;
                }

                return predicate;
            }

            /// <summary>
            /// Handles six operators one by one: IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN
            /// and NOT_IN. Each parent is a domain object that is turned into an integer before
            /// binding, and any other operator returns null.
            /// </summary>
            protected IConditional GetParent(SourceAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // entityDefinition is fetched once and serves both the table reference and the
                // attribute lookups in every branch below.
                var entityDefinition = this.Model.GetEntity("*invalid*");
                var masterTableAlias = GetSimpleTableReference("*invalid*", entityDefinition);
                var entitymodel = Model;
                if (criteria.Parent.Operator == PredicateOperator.IS_NULL)
                {
                    // Comparing the parent attribute with null needs no parameter.
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("*invalid*"), masterTableAlias),
                    PredicateOperator.IS_NULL);
                    return predicate;
                }
                else if (criteria.Parent.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("*invalid*"), masterTableAlias),
                    PredicateOperator.IS_NOT_NULL);
                    return predicate;
                }
                else if (criteria.Parent.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The operand is built with the extra 0 argument and the index taken from
                    // Count before the Add on the next line.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("*invalid*"), masterTableAlias),
                     PredicateOperator.EQUAL_TO,
                     StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "*invalid*", 0));
                    // Converts the parent in four steps: cast it to IDomainObject, map it with
                    // ToImpl<WellHeadSeabedImpl>, cast it to AbstractDOGObject, then read an
                    // integer from its root part. DO_NOT_INITIALIZE is passed when getting the
                    // root part, and that integer is the value bound.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<WellHeadSeabedImpl>((IDomainObject)(criteria.Parent.SingletonConstraintValue))).GetRootPart(EntityCreateOption.DO_NOT_INITIALIZE).GetInt("*invalid*"))));
                    return predicate;
                }
                else if (criteria.Parent.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("*invalid*"), masterTableAlias),
                     PredicateOperator.NOT_EQUAL_TO,
                     StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "*invalid*", 0));
                    // Uses the same parent-to-integer conversion as the EQUAL_TO branch, so
                    // equality and inequality compare the same value.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<WellHeadSeabedImpl>((IDomainObject)(criteria.Parent.SingletonConstraintValue))).GetRootPart(EntityCreateOption.DO_NOT_INITIALIZE).GetInt("*invalid*"))));
                    return predicate;
                }
                else if (criteria.Parent.Operator == PredicateOperator.IN)
                {
                    // IN binds a single parameter. Its value is either an int array built from the
                    // set or one int from the singleton.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("*invalid*"), masterTableAlias),
                        PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "*invalid*", 0));
                    if (criteria.Parent.SetConstraintValues != null)
                    {

                        // The set must be an IList<WellHead> at runtime. Each element goes through
                        // the same root-part conversion, so a list of three parents yields a
                        // three-element int array, and an empty list yields an empty array.
                        int[] dbIds = new int[criteria.Parent.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Parent.SetConstraintValues.Count; i++)
                        {
                            dbIds[i] = ((AbstractDOGObject)ToImpl<WellHeadSeabedImpl>((IDomainObject)(((IList<WellHead>)criteria.Parent.SetConstraintValues)[i]))).GetRootPart(EntityCreateOption.DO_NOT_INITIALIZE).GetInt("*invalid*");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(dbIds)));
                    }
                    else
                    {
                        // With no set given, IN binds the single integer taken from the singleton
                        // parent.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<WellHeadSeabedImpl>((IDomainObject)(criteria.Parent.SingletonConstraintValue))).GetRootPart(EntityCreateOption.DO_NOT_INITIALIZE).GetInt("*invalid*"))));
                    }
                    return predicate;
                }
                else if (criteria.Parent.Operator == PredicateOperator.NOT_IN)
                {
                    // NOT_IN mirrors the IN branch, with the same array or singleton binding. Only
                    // the operator passed to the predicate differs.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute("*invalid*"), masterTableAlias),
                        PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "*invalid*", 0));
                    if (criteria.Parent.SetConstraintValues != null)
                    {

                        int[] dbIds = new int[criteria.Parent.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.Parent.SetConstraintValues.Count; i++)
                        {
                            dbIds[i] = ((AbstractDOGObject)ToImpl<WellHeadSeabedImpl>((IDomainObject)(((IList<WellHead>)criteria.Parent.SetConstraintValues)[i]))).GetRootPart(EntityCreateOption.DO_NOT_INITIALIZE).GetInt("*invalid*");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(dbIds)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(((AbstractDOGObject)ToImpl<WellHeadSeabedImpl>((IDomainObject)(criteria.Parent.SingletonConstraintValue))).GetRootPart(EntityCreateOption.DO_NOT_INITIALIZE).GetInt("*invalid*"))));
                    }
                    return predicate;
                }

                // Operators not listed above, such as BETWEEN, produce no predicate and append no
                // binding.
                return null;
            }
        }
    }
}
