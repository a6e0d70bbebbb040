/*
 * Translates the CatalogData, CoefficientA, CoefficientB and Diameter conditions of an ESP query
 * criteria object into conditionals on the ESP physical table. Each method resolves a table
 * reference for the ESP entity and branches on the condition's operator. Operators that compare
 * against a value build a predicate whose parameter operand index is the current count of
 * parameterBindings, then append the value to that list. Because the index is taken before the
 * value is added, every index matches the position of its value, even when several of these
 * methods share one bindings list. Null-check operators bind nothing, and operators outside the
 * handled set produce null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>ESPSeabedImplAccessor</b> is the implementation accessor for IImplESP mapped to the Seabed data store.
    /// </summary>
    public partial class ESPSeabedImplAccessor : Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ImplAccessor<IImplESP>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem> //<<CLASS EXTENSIONS>>
    {/// <summary>
     /// <b>QueryProcessor</b> accepts an instance of a QueryCriteria class and produces IQuery objects used by the Starfish infrastructure to perform the query against the Venice/Seabed storage.
     /// </summary>
        internal partial class QueryProcessor : EquipmentSeabedImplAccessor.QueryProcessor //<<CLASS EXTENSIONS>>
        {
            /// <summary>
            /// Returns constraint on attribute 'CatalogData'.
            /// </summary>
            /// <param name="criteria">The set of declarative conditions on this query which is translated by this method.</param>
            /// <param name="parameterBindings">If necessary a query parameter is added to this collection.</param>
            /// <returns>The query constraint appropriate for this attribute.</returns>
            protected IConditional GetCatalogData(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The ESP entity and its table reference are resolved on every call, and every
                // branch below builds its attribute operand from the same pair.
                var baseEntity = Model.GetEntity(ESPSeabed.CT_ESP);
                var baseTableReference = GetSimpleTableReference(ESPSeabed.PHYSICALTABLENAME, baseEntity);
                var model = Model;
                // IS_NULL and IS_NOT_NULL test only whether the column is set, so they build a
                // unary predicate and leave parameterBindings untouched.
                if (Equals(criteria.CatalogData.Operator, PredicateOperator.IS_NULL))
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(baseEntity.GetAttribute(ESPSeabed.ATTR_CATALOGDATA), baseTableReference), PredicateOperator.IS_NULL);
                }
                else if (Equals(criteria.CatalogData.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(baseEntity.GetAttribute(ESPSeabed.ATTR_CATALOGDATA), baseTableReference), PredicateOperator.IS_NOT_NULL);
                }
                else if (Equals(criteria.CatalogData.Operator, PredicateOperator.EQUAL_TO))
                {
                    // The operand's index is parameterBindings.Count before the Add that follows,
                    // so the value lands at that index; for example, with two bindings already
                    // present the operand gets index 2 and its value becomes element 2.
                    var predicateEqualTo = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(baseEntity.GetAttribute(ESPSeabed.ATTR_CATALOGDATA), baseTableReference), PredicateOperator.EQUAL_TO
                        , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, InfrastructureConstants.QueryParameterNamePrefix, 0));
                    // The column is compared with an integer, not with the catalog object itself:
                    // the constraint value is converted to its implementation, and the integer in
                    // its root part's category attribute is read. The root part is fetched with
                    // AllowInvalidRowCreation.
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ESPCatalogDataSeabedImpl>(criteria.CatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.AllowInvalidRowCreation).GetInt(ESPCatalogDataSeabed.ATTR_CATEGORY))));
                    return predicateEqualTo;
                }
                else if (Equals(criteria.CatalogData.Operator, PredicateOperator.NOT_EQUAL_TO))
                {
                    // Same pattern as EQUAL_TO: the index is read from the current count, then the
                    // single category integer is appended at that position.
                    var predicateNotEqualTo = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(baseEntity.GetAttribute(ESPSeabed.ATTR_CATALOGDATA), baseTableReference), PredicateOperator.NOT_EQUAL_TO
                        , StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, InfrastructureConstants.QueryParameterNamePrefix, 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ESPCatalogDataSeabedImpl>(criteria.CatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.AllowInvalidRowCreation).GetInt(ESPCatalogDataSeabed.ATTR_CATEGORY))));
                    return predicateNotEqualTo;
                }
                else if (Equals(criteria.CatalogData.Operator, PredicateOperator.IN))
                {
                    // For IN only one parameter operand is created, so a whole list of values must
                    // be bound as a single array at one index.
                    var predicateIn = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(baseEntity.GetAttribute(ESPSeabed.ATTR_CATALOGDATA), baseTableReference), PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, InfrastructureConstants.QueryParameterNamePrefix, 0));
                    // When a set of values is supplied, it takes priority and any singleton value
                    // is ignored; otherwise the singleton is bound as the only value.
                    if (criteria.CatalogData.SetConstraintValues != null)
                    {
                        // The array has one slot per set entry, in the same order; for two catalog
                        // entries whose categories are 4 and 7, the bound value is the array {4,
                        // 7}, and an empty set binds an empty array.
                        var constraintValue = new int[criteria.CatalogData.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.CatalogData.SetConstraintValues.Count; i++)
                        {
                            constraintValue[i] = ToImpl<ESPCatalogDataSeabedImpl>(criteria.CatalogData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.AllowInvalidRowCreation).GetInt(ESPCatalogDataSeabed.ATTR_CATEGORY);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValue)));
                    }
                    else
                    {
                        // With no set, IN binds one category integer, read in the same way as for
                        // EQUAL_TO.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ESPCatalogDataSeabedImpl>(criteria.CatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.AllowInvalidRowCreation).GetInt(ESPCatalogDataSeabed.ATTR_CATEGORY))));
                    }

                    return predicateIn;

                }
                else if (Equals(criteria.CatalogData.Operator, PredicateOperator.NOT_IN))
                {
                    // NOT_IN mirrors IN, with the same index-then-append order and the same array
                    // or singleton choice.
                    var predicateNotIn = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(baseEntity.GetAttribute(ESPSeabed.ATTR_CATALOGDATA), baseTableReference), PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, InfrastructureConstants.QueryParameterNamePrefix, 0));
                    if (criteria.CatalogData.SetConstraintValues != null)
                    {
                        // Each entry's category integer is copied into position i, so the array
                        // keeps the order of SetConstraintValues.
                        var constraintValue = new int[criteria.CatalogData.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.CatalogData.SetConstraintValues.Count; i++)
                        {
                            constraintValue[i] = ToImpl<ESPCatalogDataSeabedImpl>(criteria.CatalogData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.AllowInvalidRowCreation).GetInt(ESPCatalogDataSeabed.ATTR_CATEGORY);
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(constraintValue)));
                    }
                    else
                    {
                        // The singleton fallback binds one integer under NOT_IN, just as under IN.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<ESPCatalogDataSeabedImpl>(criteria.CatalogData.SingletonConstraintValue).GetRootPart(EntityCreateOption.AllowInvalidRowCreation).GetInt(ESPCatalogDataSeabed.ATTR_CATEGORY))));
                    }

                    return predicateNotIn;

                }
                // Any other operator falls through to null and adds no binding, so
                // parameterBindings is left unchanged.
                return null;
            }

            /// <summary>
            /// Returns constraint on attribute 'CoefficientA'.
            /// </summary>
            /// <param name="criteria">The set of declarative conditions on this query which is translated by this method.</param>
            /// <param name="parameterBindings">If necessary a query parameter is added to this collection.</param>
            /// <returns>The query constraint appropriate for this attribute.</returns>
            protected IConditional GetCoefficientA(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the two handled branches assigns it; BETWEEN and
                // NOT_BETWEEN reach the final return with null.
                IConditional result = null;
                // Unlike GetCatalogData, the entity is reached through the table reference's
                // QueryEntity rather than kept in its own variable.
                var tableReference = GetSimpleTableReference(ESPSeabed.PHYSICALTABLENAME, Model.GetEntity(ESPSeabed.CT_ESP));
                // Both null checks share one branch, because the criteria's own operator is passed
                // straight through to the unary predicate.
                if (Equals(criteria.CoefficientA.Operator, PredicateOperator.IS_NULL) || Equals(criteria.CoefficientA.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ESPSeabed.ATTR_COEFFICIENTA), tableReference), criteria.CoefficientA.Operator);
                    return result;
                }
                else if (!Equals(criteria.CoefficientA.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.CoefficientA.Operator, PredicateOperator.NOT_BETWEEN))
                {
                    // Every remaining operator, such as equality or IN, is passed through
                    // unchanged as a binary predicate with a DOUBLE parameter whose index is the
                    // current binding count.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ESPSeabed.ATTR_COEFFICIENTA), tableReference), criteria.CoefficientA.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, InfrastructureConstants.QueryParameterNamePrefix));
                    // A non-null set is bound as one array value; it must be a double[] at
                    // runtime, or the cast throws InvalidCastException.
                    if (criteria.CoefficientA.SetConstraintValues != null)
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CoefficientA.SetConstraintValues)));
                    }
                    else
                    {
                        // Without a set, the singleton value is bound as is, at the index the
                        // operand was given just above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CoefficientA.SingletonConstraintValue)));
                    }
                    return result;
                }
                // Reached only for BETWEEN or NOT_BETWEEN, which returns null and adds no binding.
                return result;
            }

            /// <summary>
            /// Returns constraint on attribute 'CoefficientB'.
            /// </summary>
            /// <param name="criteria">The set of declarative conditions on this query which is translated by this method.</param>
            /// <param name="parameterBindings">If necessary a query parameter is added to this collection.</param>
            /// <returns>The query constraint appropriate for this attribute.</returns>
            protected IConditional GetCoefficientB(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                // Same structure as GetCoefficientA, applied to the CoefficientB column.
                var tableReference = GetSimpleTableReference(ESPSeabed.PHYSICALTABLENAME, Model.GetEntity(ESPSeabed.CT_ESP));
                // Null checks pass the operator through and bind no parameter.
                if (Equals(criteria.CoefficientB.Operator, PredicateOperator.IS_NULL) || Equals(criteria.CoefficientB.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ESPSeabed.ATTR_COEFFICIENTB), tableReference), criteria.CoefficientB.Operator);
                    return result;
                }
                else if (!Equals(criteria.CoefficientB.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.CoefficientB.Operator, PredicateOperator.NOT_BETWEEN))
                {
                    // The DOUBLE parameter's index is read from parameterBindings.Count before the
                    // value is appended, so the two stay aligned.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ESPSeabed.ATTR_COEFFICIENTB), tableReference), criteria.CoefficientB.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, InfrastructureConstants.QueryParameterNamePrefix));
                    if (criteria.CoefficientB.SetConstraintValues != null)
                    {
                        // The set must be a double[] at runtime for this cast to succeed.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.CoefficientB.SetConstraintValues)));
                    }
                    else
                    {
                        // The singleton is bound when no set is present.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.CoefficientB.SingletonConstraintValue)));
                    }
                    return result;
                }
                // BETWEEN and NOT_BETWEEN leave result null and add no binding.
                return result;
            }

            /// <summary>
            /// Returns A listing of typenames of binary serializable structures that will be provided over the dynamic simulation protocol by this implementation accessor.
            /// </summary>
            protected override string[] GetConcreteSubtypeNames()
            {
                // Returns the array held in ms_ConcreteSubtypeNames directly, without copying, so
                // any change a caller makes to its elements is seen by later calls.
                return ms_ConcreteSubtypeNames;
            }

            /// <summary>
            /// Returns constraint on attribute 'Diameter'.
            /// </summary>
            /// <param name="criteria">The set of declarative conditions on this query which is translated by this method.</param>
            /// <param name="parameterBindings">If necessary a query parameter is added to this collection.</param>
            /// <returns>The query constraint appropriate for this attribute.</returns>
            protected IConditional GetDiameter(ESPAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                // Same structure as the coefficient methods, applied to the Diameter column of the
                // ESP table.
                var tableReference = GetSimpleTableReference(ESPSeabed.PHYSICALTABLENAME, Model.GetEntity(ESPSeabed.CT_ESP));
                // IS_NULL and IS_NOT_NULL need no value, so nothing is appended to
                // parameterBindings.
                if (Equals(criteria.Diameter.Operator, PredicateOperator.IS_NULL) || Equals(criteria.Diameter.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ESPSeabed.ATTR_DIAMETER), tableReference), criteria.Diameter.Operator);
                    return result;
                }
                else if (!Equals(criteria.Diameter.Operator, PredicateOperator.BETWEEN) && !Equals(criteria.Diameter.Operator, PredicateOperator.NOT_BETWEEN))
                {
                    // Any operator other than the null checks and the two range operators becomes
                    // a binary predicate with a DOUBLE parameter at index parameterBindings.Count.
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(tableReference.QueryEntity.GetAttribute(ESPSeabed.ATTR_DIAMETER), tableReference), criteria.Diameter.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, InfrastructureConstants.QueryParameterNamePrefix));
                    if (criteria.Diameter.SetConstraintValues != null)
                    {
                        // A supplied set is bound as a single double[] value, so the cast requires
                        // that runtime type.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.Diameter.SetConstraintValues)));
                    }
                    else
                    {
                        // Without a set, the single value fills the parameter slot created above.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.Diameter.SingletonConstraintValue)));
                    }
                    return result;
                }
                // Only BETWEEN and NOT_BETWEEN reach here, and they return null with the bindings
                // unchanged.
                return result;
            }

        }
    }
}
