using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>GLDesignOperationSeabedImplAccessor</b> is the implementation accessor for IImplGLDesignOperation mapped to the Seabed data store.
    /// </summary>
    public partial class GLDesignOperationSeabedImplAccessor : ImplAccessor<IImplGLDesignOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// <b>QueryProcessor</b> is Sql Query Proceesor for IImplGLDesignOperation.
        /// </summary>
        internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            /// <summary>
            /// The GetDesignEngineer method returns the criteria for the given Query
            /// Criteria.Collection of Attributes with details of operation, constraintValue and whether it is case sensitive <br />
            /// PredicateOperator operator correposnds to query criteria. <br />
            /// </summary>
            /// <param name="criteria">GLDesignOperationAccessor.QueryCriteria criteria -
            /// The criteria for a Query. The attributes in the Query criteria are used to create a where
            /// clause that is used for the query.</param>
            /// <param name="parameterBindings">IList&lt;IValueOperand&gt; parameterBindings - The constraint values for the attributes
            ///  specified in the Query criteria</param>
            /// <returns>A IConditional as criteria/returns>
            protected IConditional GetDesignEngineer(GLDesignOperationAccessor.QueryCriteria criteria,
                                                     IList<IValueOperand> parameterBindings)
            {
                var whereClause = default(IConditional);

                ISimpleTableReference gLDesignTable = this.GetSimpleTableReference("PQ_T_HY_GL_DESIGN_OP", this.Model.GetEntity("Model.StandardDomain.GasLiftDesign"));
                {
                    if (criteria.DesignEngineer.Operator == PredicateOperator.IS_NULL || criteria.DesignEngineer.Operator == PredicateOperator.IS_NOT_NULL)
                    {
                        whereClause = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(gLDesignTable.QueryEntity.GetAttribute("DesignEngineer"), gLDesignTable), criteria.DesignEngineer.Operator);
                        return whereClause;
                    }

                    if (criteria.DesignEngineer.Operator != PredicateOperator.BETWEEN && criteria.DesignEngineer.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        if (criteria.DesignEngineer.IsCaseInsensitive)
                        {
                            whereClause = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                        AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(
                                            ScalarFunctionType.UPPER,
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                            gLDesignTable.QueryEntity.GetAttribute("DesignEngineer"),
                                            gLDesignTable)),
                                        criteria.DesignEngineer.Operator,
                                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                            parameterBindings.Count, QueryDataTypes.NVARCHAR, "ANY_SET"));
                            if (criteria.DesignEngineer.SetConstraintValues != null)
                            {
                                // Added Proper Casting of the List to Array
                                var constraintValues = new string[criteria.DesignEngineer.SetConstraintValues.Count];
                                criteria.DesignEngineer.SetConstraintValues.CopyTo(constraintValues, 0);
                                for (int index = 0; index < constraintValues.Length; index++)
                                {
                                    constraintValues[index] = constraintValues[index].ToUpper();
                                }
                                parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintValues)));
                            }
                            else
                            {
                                parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DesignEngineer.SingletonConstraintValue.ToUpper())));
                            }
                        }
                        else
                        {
                            whereClause = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                        gLDesignTable.QueryEntity.GetAttribute("DesignEngineer"),
                                        gLDesignTable),
                                        criteria.DesignEngineer.Operator,
                                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                            parameterBindings.Count, QueryDataTypes.NVARCHAR, "ANY_SET"));

                            if (criteria.DesignEngineer.SetConstraintValues != null)
                            {
                                parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.DesignEngineer.SetConstraintValues)));
                            }
                            else
                            {
                                parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DesignEngineer.SingletonConstraintValue)));
                            }
                        }

                        return whereClause;
                    }

                    // For BETWEEN And NOT_BETWEEN AttributeType
                    return whereClause;
                }
            }

            /// <summary>
            /// The GetDesignMethodType method returns the criteria for the given Query
            /// Criteria.Collection of Attributes with details of operation, constraintValue and whether it is case sensitive <br />
            /// PredicateOperator operator correposnds to query criteria. <br />
            /// </summary>
            /// <param name="criteria">GLDesignOperationAccessor.QueryCriteria criteria -
            /// The criteria for a Query. The attributes in the Query criteria are used to create a where
            /// clause that is used for the query.</param>
            /// <param name="parameterBindings">IList&lt;IValueOperand&gt; parameterBindings - The constraint values for the attributes
            ///  specified in the Query criteria</param>
            /// <returns>A IConditional as criteria/returns>
            protected IConditional GetDesignMethodType(GLDesignOperationAccessor.QueryCriteria criteria,
                                                       IList<IValueOperand> parameterBindings)
            {
                var whereClause = default(IConditional);

                ISimpleTableReference gLDesignTable = this.GetSimpleTableReference("PQ_T_HY_GL_DESIGN_OP", this.Model.GetEntity("Model.StandardDomain.GasLiftDesign"));
                {
                    if (criteria.DesignMethodType.Operator == PredicateOperator.IS_NULL || criteria.DesignMethodType.Operator == PredicateOperator.IS_NOT_NULL)
                    {
                        whereClause = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(gLDesignTable.QueryEntity.GetAttribute("DM_TYPE"), gLDesignTable), criteria.DesignMethodType.Operator);
                        return whereClause;
                    }

                    if (criteria.DesignMethodType.Operator != PredicateOperator.BETWEEN && criteria.DesignMethodType.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        whereClause = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                        gLDesignTable.QueryEntity.GetAttribute("DM_TYPE"),
                                        gLDesignTable),
                                        criteria.DesignMethodType.Operator,
                                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                            parameterBindings.Count, QueryDataTypes.NVARCHAR, "ANY_SET"));

                        if (criteria.DesignMethodType.SetConstraintValues != null)
                        {
                            // Added Conversion of Set of Enum values to a Set of String values.
                            var constraintValues = new string[criteria.DesignMethodType.SetConstraintValues.Count];
                            var designMethodTypes = (List<DesignMethodType>)criteria.DesignMethodType.SetConstraintValues;
                            for (int i = 0; i < criteria.DesignMethodType.SetConstraintValues.Count; i++)
                            {
                                constraintValues[i] = GLDesignOperationSeabedImpl.ConvertToString(designMethodTypes[i]);
                            }

                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(GLDesignOperationSeabedImpl.ConvertToString(criteria.DesignMethodType.SingletonConstraintValue))));
                        }

                        return whereClause;
                    }

                    // For BETWEEN And NOT_BETWEEN AttributeType
                    return whereClause;
                }
            }

            /// <summary>
            /// The GetDesignSpacingType method returns the criteria for the given Query
            /// Criteria.Collection of Attributes with details of operation, constraintValue and whether it is case sensitive <br />
            /// PredicateOperator operator correposnds to query criteria. <br />
            /// </summary>
            /// <param name="criteria">GLDesignOperationAccessor.QueryCriteria criteria -
            /// The criteria for a Query. The attributes in the Query criteria are used to create a where
            /// clause that is used for the query.</param>
            /// <param name="parameterBindings">IList&lt;IValueOperand&gt; parameterBindings - The constraint values for the attributes
            ///  specified in the Query criteria</param>
            /// <returns>A IConditional as criteria/returns>
            protected IConditional GetDesignSpacingType(GLDesignOperationAccessor.QueryCriteria criteria,
                                                        IList<IValueOperand> parameterBindings)
            {
                var whereClause = default(IConditional);

                ISimpleTableReference gLDesignTable = this.GetSimpleTableReference("PQ_T_HY_GL_DESIGN_OP", this.Model.GetEntity("Model.StandardDomain.GasLiftDesign"));
                {
                    if (criteria.DesignSpacingType.Operator == PredicateOperator.IS_NULL || criteria.DesignSpacingType.Operator == PredicateOperator.IS_NOT_NULL)
                    {
                        whereClause = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(gLDesignTable.QueryEntity.GetAttribute("SP_TYPE"), gLDesignTable), criteria.DesignSpacingType.Operator);
                        return whereClause;
                    }

                    if (criteria.DesignSpacingType.Operator != PredicateOperator.BETWEEN && criteria.DesignSpacingType.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        whereClause = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                        gLDesignTable.QueryEntity.GetAttribute("SP_TYPE"),
                                        gLDesignTable),
                                        criteria.DesignSpacingType.Operator,
                                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                            parameterBindings.Count, QueryDataTypes.NVARCHAR, "ANY_SET"));

                        if (criteria.DesignSpacingType.SetConstraintValues != null)
                        {
                            // Added Conversion of Set of Enum values to a Set of String values.
                            var constraintValues = new string[criteria.DesignSpacingType.SetConstraintValues.Count];
                            var designSpacingTypes = (List<DesignSpacingType>)criteria.DesignSpacingType.SetConstraintValues;
                            for (int i = 0; i < criteria.DesignSpacingType.SetConstraintValues.Count; i++)
                            {
                                constraintValues[i] = GLDesignOperationSeabedImpl.ConvertToString(designSpacingTypes[i]);
                            }

                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(GLDesignOperationSeabedImpl.ConvertToString(criteria.DesignSpacingType.SingletonConstraintValue))));
                        }

                        return whereClause;
                    }

                    // For BETWEEN And NOT_BETWEEN AttributeType
                    return whereClause;
                }
            }

            /// <summary>
            /// The GetDischargeCoefficient method returns the criteria for the given Query
            /// Criteria.Collection of Attributes with details of operation, constraintValue and whether it is case sensitive <br />
            /// PredicateOperator operator correposnds to query criteria. <br />
            /// </summary>
            /// <param name="criteria">GLDesignOperationAccessor.QueryCriteria criteria -
            /// The criteria for a Query. The attributes in the Query criteria are used to create a where
            /// clause that is used for the query.</param>
            /// <param name="parameterBindings">IList&lt;IValueOperand&gt; parameterBindings - The constraint values for the attributes
            ///  specified in the Query criteria</param>
            /// <returns>A IConditional as criteria/returns>
            protected IConditional GetDischargeCoefficient(GLDesignOperationAccessor.QueryCriteria criteria,
                                                           IList<IValueOperand> parameterBindings)
            {
                var whereClause = default(IConditional);

                ISimpleTableReference gLDesignTable = this.GetSimpleTableReference("PQ_T_HY_GL_DESIGN_OP", this.Model.GetEntity("Model.StandardDomain.GasLiftDesign"));
                {
                    if (criteria.DischargeCoefficient.Operator == PredicateOperator.IS_NULL || criteria.DischargeCoefficient.Operator == PredicateOperator.IS_NOT_NULL)
                    {
                        whereClause = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(gLDesignTable.QueryEntity.GetAttribute("DC"), gLDesignTable), criteria.DischargeCoefficient.Operator);
                        return whereClause;
                    }

                    if (criteria.DischargeCoefficient.Operator != PredicateOperator.BETWEEN && criteria.DischargeCoefficient.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        whereClause = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                        gLDesignTable.QueryEntity.GetAttribute("DC"),
                                        gLDesignTable),
                                        criteria.DischargeCoefficient.Operator,
                                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                            parameterBindings.Count, QueryDataTypes.DOUBLE, "DOUBLE"));

                        if (criteria.DischargeCoefficient.SetConstraintValues != null)
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((double[])criteria.DischargeCoefficient.SetConstraintValues)));
                        }
                        else
                        {
                            parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.DischargeCoefficient.SingletonConstraintValue)));
                        }

                        return whereClause;
                    }

                    // For BETWEEN And NOT_BETWEEN AttributeType
                    return whereClause;
                }
            }

            /// <summary>
            /// The GetField method returns the criteria for the given Query
            /// Criteria.Collection of Attributes with details of operation, constraintValue and whether it is case sensitive <br />
            /// PredicateOperator operator correposnds to query criteria. <br />
            /// </summary>
            /// <param name="criteria">GLDesignOperationAccessor.QueryCriteria criteria -
            /// The criteria for a Query. The attributes in the Query criteria are used to create a where
            /// clause that is used for the query.</param>
            /// <param name="parameterBindings">IList&lt;IValueOperand&gt; parameterBindings - The constraint values for the attributes
            ///  specified in the Query criteria</param>
            /// <returns>A IConditional as criteria/returns>
            protected IConditional GetField(GLDesignOperationAccessor.QueryCriteria criteria,
                                            IList<IValueOperand> parameterBindings)
            {
                var whereClause = default(IConditional);

                ISimpleTableReference gLDesignTable = this.GetSimpleTableReference("PQ_T_HY_GL_DESIGN_OP", this.Model.GetEntity("Model.StandardDomain.GasLiftDesign"));
                {
                    if (criteria.Field.Operator == PredicateOperator.IS_NULL || criteria.Field.Operator == PredicateOperator.IS_NOT_NULL)
                    {
                        whereClause = AbstractQueryProcessor.StarfishQueryFactory.CreatePredicate(AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(gLDesignTable.QueryEntity.GetAttribute("FIELD"), gLDesignTable), criteria.Field.Operator);
                        return whereClause;
                    }

                    if (criteria.Field.Operator != PredicateOperator.BETWEEN && criteria.Field.Operator != PredicateOperator.NOT_BETWEEN)
                    {
                        if (criteria.Field.IsCaseInsensitive)
                        {
                            whereClause = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                        AbstractQueryProcessor.StarfishQueryFactory.CreateScalarFunctionOperand(
                                            ScalarFunctionType.UPPER,
                                            AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                            gLDesignTable.QueryEntity.GetAttribute("FIELD"),
                                            gLDesignTable)),
                                        criteria.Field.Operator,
                                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                            parameterBindings.Count, QueryDataTypes.NVARCHAR, "ANY_SET"));
                            if (criteria.Field.SetConstraintValues != null)
                            {
                                // Added Proper Casting of the List to Array
                                var constraintValues = new string[criteria.Field.SetConstraintValues.Count];
                                criteria.Field.SetConstraintValues.CopyTo(constraintValues, 0);
                                for (int index = 0; index < constraintValues.Length; index++)
                                {
                                    constraintValues[index] = constraintValues[index].ToUpper();
                                }
                                parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(constraintValues)));
                            }
                            else
                            {
                                parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Field.SingletonConstraintValue.ToUpper())));
                            }
                        }
                        else
                        {
                            whereClause = AbstractQueryProcessor.StarfishQueryFactory.CreateBinaryPredicate(
                                        AbstractQueryProcessor.StarfishQueryFactory.CreateAttributeOperand(
                                        gLDesignTable.QueryEntity.GetAttribute("FIELD"),
                                        gLDesignTable),
                                        criteria.Field.Operator,
                                        AbstractQueryProcessor.StarfishQueryFactory.CreateParameterOperand(
                                            parameterBindings.Count, QueryDataTypes.NVARCHAR, "ANY_SET"));

                            if (criteria.Field.SetConstraintValues != null)
                            {
                                parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue((string[])criteria.Field.SetConstraintValues)));
                            }
                            else
                            {
                                parameterBindings.Add(AbstractQueryProcessor.StarfishQueryFactory.CreateValueOperand(AbstractQueryProcessor.StarfishQueryFactory.CreateDataValue(criteria.Field.SingletonConstraintValue)));
                            }
                        }

                        return whereClause;
                    }

                    // For BETWEEN And NOT_BETWEEN AttributeType
                    return whereClause;
                }
            }
        }
    }
}
