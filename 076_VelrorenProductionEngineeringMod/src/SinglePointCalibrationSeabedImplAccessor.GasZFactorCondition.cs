/*
 * Turns the GasZCalibrationFactorData constraint of a SinglePointCalibration query into a
 * predicate on the RootPartId column of the CalibrationFactorData entity. The predicate is built
 * against a table reference obtained under the name "GasZCalibrationFactorData". For value-based
 * operators, the referenced calibration factor objects are reduced to the integer AttributeID of
 * their root parts. Those integers are appended to the caller's shared parameterBindings list.
 * Each parameter operand takes its index from the list's count just before the matching value is
 * appended, so operand and value stay paired by position. An operator other than the six handled
 * here yields null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>SinglePointCalibrationSeabedImplAccessor</b> is the implementation accessor for IImplSinglePointCalibration mapped to the Seabed data store.
    /// </summary>
    [Description("<b>SinglePointCalibrationSeabedImplAccessor</b> is the implementation accessor for IImplSinglePointCalibration mapped to the Seabed data store.")]
    [ExcludeFromCodeCoverage]
    public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// SinglePointCalibrationSeabedImplAccessor.QueryProcessor is the base query processor for SinglePointCalibrationAccessor mapped to the Seabed data store.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal partial class QueryProcessor:BlackOilCalibrationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Get the constrained constraint of GasZCalibrationFactorData
            /// </summary>
            /// <param name="criteria">The Query Criteria</param>
            /// <param name="parameterBindings">A collection of parameters to which parameters are being added by the method as required</param>
            protected IConditional GetGasZCalibrationFactorData(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                #region Initialization

                // The entity definition supplies the RootPartId attribute that every branch below
                // compares against.
                IEntityDefinition entity = this.Model.GetEntity("CalibrationFactorData");
                // All predicates refer to this named table reference, so the column is resolved
                // against the table registered as "GasZCalibrationFactorData" rather than some
                // other use of the same entity.
                ISimpleTableReference tableReference = this.GetSimpleTableReference("GasZCalibrationFactorData", entity);

                IModel _theModel = this.Model;

                #endregion

                // The null tests compare the column with nothing, so these two branches add
                // nothing to parameterBindings.
                if (criteria.GasZCalibrationFactorData.Operator == PredicateOperator.IS_NULL)
                {
                    // Add clause for RootPartID is NULL
                    IConditional op1BinaryOp = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate
                    (
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("RootPartId"), tableReference),
                        PredicateOperator.IS_NULL
                    );
                    // The predicate is returned at once, so parameterBindings is left unchanged by
                    // this call.
                    return op1BinaryOp;
                }

                else if (criteria.GasZCalibrationFactorData.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    // Add clause for RootPartID is NOT NULL
                    IConditional op1BinaryOp = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate
                    (
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("RootPartId"), tableReference),
                        PredicateOperator.IS_NOT_NULL
                    );
                    // As with IS_NULL, no parameter is bound for this predicate.
                    return op1BinaryOp;
                }

                else if (criteria.GasZCalibrationFactorData.Operator == PredicateOperator.EQUAL_TO)
                {
                    // Add clause for RootPartID = <value>
                    IConditional op1BinaryOp = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
					(
                    AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("RootPartId"), tableReference),
                    PredicateOperator.EQUAL_TO,
                    AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "RootPartId", 0)
                    );
                    // The parameter operand above was created with the list's count before this
                    // Add. If three bindings already exist, the operand uses index 3 and this
                    // value lands at index 3. Reordering these two steps would point the operand
                    // at the wrong value.
                    parameterBindings.Add(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand
                        (
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GasZCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Default).GetInt(PropertyNames.AttributeID))
                        )
                    );
                    // Exactly one binding has been added: the AttributeID of the root part of the
                    // single constraint value.
                    return op1BinaryOp;
                }
                else if (criteria.GasZCalibrationFactorData.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    // Add clause for RootPartID != <value>
                    IConditional op1BinaryOp = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
					(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("RootPartId"), tableReference),
                        PredicateOperator.NOT_EQUAL_TO,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "RootPartId", 0)
                    );
                    // This pairs with the operand in the same way as the EQUAL_TO branch. The
                    // operand takes the current count as its index, then the matching value is
                    // appended at that position.
                    parameterBindings.Add(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand
                        (
                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GasZCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Default).GetInt(PropertyNames.AttributeID))
                        )
                    );
                    // One binding has been added for the excluded root part ID.
                    return op1BinaryOp;
                }
                else if (criteria.GasZCalibrationFactorData.Operator == PredicateOperator.IN)
                {
                    // Add clause for RootPartID in (list of values)
                    IConditional op1BinaryOp = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
                    (
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("RootPartId"), tableReference),
                        PredicateOperator.IN,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "RootPartId", 0)
                    );

                    // A set of values is preferred when present. Otherwise the branch falls back
                    // to the singleton value, so IN still works with a single object.
                    if (criteria.GasZCalibrationFactorData.SetConstraintValues != null)
                    {
                        // The array length matches the set size, so an empty set binds an empty
                        // integer array.
                        int[] _int = new int[criteria.GasZCalibrationFactorData.SetConstraintValues.Count];
                        // Each set element is converted to its root part's AttributeID, keeping
                        // the set order. For example, three factor objects become an int[3] of
                        // their root IDs.
                        for (int i = 0; i < criteria.GasZCalibrationFactorData.SetConstraintValues.Count; i++) _int[i] = ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GasZCalibrationFactorData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Default).GetInt(PropertyNames.AttributeID);

                        // The whole array is bound as one value at the index the IN operand was
                        // given.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(_int)));
                    }
                    else
                    {
                        // A single integer is bound instead of an array. The operand index still
                        // matches because exactly one value is added.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GasZCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Default).GetInt(PropertyNames.AttributeID))));
                    }

                    // Whichever path ran, exactly one binding was added for this predicate.
                    return op1BinaryOp;
                }
                else if (criteria.GasZCalibrationFactorData.Operator == PredicateOperator.NOT_IN)
                {
					// Add clause for RootPartID not in (list of values)
					IConditional op1BinaryOp = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate
                    (
                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entity.GetAttribute("RootPartId"), tableReference),
                        PredicateOperator.NOT_IN,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "RootPartId", 0)
                    );

                    // This uses the same set-or-singleton choice as the IN branch, with the set
                    // taking precedence.
                    if (criteria.GasZCalibrationFactorData.SetConstraintValues != null)
                    {
                        // Sized from the set count, so an empty set binds an empty array.
                        int[] _int = new int[criteria.GasZCalibrationFactorData.SetConstraintValues.Count];
                        // Each excluded object contributes its root part's AttributeID at the same
                        // position it holds in the set.
                        for (int i = 0; i < criteria.GasZCalibrationFactorData.SetConstraintValues.Count; i++) _int[i] = ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GasZCalibrationFactorData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Default).GetInt(PropertyNames.AttributeID);

                        // The array is bound as a single parameter value, aligned with the NOT_IN
                        // operand's index.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(_int)));
                    }
                    else
                    {
                        // When no set is given, the singleton's root ID is bound as a scalar.
                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GasZCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Default).GetInt(PropertyNames.AttributeID))));
                    }
                    // Exactly one binding has been appended for this branch.
                    return op1BinaryOp;
                }

                // Reached for any operator not handled above. No predicate is produced and
                // parameterBindings is left untouched.
                return null;
            }
        }
    }
}
