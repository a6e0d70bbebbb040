/*
 * Turns four black-oil fluid query criteria (dead-oil viscosity correlation, emulsion, gas
 * specific gravity and GLR) into query predicates over the table reference aliased BlackOilFluid
 * for the N2V_BlackOilFluid entity. Each method reads the criterion's operator and builds a
 * predicate on one column. For operators that take a value, it also appends one value operand to
 * the shared parameterBindings list. The parameter operand gets parameterBindings.Count as its
 * index before the matching Add, so callers must pass the same list to every method in the order
 * the predicates are put together. A null return means no predicate was built for that operator
 * and no binding was added.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class BlackOilFluidSeabedImplAccessor : ImplAccessor<IImplBlackOilFluid>, IAbstractEntityImplAccessor<IImplFluid>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        internal partial class QueryProcessor : FluidSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Builds the predicate on the DeadOilViscCorr column. Criteria values are enum values
            /// turned into strings with BlackOilFluidSeabedImpl.ConvertToString and bound as
            /// NVARCHAR, so the column is compared on the text form of each correlation.
            /// </summary>
            protected IConditional GetDeadOilViscosityCorr(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;

                // The table reference is fetched by the alias BlackOilFluid on each call, and all
                // four methods use the same alias and entity, so their predicates point at one
                // table.
                ISimpleTableReference table = GetSimpleTableReference("BlackOilFluid", Model.GetEntity("N2V_BlackOilFluid"));

                // IS_NULL and IS_NOT_NULL need no value, so the predicate is returned without
                // touching parameterBindings.
                if ((criteria.DeadOilViscosityCorr.Operator == PredicateOperator.IS_NULL || criteria.DeadOilViscosityCorr.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("DeadOilViscCorr"), table), criteria.DeadOilViscosityCorr.Operator);
                    return predicate;
                }

                // BETWEEN and NOT_BETWEEN fail this test and the method returns null for them.
                // Every other operator gets a binary predicate with one parameter.
                if (criteria.DeadOilViscosityCorr.Operator != PredicateOperator.BETWEEN && criteria.DeadOilViscosityCorr.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    // The placeholder index is read from parameterBindings.Count before the Add
                    // below. For example, with two bindings already present, the placeholder is
                    // index 2 and the value added next lands at index 2.
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("DeadOilViscCorr"), table), criteria.DeadOilViscosityCorr.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, "BlackOilFluid_DeadOilViscosityCorr"));
                    // A non-null set wins over the singleton whatever the operator is, and it is
                    // bound as one string array. An empty set binds an empty array.
                    if (criteria.DeadOilViscosityCorr.SetConstraintValues != null)
                    {
                        string[] arr = new string[criteria.DeadOilViscosityCorr.SetConstraintValues.Count];
                        // At runtime the set must be a List<DeadOilViscosityCorrelation>, or this
                        // cast throws InvalidCastException.
                        List<DeadOilViscosityCorrelation> enumObjectArr = (List<DeadOilViscosityCorrelation>)criteria.DeadOilViscosityCorr.SetConstraintValues;
                        for (int i = 0; i < criteria.DeadOilViscosityCorr.SetConstraintValues.Count; i++)
                        {
                            arr[i] = BlackOilFluidSeabedImpl.ConvertToString(enumObjectArr[i]);
                        }
                        // The whole set goes in as one binding, so the placeholder still matches a
                        // single slot.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(BlackOilFluidSeabedImpl.ConvertToString(criteria.DeadOilViscosityCorr.SingletonConstraintValue))));
                    }
                    return predicate;
                }
                return predicate;
            }
            /// <summary>
            /// Builds the predicate on the EmulsionId column, one branch per operator. Any operator
            /// other than IS_NULL, IS_NOT_NULL, EQUAL_TO, NOT_EQUAL_TO, IN and NOT_IN gives null
            /// and adds no binding.
            /// </summary>
            protected IConditional GetEmulsionData(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IEntityDefinition entityInfo = Model.GetEntity("N2V_BlackOilFluid");
                ISimpleTableReference table = GetSimpleTableReference("BlackOilFluid", entityInfo);
                IModel model = Model;
                // The two null tests add nothing to parameterBindings.
                if (criteria.EmulsionData.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityInfo.GetAttribute("EmulsionId"), table), PredicateOperator.IS_NULL);
                }

                if (criteria.EmulsionData.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(entityInfo.GetAttribute("EmulsionId"), table), PredicateOperator.IS_NOT_NULL);
                }

                if (criteria.EmulsionData.Operator == PredicateOperator.EQUAL_TO)
                {
                    // EQUAL_TO reads only SingletonConstraintValue and ignores a set. The emulsion
                    // object is converted to EmulsionCollectionSeabedImpl and its root part is
                    // fetched with EntityCreateOption.Refresh. The integer MinStableOilEmulsionLWC
                    // from that part becomes the bound INTEGER value.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityInfo.GetAttribute("EmulsionId"), table), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "BlackOilFluid_EmulsionData", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Refresh).GetInt("MinStableOilEmulsionLWC"))));
                    return predicate;
                }

                if (criteria.EmulsionData.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Works like EQUAL_TO with the operator reversed, and it also ignores a set.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityInfo.GetAttribute("EmulsionId"), table), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "BlackOilFluid_EmulsionData", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Refresh).GetInt("MinStableOilEmulsionLWC"))));
                    return predicate;
                }

                if (criteria.EmulsionData.Operator == PredicateOperator.IN)
                {
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityInfo.GetAttribute("EmulsionId"), table), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "BlackOilFluid_EmulsionData", 0));
                    // A set is bound as one int array with one entry per emulsion, in list order.
                    // Each entry comes from its own root-part lookup. Without a set, the
                    // singleton's value is bound alone.
                    if (criteria.EmulsionData.SetConstraintValues != null)
                    {
                        int[] arr = new int[criteria.EmulsionData.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.EmulsionData.SetConstraintValues.Count; i++)
                        {
                            arr[i] = ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Refresh).GetInt("MinStableOilEmulsionLWC");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Refresh).GetInt("MinStableOilEmulsionLWC"))));
                    }
                    return predicate;
                }

                if (criteria.EmulsionData.Operator == PredicateOperator.NOT_IN)
                {
                    // Follows the IN branch step for step, using NOT_IN.
                    IConditional predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(entityInfo.GetAttribute("EmulsionId"), table), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "BlackOilFluid_EmulsionData", 0));
                    if (criteria.EmulsionData.SetConstraintValues != null)
                    {
                        int[] arr = new int[criteria.EmulsionData.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.EmulsionData.SetConstraintValues.Count; i++)
                        {
                            arr[i] = ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Refresh).GetInt("MinStableOilEmulsionLWC");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(arr)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<EmulsionCollectionSeabedImpl>(criteria.EmulsionData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Refresh).GetInt("MinStableOilEmulsionLWC"))));
                    }
                    return predicate;
                }
                // Reached for any operator not handled above, leaving parameterBindings unchanged.
                return null;
            }
            /// <summary>
            /// Builds the predicate on the GasSGFlash column with a DOUBLE placeholder. Values are
            /// bound as given, without conversion.
            /// </summary>
            protected IConditional GetGasSpecificGravity(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;

                ISimpleTableReference table = GetSimpleTableReference("BlackOilFluid", Model.GetEntity("N2V_BlackOilFluid"));

                // Null tests return at once without adding a binding.
                if ((criteria.GasSpecificGravity.Operator == PredicateOperator.IS_NULL || criteria.GasSpecificGravity.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GasSGFlash"), table), criteria.GasSpecificGravity.Operator);
                    return predicate;
                }

                // BETWEEN and NOT_BETWEEN return null here as well.
                if (criteria.GasSpecificGravity.Operator != PredicateOperator.BETWEEN && criteria.GasSpecificGravity.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("GasSGFlash"), table), criteria.GasSpecificGravity.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "BlackOilFluid_GasSpecificGravity"));
                    if (criteria.GasSpecificGravity.SetConstraintValues != null)
                    {
                        // At runtime the set must be a double[], or the cast throws
                        // InvalidCastException. The array is bound whole as one value.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GasSpecificGravity.SetConstraintValues)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GasSpecificGravity.SingletonConstraintValue)));
                    }
                    return predicate;
                }
                return predicate;
            }
            /// <summary>
            /// Builds the predicate on the SolGOR column in the same steps as
            /// GetGasSpecificGravity. Null tests bind nothing, BETWEEN and NOT_BETWEEN give null,
            /// and other operators bind either a double[] set or the singleton.
            /// </summary>
            protected IConditional GetGLR(BlackOilFluidAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional predicate = null;

                ISimpleTableReference table = GetSimpleTableReference("BlackOilFluid", Model.GetEntity("N2V_BlackOilFluid"));

                if ((criteria.GLR.Operator == PredicateOperator.IS_NULL || criteria.GLR.Operator == PredicateOperator.IS_NOT_NULL))
                {
                    predicate = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("SolGOR"), table), criteria.GLR.Operator);
                    return predicate;
                }

                if (criteria.GLR.Operator != PredicateOperator.BETWEEN && criteria.GLR.Operator != PredicateOperator.NOT_BETWEEN)
                {
                    predicate = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(table.QueryEntity.GetAttribute("SolGOR"), table), criteria.GLR.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.DOUBLE, "BlackOilFluid_GasSpecificGravity"));
                    if (criteria.GLR.SetConstraintValues != null)
                    {
                        // The non-null set is cast to double[] and bound as one value, and any
                        // other list type makes the cast throw.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((double[])criteria.GLR.SetConstraintValues)));
                    }
                    else
                    {
                        // Without a set, the singleton double is bound, and the placeholder
                        // created just above points at this slot.
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(criteria.GLR.SingletonConstraintValue)));
                    }
                    return predicate;
                }
                return predicate;
            }
        }
    }
}
