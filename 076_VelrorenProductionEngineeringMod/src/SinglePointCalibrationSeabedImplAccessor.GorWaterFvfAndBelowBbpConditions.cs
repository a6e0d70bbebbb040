namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// This class exposes methods to find constructs of query expression in the Starfish query model for the SinglePointCalibrationSeabedImplAccessor.
        /// </summary>
        internal partial class QueryProcessor
        {
            // The conditions of the GOR and water FVF factor data, the water FVF correlation and the
            // below-bubble-point density and gas viscosity criteria, written as those of their
            // sibling properties are.
            protected IConditional GetGorCalibrationFactorData(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var singlePointCalibrationEntity = Model.GetEntity(@"SinglePointCalibration");
                var singlePointCalibrationTable = GetSimpleTableReference(@"SinglePointCalibrations", singlePointCalibrationEntity);
                var model = Model;
                if (ReferenceEquals(criteria.GorCalibrationFactorData.Operator, PredicateOperator.IS_NULL))
                {
                    return ((IConditional)StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"GorCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.IS_NULL));
                }

                if (ReferenceEquals(criteria.GorCalibrationFactorData.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    return ((IConditional)StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"GorCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.IS_NOT_NULL));
                }

                if (ReferenceEquals(criteria.GorCalibrationFactorData.Operator, PredicateOperator.EQUAL_TO))
                {
                    var predicate = ((IConditional)StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"GorCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"16", 0)));
                    var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GorCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID")));
                    parameterBindings.Add(valueOperandFactoryByLength);
                    return predicate;
                }

                if (ReferenceEquals(criteria.GorCalibrationFactorData.Operator, PredicateOperator.NOT_EQUAL_TO))
                {
                    var predicate = ((IConditional)StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"GorCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"16", 0)));
                    var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GorCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID")));
                    parameterBindings.Add(valueOperandFactoryByLength);
                    return predicate;
                }

                if (ReferenceEquals(criteria.GorCalibrationFactorData.Operator, PredicateOperator.IN))
                {
                    var predicate = ((IConditional)StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"GorCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"16", 0)));
                    if (criteria.GorCalibrationFactorData.SetConstraintValues != null)
                    {
                        var values = new int[criteria.GorCalibrationFactorData.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.GorCalibrationFactorData.SetConstraintValues.Count; i++)
                        {
                            values[i] = ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GorCalibrationFactorData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID");
                        }

                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }
                    else
                    {
                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GorCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID")));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }

                    return predicate;
                }

                if (ReferenceEquals(criteria.GorCalibrationFactorData.Operator, PredicateOperator.NOT_IN))
                {
                    var predicate = ((IConditional)StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"GorCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"16", 0)));
                    if (criteria.GorCalibrationFactorData.SetConstraintValues != null)
                    {
                        var values = new int[criteria.GorCalibrationFactorData.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.GorCalibrationFactorData.SetConstraintValues.Count; i++)
                        {
                            values[i] = ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GorCalibrationFactorData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID");
                        }

                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }
                    else
                    {
                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GorCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID")));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }

                    return predicate;
                }

                return null;
            }

            protected IConditional GetWaterFvfCorrelation(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                IConditional result = null;
                var singlePointCalibrationTable = GetSimpleTableReference(@"SinglePointCalibrations", Model.GetEntity(@"SinglePointCalibration"));
                if (ReferenceEquals(criteria.WaterFvfCorrelation.Operator, PredicateOperator.IS_NULL) || ReferenceEquals(criteria.WaterFvfCorrelation.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    result = StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationTable.QueryEntity.GetAttribute(@"WaterFvfCorrelation"), singlePointCalibrationTable), criteria.WaterFvfCorrelation.Operator);
                    return result;
                }

                if (!ReferenceEquals(criteria.WaterFvfCorrelation.Operator, PredicateOperator.BETWEEN) && !ReferenceEquals(criteria.WaterFvfCorrelation.Operator, PredicateOperator.NOT_BETWEEN))
                {
                    result = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationTable.QueryEntity.GetAttribute(@"WaterFvfCorrelation"), singlePointCalibrationTable), criteria.WaterFvfCorrelation.Operator, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.NVARCHAR, @"64"));
                    if (criteria.WaterFvfCorrelation.SetConstraintValues != null)
                    {
                        var values = new string[criteria.WaterFvfCorrelation.SetConstraintValues.Count];
                        var setConstraintValues = (List<WaterFvfCorrelation>)criteria.WaterFvfCorrelation.SetConstraintValues;
                        for (var i = 0; i < criteria.WaterFvfCorrelation.SetConstraintValues.Count; i++)
                        {
                            values[i] = SinglePointCalibrationSeabedImpl.ConvertToString(setConstraintValues[i]);
                        }

                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }
                    else
                    {
                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(SinglePointCalibrationSeabedImpl.ConvertToString(criteria.WaterFvfCorrelation.SingletonConstraintValue)));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }

                    return result;
                }

                return result;
            }

            protected IConditional GetWaterFvfCalibrationFactorData(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                var singlePointCalibrationEntity = Model.GetEntity(@"SinglePointCalibration");
                var singlePointCalibrationTable = GetSimpleTableReference(@"SinglePointCalibrations", singlePointCalibrationEntity);
                var model = Model;
                if (ReferenceEquals(criteria.WaterFvfCalibrationFactorData.Operator, PredicateOperator.IS_NULL))
                {
                    return ((IConditional)StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"WaterFvfCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.IS_NULL));
                }

                if (ReferenceEquals(criteria.WaterFvfCalibrationFactorData.Operator, PredicateOperator.IS_NOT_NULL))
                {
                    return ((IConditional)StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"WaterFvfCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.IS_NOT_NULL));
                }

                if (ReferenceEquals(criteria.WaterFvfCalibrationFactorData.Operator, PredicateOperator.EQUAL_TO))
                {
                    var predicate = ((IConditional)StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"WaterFvfCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"16", 0)));
                    var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.WaterFvfCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID")));
                    parameterBindings.Add(valueOperandFactoryByLength);
                    return predicate;
                }

                if (ReferenceEquals(criteria.WaterFvfCalibrationFactorData.Operator, PredicateOperator.NOT_EQUAL_TO))
                {
                    var predicate = ((IConditional)StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"WaterFvfCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"16", 0)));
                    var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.WaterFvfCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID")));
                    parameterBindings.Add(valueOperandFactoryByLength);
                    return predicate;
                }

                if (ReferenceEquals(criteria.WaterFvfCalibrationFactorData.Operator, PredicateOperator.IN))
                {
                    var predicate = ((IConditional)StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"WaterFvfCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"16", 0)));
                    if (criteria.WaterFvfCalibrationFactorData.SetConstraintValues != null)
                    {
                        var values = new int[criteria.WaterFvfCalibrationFactorData.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.WaterFvfCalibrationFactorData.SetConstraintValues.Count; i++)
                        {
                            values[i] = ToImpl<CalibrationFactorDataSeabedImpl>(criteria.WaterFvfCalibrationFactorData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID");
                        }

                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }
                    else
                    {
                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.WaterFvfCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID")));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }

                    return predicate;
                }

                if (ReferenceEquals(criteria.WaterFvfCalibrationFactorData.Operator, PredicateOperator.NOT_IN))
                {
                    var predicate = ((IConditional)StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(singlePointCalibrationEntity.GetAttribute(@"WaterFvfCalibrationFactorDataID"), singlePointCalibrationTable), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, @"16", 0)));
                    if (criteria.WaterFvfCalibrationFactorData.SetConstraintValues != null)
                    {
                        var values = new int[criteria.WaterFvfCalibrationFactorData.SetConstraintValues.Count];
                        for (var i = 0; i < criteria.WaterFvfCalibrationFactorData.SetConstraintValues.Count; i++)
                        {
                            values[i] = ToImpl<CalibrationFactorDataSeabedImpl>(criteria.WaterFvfCalibrationFactorData.SetConstraintValues[i]).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID");
                        }

                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(values));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }
                    else
                    {
                        var valueOperandFactoryByLength = StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(ToImpl<CalibrationFactorDataSeabedImpl>(criteria.WaterFvfCalibrationFactorData.SingletonConstraintValue).GetRootPart(EntityCreateOption.Unchanged).GetInt(@"CalibrationFactorDataID")));
                        parameterBindings.Add(valueOperandFactoryByLength);
                    }

                    return predicate;
                }

                return null;
            }

            protected IConditional GetBelowBBPDensity(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                #region Pre-Init
                var entity = this.Model.GetEntity("SinglePointCalibrationEntity");
                var attribute = entity.GetAttribute("BelowBBPDensityAttribute");
                var table = this.GetSimpleTableReference(Velroren.Production.Engineering.Model.Standard.Tables.SINGLEPOINTCALIBRATION, entity);

                var model = this.Model;
                #endregion
                //-------------------------------------------------------------------------
                #region IS_NULL
                if (criteria.BelowBBPDensity.Operator == PredicateOperator.IS_NULL)
                {
                    var predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.IS_NULL);
                    return predicate;
                }
                #endregion
                #region IS_NOT_NULL
                if (criteria.BelowBBPDensity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    var predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.IS_NOT_NULL);
                    return predicate;
                }
                #endregion
                #region EQUAL_TO
                if (criteria.BelowBBPDensity.Operator == PredicateOperator.EQUAL_TO)
                {
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPGasZAttributeOvrd", 0));                        
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPDensity.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPDensityAttribute"))));
                    return predicate;
                }
                #endregion
                #region NOT_EQUAL_TO
                if (criteria.BelowBBPDensity.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPGasZAttributeOvrd", 0));                        
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPDensity.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPDensityAttribute"))));
                    return predicate;
                }
                #endregion
                #region IN
                if (criteria.BelowBBPDensity.Operator == PredicateOperator.IN)
                {
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPGasZAttributeOvrd", 0));
                    if (criteria.BelowBBPDensity.SetConstraintValues != null)
                    {
                        var foreignKeyHolder = new int[criteria.BelowBBPDensity.SetConstraintValues.Count];
                        for (int j = 0; j < criteria.BelowBBPDensity.SetConstraintValues.Count; j++)
                        {
                            foreignKeyHolder[j] = base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPDensity.SetConstraintValues[j]).GetRootPart().GetInt("BelowBBPDensityAttribute");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKeyHolder)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPDensity.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPDensityAttribute"))));
                    }
                    return predicate;
                }
                #endregion
                #region NOT_IN
                if (criteria.BelowBBPDensity.Operator == PredicateOperator.NOT_IN)
                {
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPGasZAttributeOvrd", 0));
                    if (criteria.BelowBBPDensity.SetConstraintValues != null)
                    {
                        var foreignKeyHolder = new int[criteria.BelowBBPDensity.SetConstraintValues.Count];
                        for (int j = 0; j < criteria.BelowBBPDensity.SetConstraintValues.Count; j++)
                        {
                            foreignKeyHolder[j] = base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPDensity.SetConstraintValues[j]).GetRootPart().GetInt("BelowBBPDensityAttribute");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKeyHolder)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPDensity.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPDensityAttribute"))));
                    }
                    return predicate;
                }
                #endregion
                return null;
            }

            protected IConditional GetBelowBBPGasViscosity(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                #region Pre-Init
                var entity = this.Model.GetEntity("SinglePointCalibrationEntity");
                var attribute = entity.GetAttribute("BelowBBPGasViscosityAttribute");
                var table = this.GetSimpleTableReference(Velroren.Production.Engineering.Model.Standard.Tables.SINGLEPOINTCALIBRATION, entity);

                var model = this.Model;
                #endregion
                //-------------------------------------------------------------------------
                #region IS_NULL
                if (criteria.BelowBBPGasViscosity.Operator == PredicateOperator.IS_NULL)
                {
                    var predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.IS_NULL);
                    return predicate;
                }
                #endregion
                #region IS_NOT_NULL
                if (criteria.BelowBBPGasViscosity.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    var predicate = StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.IS_NOT_NULL);
                    return predicate;
                }
                #endregion
                #region EQUAL_TO
                if (criteria.BelowBBPGasViscosity.Operator == PredicateOperator.EQUAL_TO)
                {
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPGasZAttributeOvrd", 0));                        
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPGasViscosity.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPGasViscosityAttribute"))));
                    return predicate;
                }
                #endregion
                #region NOT_EQUAL_TO
                if (criteria.BelowBBPGasViscosity.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.NOT_EQUAL_TO,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPGasZAttributeOvrd", 0));                        
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                        base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPGasViscosity.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPGasViscosityAttribute"))));
                    return predicate;
                }
                #endregion
                #region IN
                if (criteria.BelowBBPGasViscosity.Operator == PredicateOperator.IN)
                {
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPGasZAttributeOvrd", 0));
                    if (criteria.BelowBBPGasViscosity.SetConstraintValues != null)
                    {
                        var foreignKeyHolder = new int[criteria.BelowBBPGasViscosity.SetConstraintValues.Count];
                        for (int j = 0; j < criteria.BelowBBPGasViscosity.SetConstraintValues.Count; j++)
                        {
                            foreignKeyHolder[j] = base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPGasViscosity.SetConstraintValues[j]).GetRootPart().GetInt("BelowBBPGasViscosityAttribute");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKeyHolder)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPGasViscosity.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPGasViscosityAttribute"))));
                    }
                    return predicate;
                }
                #endregion
                #region NOT_IN
                if (criteria.BelowBBPGasViscosity.Operator == PredicateOperator.NOT_IN)
                {
                    var predicate = StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(attribute, table), PredicateOperator.NOT_IN,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "belowBBPGasZAttributeOvrd", 0));
                    if (criteria.BelowBBPGasViscosity.SetConstraintValues != null)
                    {
                        var foreignKeyHolder = new int[criteria.BelowBBPGasViscosity.SetConstraintValues.Count];
                        for (int j = 0; j < criteria.BelowBBPGasViscosity.SetConstraintValues.Count; j++)
                        {
                            foreignKeyHolder[j] = base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPGasViscosity.SetConstraintValues[j]).GetRootPart().GetInt("BelowBBPGasViscosityAttribute");
                        }
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(foreignKeyHolder)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(
                            base.ToImpl<CalibrationPointSeabedImpl>(criteria.BelowBBPGasViscosity.SingletonConstraintValue).GetRootPart().GetInt("BelowBBPGasViscosityAttribute"))));
                    }
                    return predicate;
                }
                #endregion
                return null;
            }
        }
    }
}
