/*
 * Builds a query predicate for the OilViscosityAboveBpCalibrationFactorData criterion of a
 * SinglePointCalibrationAccessor.QueryCriteria, inside the Seabed query processor nested in the
 * accessor. It reads the criterion's operator, resolves an entity definition and a simple table
 * reference to it, and produces a predicate on one attribute of that table. For comparisons
 * against calibration factor data objects, it turns each object into the integer read from its
 * root part and binds it as a query parameter by appending to the caller's list. Parameter
 * positions come from that list's current count, so the list must keep its entries in the order
 * the predicates claimed them.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// The <b>class</b> <b>SinglePointCalibrationSeabedImplAccessor</b> is the implementation accessor for <see cref="IImplSinglePointCalibration"/> mapped to the Seabed data store.
    /// </summary>
    public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        #region QueryProcessor

        internal partial class QueryProcessor : BlackOilCalibrationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// Picks a branch by criteria.OilViscosityAboveBpCalibrationFactorData.Operator and
            /// returns the matching predicate, adding at most one entry to parameterBindings.
            /// Operators other than the six handled here fall through to null.
            /// </summary>
            protected IConditional GetOilViscosityAboveBpCalibrationFactorData(
                SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // The entity definition is looked up by a name returned by dh17u8.mf5ztghr and is
                // used both for the table reference and for every attribute lookup below.
                IEntityDefinition entityDefinition = this.Model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 28281));
                // Every branch builds its attribute operand against this one table reference, so
                // all predicates here refer to the same table alias.
                ISimpleTableReference str_SCAL_TBL = this.GetSimpleTableReference(JetBrains.Annotations.dh17u8.mf5ztghr("ӲӏӏӔ", 1184), entityDefinition);


                // The null checks compare the attribute itself and need no value, so these two
                // branches leave parameterBindings untouched.
                if (criteria.OilViscosityAboveBpCalibrationFactorData.Operator == PredicateOperator.IS_NULL)
                {
                    IConditional querycriterialsOilViscosityAboveBpCalibrationFactorDataIsNull =
                        AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("㍙㍿㍺㍀㍿㍥㍵㍹㍥㍿㍢㍯㍗㍴㍹㍠㍳㍔㍦㍕㍷㍺㍒㍷㍢㍷㍉㍟㍲", 13078)),
                                str_SCAL_TBL), PredicateOperator.IS_NULL);
                    return querycriterialsOilViscosityAboveBpCalibrationFactorDataIsNull;
                }
                // Mirrors the IS_NULL branch, differing only in the operator passed to
                // CreatePredicate.
                if (criteria.OilViscosityAboveBpCalibrationFactorData.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    IConditional queryCriteriaOilViscosityAboveBpCalibrationFactorDataIsNotNull =
                        AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("㍙㍿㍺㍀㍿㍥㍵㍹㍥㍿㍢㍯㍗㍴㍹㍠㍳㍔㍦㍕㍷㍺㍒㍷㍢㍷㍉㍟㍲", 13078)),
                                str_SCAL_TBL), PredicateOperator.IS_NOT_NULL);

                    return queryCriteriaOilViscosityAboveBpCalibrationFactorDataIsNotNull;
                }
                if (criteria.OilViscosityAboveBpCalibrationFactorData.Operator == PredicateOperator.EQUAL_TO)
                {
                    // The single constraint value is converted to its Seabed implementation so
                    // that its stored identifier can be read, rather than comparing the object
                    // itself.
                    var factorData = base.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilViscosityAboveBpCalibrationFactorData.SingletonConstraintValue);
                    // The root part is requested with EntityCreateOption.Ignore, and the integer
                    // is then read from it by an encoded field name.
                    var part = factorData.GetRootPart(EntityCreateOption.Ignore);
                    var factorDataId = part.GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("ٌ١", 1541));
                    // The raw int is wrapped as a query data value because CreateValueOperand
                    // takes a data value rather than a plain integer.
                    var factorDataIdValue = AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(factorDataId);

                    // The parameter operand's position is taken from parameterBindings.Count
                    // before the value is added. For example, with two bindings already present,
                    // this operand gets position 2 and the Add below fills index 2. Swapping the
                    // two steps would point the operand one slot past its value.
                    var queryCriteriaOilViscosityAboveBpCalibrationFactorDataEQUAL_TO =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("㍙㍿㍺㍀㍿㍥㍵㍹㍥㍿㍢㍯㍗㍴㍹㍠㍳㍔㍦㍕㍷㍺㍒㍷㍢㍷㍉㍟㍲", 13078)),
                                str_SCAL_TBL),
                          PredicateOperator.EQUAL_TO,
                          AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227)));
                    // Appending here completes the pairing begun by CreateParameterOperand, so the
                    // bound value lands at the position that operand recorded.
                    parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(factorDataIdValue));
                    return queryCriteriaOilViscosityAboveBpCalibrationFactorDataEQUAL_TO;
                }
                // Same steps as EQUAL_TO, including taking the position before appending. Only the
                // operator differs.
                if (criteria.OilViscosityAboveBpCalibrationFactorData.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var factorData = base.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilViscosityAboveBpCalibrationFactorData.SingletonConstraintValue);
                    var part = factorData.GetRootPart(EntityCreateOption.Ignore);
                    var factorDataId = part.GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("ٌ١", 1541));
                    var factorDataIdValue = AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(factorDataId);

                    var queryCriteriaOilViscosityAboveBpCalibrationFactorDataNotEqualTo1 =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                          AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("㍙㍿㍺㍀㍿㍥㍵㍹㍥㍿㍢㍯㍗㍴㍹㍠㍳㍔㍦㍕㍷㍺㍒㍷㍢㍷㍉㍟㍲", 13078)),
                                str_SCAL_TBL),
                          PredicateOperator.NOT_EQUAL_TO,
                          AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227)));
                    parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(factorDataIdValue));
                    return queryCriteriaOilViscosityAboveBpCalibrationFactorDataNotEqualTo1;
                }

                // Unlike the equality branches, the predicate is created before the values are
                // gathered. The operand still takes position parameterBindings.Count, because
                // nothing is appended until the value array is complete.
                if (criteria.OilViscosityAboveBpCalibrationFactorData.Operator == PredicateOperator.IN)
                {
                    var queryCriteriaOilViscosityAboveBpCalibrationFactorDataIN =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                           AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("㍙㍿㍺㍀㍿㍥㍵㍹㍥㍿㍢㍯㍗㍴㍹㍠㍳㍔㍦㍕㍷㍺㍒㍷㍢㍷㍉㍟㍲", 13078)),
                                str_SCAL_TBL),
                                                                                PredicateOperator.IN,
                         AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227)));

                    // When a set of values is supplied, all of them are bound together as a single
                    // array parameter. Otherwise the singleton value is bound on its own.
                    if (criteria.OilViscosityAboveBpCalibrationFactorData.SetConstraintValues != null)
                    {
                        // The array is sized to the set's count, so an empty set yields a
                        // zero-length array and still adds exactly one binding.
                        var factorDataIds = new int[criteria.OilViscosityAboveBpCalibrationFactorData.SetConstraintValues.Count];
                        for (int index = 0;
                            index < criteria.OilViscosityAboveBpCalibrationFactorData.SetConstraintValues.Count;
                            index++)
                        {
                            CalibrationFactorDataSeabedImpl factorData = base.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilViscosityAboveBpCalibrationFactorData.SetConstraintValues[index]);
                            var part = factorData.GetRootPart(EntityCreateOption.Ignore);
                            // Each identifier is stored at the index of its source value, keeping
                            // the array in the same order as SetConstraintValues.
                            factorDataIds.SetValue(part.GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("ٌ١", 1541)), index);
                        }
                        // The whole array becomes one data value and one binding, matching the
                        // single parameter position reserved by the predicate above.
                        parameterBindings.Add(
                            AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(factorDataIds)));
                    }
                    else
                    {
                            // With no set supplied, the identifier comes from the singleton
                            // constraint value, read the same way as in the equality branches, and
                            // is bound as a lone integer.
                            CalibrationFactorDataSeabedImpl factorData = base.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilViscosityAboveBpCalibrationFactorData.SingletonConstraintValue);
                            var part = factorData.GetRootPart(EntityCreateOption.Ignore);
                            var factorDataId = part.GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("ٌ١", 1541));
                            parameterBindings.Add(
                        AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(factorDataId)));

                    }
                    return queryCriteriaOilViscosityAboveBpCalibrationFactorDataIN;
                }

                // Same structure as IN: the parameter position is reserved first, then either an
                // identifier array or a single identifier is bound to it.
                if (criteria.OilViscosityAboveBpCalibrationFactorData.Operator == PredicateOperator.NOT_IN)
                {
                    var queryCriteriaOilViscosityAboveBpCalibrationFactorDataNOT_IN =
                        AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                           AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(entityDefinition.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("㍙㍿㍺㍀㍿㍥㍵㍹㍥㍿㍢㍯㍗㍴㍹㍠㍳㍔㍦㍕㍷㍺㍒㍷㍢㍷㍉㍟㍲", 13078)),
                                str_SCAL_TBL),
                                                                         PredicateOperator.NOT_IN,
                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227)));

                    // As in IN, a non-null set is converted element by element into one int array
                    // bound as a single parameter.
                    if (criteria.OilViscosityAboveBpCalibrationFactorData.SetConstraintValues != null)
                    {
                        var factorDataIds = new int[criteria.OilViscosityAboveBpCalibrationFactorData.SetConstraintValues.Count];
                        for (int index = 0;
                            index < criteria.OilViscosityAboveBpCalibrationFactorData.SetConstraintValues.Count;
                            index++)
                        {
                            CalibrationFactorDataSeabedImpl factorData = base.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilViscosityAboveBpCalibrationFactorData.SetConstraintValues[index]);
                            var part = factorData.GetRootPart(EntityCreateOption.Ignore);
                            factorDataIds.SetValue(part.GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("ٌ١", 1541)), index);
                        }

                        parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(factorDataIds)));
                    }
                    else
                    {
                            // The fallback reads the singleton constraint value when
                            // SetConstraintValues is null.
                            CalibrationFactorDataSeabedImpl factorData = base.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.OilViscosityAboveBpCalibrationFactorData.SingletonConstraintValue);
                            var part = factorData.GetRootPart(EntityCreateOption.Ignore);
                            var factorDataId = part.GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("ٌ١", 1541));
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(
                                                                            AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(factorDataId)));
                    }
                    return queryCriteriaOilViscosityAboveBpCalibrationFactorDataNOT_IN;
                }
                // Reached only for an operator none of the six branches matched. No binding has
                // been added on this path.
                return null;
            }
        }

        #endregion
    }
}
