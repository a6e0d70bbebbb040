namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using JetBrains.Annotations;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    /// <summary>
    /// <para>
    ///   <b>SinglePointCalibrationSeabedImplAccessor</b> is the implementation accessor for <see cref="IImplSinglePointCalibration"/>
    ///   mapped to the Seabed data store.
    /// </para>
    /// </summary>
    public partial class SinglePointCalibrationSeabedImplAccessor : ImplAccessor<IImplSinglePointCalibration>, IAbstractEntityImplAccessor<IImplBlackOilCalibration>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        ///   <para>
        ///     A query processor that provides the contextualized retrieval and population function for
        ///     the attributes and relationships thereof of type SinglePointCalibration.
        ///   </para>
        /// </summary>
        internal partial class QueryProcessor : BlackOilCalibrationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            ///   <para>
            ///     Helper method to create the AttributeConstraint query to get all CalibrationFactorData objects
            ///     referred to by a given seabed SinglePointCalibration by the GasViscosityCalibrationFactorData attribute. 
            ///   </para>
            /// </summary>
            /// <param name="criteria">The query criteria defines the constraints to be applied, against a CalibrationFactorData object.</param>
            /// <param name="parameterBindings">The query statement's parameter bindings.</param>
            /// <returns>The IConditional query representation of the AttributeConstraint query.</returns>
            protected IConditional GetGasViscosityCalibrationFactorData(SinglePointCalibrationAccessor.QueryCriteria criteria, IList<IValueOperand> parameterBindings)
            {
                // Get the RATOS representations of the target seabed persistence entity - CalibrationFactorData.
                IEntityDefinition relatedEntity = this.Model.GetEntity("CalibrationFactorData");

                // Get the table reference for the referred to entity CalibrationFactorData, which, despite the cardinality and column location, will not be joined in this query.
                ISimpleTableReference tableReference = this.GetSimpleTableReference("CalibrationFactorData", relatedEntity);

                // Get the RATOS representation of the seabed persistence model, so new RATOS entities can be defined upon it.
                // For now we assume all the entites referred to will be within the seabed assembly/model. 
                IModel baseModel = this.Model;

                if (criteria.GasViscosityCalibrationFactorData.Operator == PredicateOperator.IS_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(relatedEntity.GetAttribute("CalibrationFactorDataId"), tableReference), PredicateOperator.IS_NULL);
                }
                else if (criteria.GasViscosityCalibrationFactorData.Operator == PredicateOperator.IS_NOT_NULL)
                {
                    return StarfishQueryFactory.CreatePredicate(StarfishQueryFactory.CreateAttributeOperand(relatedEntity.GetAttribute("CalibrationFactorDataId"), tableReference), PredicateOperator.IS_NOT_NULL);
                }
                else if (criteria.GasViscosityCalibrationFactorData.Operator == PredicateOperator.EQUAL_TO)
                {
                    IConditional queryClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(relatedEntity.GetAttribute("CalibrationFactorDataId"), tableReference), PredicateOperator.EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "CalibrationFactorData", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GasViscosityCalibrationFactorData.SingletonConstraintValue).GetRootPart().GetInt("CalibrationFactorDataId"))));
                    return queryClause;
                }
                else if (criteria.GasViscosityCalibrationFactorData.Operator == PredicateOperator.NOT_EQUAL_TO)
                {
                    IConditional queryClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(relatedEntity.GetAttribute("CalibrationFactorDataId"), tableReference), PredicateOperator.NOT_EQUAL_TO, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "CalibrationFactorData", 0));
                    parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GasViscosityCalibrationFactorData.SingletonConstraintValue).GetRootPart().GetInt("CalibrationFactorDataId"))));
                    return queryClause;
                }
                else if (criteria.GasViscosityCalibrationFactorData.Operator == PredicateOperator.IN)
                {
                    IConditional queryClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(relatedEntity.GetAttribute("CalibrationFactorDataId"), tableReference), PredicateOperator.IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "CalibrationFactorData", 0));

                    if (criteria.GasViscosityCalibrationFactorData.SetConstraintValues != null)
                    {
                        int[] primaryKeyIds = new int[criteria.GasViscosityCalibrationFactorData.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.GasViscosityCalibrationFactorData.SetConstraintValues.Count; i++)
                        {
                            primaryKeyIds[i] = this.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GasViscosityCalibrationFactorData.SetConstraintValues[i]).GetRootPart().GetInt("CalibrationFactorDataId");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(primaryKeyIds)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GasViscosityCalibrationFactorData.SingletonConstraintValue).GetRootPart().GetInt("CalibrationFactorDataId"))));
                    }

                    return queryClause;
                }
                else if (criteria.GasViscosityCalibrationFactorData.Operator == PredicateOperator.NOT_IN)
                {
                    IConditional queryClause = StarfishQueryFactory.CreateBinaryPredicate(StarfishQueryFactory.CreateAttributeOperand(relatedEntity.GetAttribute("CalibrationFactorDataId"), tableReference), PredicateOperator.NOT_IN, StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count, QueryDataTypes.INTEGER, "CalibrationFactorData", 0));

                    if (criteria.GasViscosityCalibrationFactorData.SetConstraintValues != null)
                    {
                        int[] primaryKeyIds = new int[criteria.GasViscosityCalibrationFactorData.SetConstraintValues.Count];
                        for (int i = 0; i < criteria.GasViscosityCalibrationFactorData.SetConstraintValues.Count; i++)
                        {
                            primaryKeyIds[i] = this.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GasViscosityCalibrationFactorData.SetConstraintValues[i]).GetRootPart().GetInt("CalibrationFactorDataId");
                        }

                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(primaryKeyIds)));
                    }
                    else
                    {
                        parameterBindings.Add(StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(this.ToImpl<CalibrationFactorDataSeabedImpl>(criteria.GasViscosityCalibrationFactorData.SingletonConstraintValue).GetRootPart().GetInt("CalibrationFactorDataId"))));
                    }

                    return queryClause;
                }

                return null;
            }
        }
    }
}
