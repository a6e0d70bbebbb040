/*
 * Turns filter criteria on black-oil fluid properties into query predicates on single columns of
 * the "BlackOilFluid+Poplar" entity, all addressed through the table alias "Model Fluid Poplar".
 * Each handler reads one property's operator from the QueryCriteria and picks one of three
 * outcomes: a unary null test, a binary comparison with one DOUBLE parameter, or null. For a
 * comparison, the handler appends its value to the caller's parameterBindings list at the position
 * its parameter operand was given. That position comes from the list's current Count, so handlers
 * that share a list must each add exactly the binding they reference before the next handler runs.
 * GetPrimaryKeyAttributes gives FLUID_NAME as the entity's only key operand.
 */
using System; using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>BlackOilFluidSeabedImplAccessor</b> is the implementation accessor for IImplBlackOilFluid mapped 
    /// to the Seabed data store.
    /// </summary>
    public partial class BlackOilFluidSeabedImplAccessor : ImplAccessor<IImplBlackOilFluid>
    {
        /// <summary>
        /// <b>QueryProcessor</b> provides query processing for data access.
        /// </summary>
        internal partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
        {
            #region Property Getter Handlers for [V_and_User_k2]
            /// <summary>
            /// <b>GetVandUserk2</b> is a query handler method used to[Get the velocity constraint used in the erosional velocity equation.].
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            /// <returns>The conditional predicate.</returns>
            protected IConditional GetVandUserk2(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Stays null unless one of the operator branches below assigns it, and is returned
                // unchanged when neither branch applies.
                IConditional predicate = null;
                // Resolves the entity and wraps it in the shared alias, so this predicate names
                // its column the same way as the predicates from the other handlers and the key
                // operand.
                ISimpleTableReference simpleTableReference =
                   GetSimpleTableReference(
                     @"Model Fluid Poplar",
                     this.Model.GetEntity(@"BlackOilFluid+Poplar"));

                // IS_NULL and IS_NOT_NULL need no operand value, so a unary predicate is built
                // from the column and the operator alone and parameterBindings is left untouched.
                if (criteria.VandUserk2.Operator == PredicateOperator.IS_NULL || criteria.VandUserk2.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate =
                        StarfishQueryFactory.CreatePredicate(
                          StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"USER_ERO_VEL_CON_POPLAR"),
                            simpleTableReference), criteria.VandUserk2.Operator);

                    return predicate;
                }

                // Any operator other than BETWEEN and NOT_BETWEEN becomes a binary comparison
                // between the column and a single DOUBLE parameter.
                if (criteria.VandUserk2.Operator != PredicateOperator.BETWEEN && criteria.VandUserk2.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The parameter index is parameterBindings.Count read before the Add below, so
                    // it points at the slot the value will fill. For example, with two bindings
                    // already present the operand gets index 2, and the value added next lands at
                    // index 2.
                    predicate =
                        StarfishQueryFactory.CreateBinaryPredicate(
                          StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"USER_ERO_VEL_CON_POPLAR"),
                            simpleTableReference),
                          criteria.VandUserk2.Operator,
                          StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE,
                            @"double"));

                    // A non-null set of constraint values takes priority and is bound as one array
                    // value in that single slot; only when it is null is the singleton value
                    // bound. Either way exactly one binding is added, which keeps the indices of
                    // later handlers aligned.
                    if (criteria.VandUserk2.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                          StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.VandUserk2.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(
                          StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.VandUserk2.SingletonConstraintValue)));
                    }

                    return predicate;
                }

                // Reached only for BETWEEN and NOT_BETWEEN, where no predicate is built and no
                // binding is added, so the result is null.
                return predicate;
            }
            #endregion

            #region Property Getter Handlers for [ViscosityData]
            /// <summary>
            /// <b>GetViscosityData</b> is a query handler method used to[Get table of fluid viscosity versus temperature.].
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            /// <returns>The conditional predicate.</returns>
            protected IConditional GetViscosityData(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Looks up the same entity and alias as the scalar handlers, but reads neither the
                // criteria nor parameterBindings.
                IEntityDefinition viscDataQueryEndpoint = this.Model.GetEntity(@"BlackOilFluid+Poplar");

                ISimpleTableReference simpleTableReference =
                   GetSimpleTableReference(
                     @"Model Fluid Poplar",
                     viscDataQueryEndpoint);

                IModel model = this.Model;

                // Returns null for every input, so viscosity data adds no predicate and no binding
                // to the query.
                return null;
            }
            #endregion

            #region Property Getter Handlers for [WaterCut]
            /// <summary>
            /// <b>GetWaterCut</b> is a query handler method used to[Get, if known, the Water Cut of the fluid when produced as a multiphase mixture.].
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            /// <returns>The conditional predicate.</returns>
            protected IConditional GetWaterCut(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same three-way operator split as GetVandUserk2, applied here to the
                // WATER_CUT_X_SALT column.
                IConditional predicate = null;
                ISimpleTableReference simpleTableReference =
                   GetSimpleTableReference(
                     @"Model Fluid Poplar",
                     this.Model.GetEntity(@"BlackOilFluid+Poplar"));

                // A null test produces a unary predicate and returns before anything is appended
                // to parameterBindings.
                if (criteria.WaterCut.Operator == PredicateOperator.IS_NULL || criteria.WaterCut.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate =
                        StarfishQueryFactory.CreatePredicate(
                          StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"WATER_CUT_X_SALT"),
                            simpleTableReference), criteria.WaterCut.Operator);

                    return predicate;
                }

                if (criteria.WaterCut.Operator != PredicateOperator.BETWEEN && criteria.WaterCut.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The operand's index is the binding count at this moment, so the value
                    // appended just below is the one this comparison reads.
                    predicate =
                        StarfishQueryFactory.CreateBinaryPredicate(
                          StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"WATER_CUT_X_SALT"),
                            simpleTableReference),
                          criteria.WaterCut.Operator,
                          StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE,
                            @"double"));

                    // Set values, when present, are bound as one array; otherwise the singleton
                    // value is bound. Only one of the two is ever added.
                    if (criteria.WaterCut.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                          StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.WaterCut.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(
                          StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.WaterCut.SingletonConstraintValue)));
                    }

                    return predicate;
                }

                // BETWEEN and NOT_BETWEEN fall through to this point with predicate still null and
                // the bindings unchanged.
                return predicate;
            }
            #endregion

            #region Property Getter Handlers for [WaterSpecificGravity]
            /// <summary>
            /// <b>GetWaterSpecificGravity</b> is a query handler method used to[Specificc gravity of water in low salt pondwater component.].
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            /// <returns>The conditional predicate.</returns>
            protected IConditional GetWaterSpecificGravity(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Follows the same operator split on the LOW_SAL_WATER_SPEC_GRAV column.
                IConditional predicate = null;
                ISimpleTableReference simpleTableReference =
                   GetSimpleTableReference(
                     @"Model Fluid Poplar",
                     this.Model.GetEntity(@"BlackOilFluid+Poplar"));

                // Null tests return a unary predicate at once and add no binding.
                if (criteria.WaterSpecificGravity.Operator == PredicateOperator.IS_NULL || criteria.WaterSpecificGravity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate =
                        StarfishQueryFactory.CreatePredicate(
                          StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"LOW_SAL_WATER_SPEC_GRAV"),
                            simpleTableReference), criteria.WaterSpecificGravity.Operator);

                    return predicate;
                }

                if (criteria.WaterSpecificGravity.Operator != PredicateOperator.BETWEEN && criteria.WaterSpecificGravity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // Taking the index from Count before appending ties this parameter to the
                    // binding added next; if one list is shared, another handler's Add in between
                    // would shift the value off this index.
                    predicate =
                        StarfishQueryFactory.CreateBinaryPredicate(
                          StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"LOW_SAL_WATER_SPEC_GRAV"),
                            simpleTableReference),
                          criteria.WaterSpecificGravity.Operator,
                          StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE,
                            @"double"));

                    // A non-null set is bound as one array value; a null set falls back to the
                    // singleton value.
                    if (criteria.WaterSpecificGravity.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                          StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.WaterSpecificGravity.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(
                          StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.WaterSpecificGravity.SingletonConstraintValue)));
                    }

                    return predicate;
                }

                // Range operators leave predicate null, so null is returned with no binding added.
                return predicate;
            }
            #endregion

            #region Property Getter Handlers for [WGR]
            /// <summary>
            /// <b>GetWGR</b> is a query handler method used to[Get Water-Gas-Ratio. Use to Convert from oil specific water cut to WGR. (When known).].
            /// </summary>
            /// <param name="criteria">The criteria.</param>
            /// <param name="parameterBindings">The parameter bindings.</param>
            /// <returns>The conditional predicate.</returns>
            protected IConditional GetWGR(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Same pattern again, on the WGR column.
                IConditional predicate = null;
                ISimpleTableReference simpleTableReference =
                   GetSimpleTableReference(
                     @"Model Fluid Poplar",
                     this.Model.GetEntity(@"BlackOilFluid+Poplar"));

                // Unary null tests need no parameter, so they return before any binding is
                // recorded.
                if (criteria.WGR.Operator == PredicateOperator.IS_NULL || criteria.WGR.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    predicate =
                        StarfishQueryFactory.CreatePredicate(
                          StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"WGR"),
                            simpleTableReference), criteria.WGR.Operator);

                    return predicate;
                }

                if (criteria.WGR.Operator != PredicateOperator.BETWEEN && criteria.WGR.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // One DOUBLE parameter at index parameterBindings.Count. For example, an empty
                    // list gives index 0, and the Add below makes the count 1.
                    predicate =
                        StarfishQueryFactory.CreateBinaryPredicate(
                          StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute(@"WGR"),
                            simpleTableReference),
                          criteria.WGR.Operator,
                          StarfishQueryFactory.CreateParameterOperand(
                            parameterBindings.Count, QueryDataTypes.DOUBLE,
                            @"double"));

                    // Exactly one value goes into the slot: the array of set values if it is
                    // non-null, otherwise the singleton.
                    if (criteria.WGR.SetConstraintValues != null)
                    {
                        parameterBindings.Add(
                          StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.WGR.SetConstraintValues.ToArray())));
                    }
                    else
                    {
                        parameterBindings.Add(
                          StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.WGR.SingletonConstraintValue)));
                    }

                    return predicate;
                }

                // BETWEEN and NOT_BETWEEN return null, leaving parameterBindings as it was.
                return predicate;
            }
            #endregion

            /// <summary>
            /// <b>GetPrimaryKeyAttributes</b> returns the PK attributes for the entity definition requested.
            /// </summary>
            /// <returns>An array of operands, one per pk attribute.</returns>
            public override IOperand[] GetPrimaryKeyAttributes()
            {
                // Resolves the same entity the property handlers filter on, so the key operand
                // uses the same "Model Fluid Poplar" alias as their predicates.
                IEntityDefinition entityDefinition = this.Model.GetEntity(@"BlackOilFluid+Poplar");

                // The array has a single element, so FLUID_NAME alone is reported as the primary
                // key of this entity.
                return new IOperand[]
                {
          StarfishQueryFactory.CreateAttributeOperand(
            entityDefinition.GetAttribute(@"FLUID_NAME"),
            GetSimpleTableReference(@"Model Fluid Poplar", entityDefinition)), // Attribute
                };
            }
        }
    }
}
