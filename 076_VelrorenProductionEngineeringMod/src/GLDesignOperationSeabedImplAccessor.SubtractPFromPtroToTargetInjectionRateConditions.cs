namespace Velroren.Production.Engineering.Model.StandardDomain
{
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.CommonInterfaces;

/// <summary>
/// <para>
/// <b>GLDesignOperationSeabedImplAccessor</b> is the implementation accessor for
/// IImplGLDesignOperation mapped to the Seabed data store.
/// </para>
/// </summary>
public partial class GLDesignOperationSeabedImplAccessor : ImplAccessor<IImplGLDesignOperation>, IAbstractEntityImplAccessor<IImplSingleBranchOperation>, IAbstractEntityImplAccessor<IImplOperation>, IAbstractEntityImplAccessor<IImplModelItem>
{
    #region Opaque Query Processor Specialisation


    /// <summary>
    /// <b>QueryProcessor</b> specialises the query processor for this type of entity.
    /// </summary>
    internal partial class QueryProcessor : SingleBranchOperationSeabedImplAccessor.QueryProcessor
    {

#pragma warning disable 0114

        /// <summary>
        /// Supports the typed <b>Get<i>N</i></b> query processor operation of this translation class for <i>N : SubtractPFromPtro</i>.
        /// <para>
        /// <b>Description:</b> Gets the property value of {SubtractPFromPtro}.
        /// </para>
        /// </summary>
        /// <param name = "criteria">Query criteria structure as defined by the translator class</param>
        /// <param name = "parameterBindings">Parameter bindings to use for custom operators</param>
        protected IConditional GetSubtractPFromPtro(GLDesignOperationAccessor.QueryCriteria criteria,
                                                    IList<IValueOperand> parameterBindings)
        {
            IConditional predicate = null;

            // Find the first SimpleTableReference specified by the query.
            ISimpleTableReference simpleTableReference = GetSimpleTableReference(typeof(ISimpleTableReference).Name, Model.GetEntity("GLDesignOperationKeys"));


            if (criteria.SubtractPFromPtro.Operator == PredicateOperator.IS_NULL ||
                criteria.SubtractPFromPtro.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // Where no constraint value is desired the constraint value may be null so mask this.
                predicate =
                    StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute("SubtractPFromPtro"), simpleTableReference),
                        criteria.SubtractPFromPtro.Operator);

                return predicate;
            }

            if (criteria.SubtractPFromPtro.Operator != PredicateOperator.BETWEEN &&
                criteria.SubtractPFromPtro.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // Other operators compare the attribute against a single bound parameter.
                predicate =
                    StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute("SubtractPFromPtro"), simpleTableReference),
                        criteria.SubtractPFromPtro.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                    QueryDataTypes.DOUBLE, "High"));

                if (criteria.SubtractPFromPtro.SetConstraintValues != null)
                {
                    // Set constraint binds all of its values.
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[]) criteria.SubtractPFromPtro
                                                                                    .SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.SubtractPFromPtro.SingletonConstraintValue)));
                }

                return predicate;
            }

            return predicate;
        }

        /// <summary>
        /// Supports the typed <b>Get<i>N</i></b> query processor operation of this translation class for <i>N : SurfaceClosePD</i>.
        /// <para>
        /// <b>Description:</b> Gets the property value of {SurfaceClosePD}.
        /// </para>
        /// </summary>
        /// <param name = "criteria">Query criteria structure as defined by the translator class</param>
        /// <param name = "parameterBindings">Parameter bindings to use for custom operators</param>
        protected IConditional GetSurfaceClosePD(GLDesignOperationAccessor.QueryCriteria criteria,
                                                 IList<IValueOperand> parameterBindings)
        {
            IConditional predicate = null;

            // Find the first SimpleTableReference specified by the query.
            ISimpleTableReference simpleTableReference = GetSimpleTableReference(typeof(ISimpleTableReference).Name, Model.GetEntity("GLDesignOperationKeys"));


            if (criteria.SurfaceClosePD.Operator == PredicateOperator.IS_NULL ||
                criteria.SurfaceClosePD.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // Where no constraint value is desired the constraint value may be null so mask this.
                predicate =
                    StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute("SurfaceClosePD"), simpleTableReference),
                        criteria.SurfaceClosePD.Operator);

                return predicate;
            }

            if (criteria.SurfaceClosePD.Operator != PredicateOperator.BETWEEN &&
                criteria.SurfaceClosePD.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // Other operators compare the attribute against a single bound parameter.
                predicate =
                    StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute("SurfaceClosePD"), simpleTableReference),
                        criteria.SurfaceClosePD.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                    QueryDataTypes.DOUBLE, "High"));

                if (criteria.SurfaceClosePD.SetConstraintValues != null)
                {
                    // Set constraint binds all of its values.
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[]) criteria.SurfaceClosePD
                                                                                    .SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.SurfaceClosePD.SingletonConstraintValue)));
                }

                return predicate;
            }

            return predicate;
        }

        /// <summary>
        /// Supports the typed <b>Get<i>N</i></b> query processor operation of this translation class for <i>N : SurfaceGasTemperature</i>.
        /// <para>
        /// <b>Description:</b> Gets the property value of {SurfaceGasTemperature}.
        /// </para>
        /// </summary>
        /// <param name = "criteria">Query criteria structure as defined by the translator class</param>
        /// <param name = "parameterBindings">Parameter bindings to use for custom operators</param>
        protected IConditional GetSurfaceGasTemperature(GLDesignOperationAccessor.QueryCriteria criteria,
                                                        IList<IValueOperand> parameterBindings)
        {
            IConditional predicate = null;

            // Find the first SimpleTableReference specified by the query.
            ISimpleTableReference simpleTableReference = GetSimpleTableReference(typeof(ISimpleTableReference).Name, Model.GetEntity("GLDesignOperationKeys"));


            if (criteria.SurfaceGasTemperature.Operator == PredicateOperator.IS_NULL ||
                criteria.SurfaceGasTemperature.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // Where no constraint value is desired the constraint value may be null so mask this.
                predicate =
                    StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute("SurfaceGasTemperature"), simpleTableReference),
                        criteria.SurfaceGasTemperature.Operator);

                return predicate;
            }

            if (criteria.SurfaceGasTemperature.Operator != PredicateOperator.BETWEEN &&
                criteria.SurfaceGasTemperature.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // Other operators compare the attribute against a single bound parameter.
                predicate =
                    StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute("SurfaceGasTemperature"), simpleTableReference),
                        criteria.SurfaceGasTemperature.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                    QueryDataTypes.DOUBLE, "High"));

                if (criteria.SurfaceGasTemperature.SetConstraintValues != null)
                {
                    // Set constraint binds all of its values.
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[]) criteria.SurfaceGasTemperature
                                                                                    .SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.SurfaceGasTemperature.SingletonConstraintValue)));
                }

                return predicate;
            }

            return predicate;
        }

        /// <summary>
        /// Supports the typed <b>Get<i>N</i></b> query processor operation of this translation class for <i>N : SurfaceOffset</i>.
        /// <para>
        /// <b>Description:</b> Gets the property value of {SurfaceOffset}.
        /// </para>
        /// </summary>
        /// <param name = "criteria">Query criteria structure as defined by the translator class</param>
        /// <param name = "parameterBindings">Parameter bindings to use for custom operators</param>
        protected IConditional GetSurfaceOffset(GLDesignOperationAccessor.QueryCriteria criteria,
                                                IList<IValueOperand> parameterBindings)
        {
            IConditional predicate = null;

            // Find the first SimpleTableReference specified by the query.
            ISimpleTableReference simpleTableReference = GetSimpleTableReference(typeof(ISimpleTableReference).Name, Model.GetEntity("GLDesignOperationKeys"));


            if (criteria.SurfaceOffset.Operator == PredicateOperator.IS_NULL ||
                criteria.SurfaceOffset.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // Where no constraint value is desired the constraint value may be null so mask this.
                predicate =
                    StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute("SurfaceOffset"), simpleTableReference),
                        criteria.SurfaceOffset.Operator);

                return predicate;
            }

            if (criteria.SurfaceOffset.Operator != PredicateOperator.BETWEEN &&
                criteria.SurfaceOffset.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // Other operators compare the attribute against a single bound parameter.
                predicate =
                    StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute("SurfaceOffset"), simpleTableReference),
                        criteria.SurfaceOffset.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                    QueryDataTypes.DOUBLE, "High"));

                if (criteria.SurfaceOffset.SetConstraintValues != null)
                {
                    // Set constraint binds all of its values.
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[]) criteria.SurfaceOffset
                                                                                    .SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.SurfaceOffset.SingletonConstraintValue)));
                }

                return predicate;
            }

            return predicate;
        }

        /// <summary>
        /// Supports the typed <b>Get<i>N</i></b> query processor operation of this translation class for <i>N : SurfaceOffsetDP</i>.
        /// <para>
        /// <b>Description:</b> Gets the property value of {SurfaceOffsetDP}.
        /// </para>
        /// </summary>
        /// <param name = "criteria">Query criteria structure as defined by the translator class</param>
        /// <param name = "parameterBindings">Parameter bindings to use for custom operators</param>
        protected IConditional GetSurfaceOffsetDP(GLDesignOperationAccessor.QueryCriteria criteria,
                                                  IList<IValueOperand> parameterBindings)
        {
            IConditional predicate = null;

            // Find the first SimpleTableReference specified by the query.
            ISimpleTableReference simpleTableReference = GetSimpleTableReference(typeof(ISimpleTableReference).Name, Model.GetEntity("GLDesignOperationKeys"));


            if (criteria.SurfaceOffsetDP.Operator == PredicateOperator.IS_NULL ||
                criteria.SurfaceOffsetDP.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // Where no constraint value is desired the constraint value may be null so mask this.
                predicate =
                    StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute("SurfaceOffsetDP"), simpleTableReference),
                        criteria.SurfaceOffsetDP.Operator);

                return predicate;
            }

            if (criteria.SurfaceOffsetDP.Operator != PredicateOperator.BETWEEN &&
                criteria.SurfaceOffsetDP.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // Other operators compare the attribute against a single bound parameter.
                predicate =
                    StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute("SurfaceOffsetDP"), simpleTableReference),
                        criteria.SurfaceOffsetDP.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                    QueryDataTypes.DOUBLE, "High"));

                if (criteria.SurfaceOffsetDP.SetConstraintValues != null)
                {
                    // Set constraint binds all of its values.
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[]) criteria.SurfaceOffsetDP
                                                                                    .SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.SurfaceOffsetDP.SingletonConstraintValue)));
                }

                return predicate;
            }

            return predicate;
        }

        /// <summary>
        /// Supports the typed <b>Get<i>N</i></b> query processor operation of this translation class for <i>N : TargetInjectionRate</i>.
        /// <para>
        /// <b>Description:</b> Gets the property value of {TargetInjectionRate}.
        /// </para>
        /// </summary>
        /// <param name = "criteria">Query criteria structure as defined by the translator class</param>
        /// <param name = "parameterBindings">Parameter bindings to use for custom operators</param>
        protected IConditional GetTargetInjectionRate(GLDesignOperationAccessor.QueryCriteria criteria,
                                                      IList<IValueOperand> parameterBindings)
        {
            IConditional predicate = null;

            // Find the first SimpleTableReference specified by the query.
            ISimpleTableReference simpleTableReference = GetSimpleTableReference(typeof(ISimpleTableReference).Name, Model.GetEntity("GLDesignOperationKeys"));


            if (criteria.TargetInjectionRate.Operator == PredicateOperator.IS_NULL ||
                criteria.TargetInjectionRate.Operator == PredicateOperator.IS_NOT_NULL)
            {
                // Where no constraint value is desired the constraint value may be null so mask this.
                predicate =
                    StarfishQueryFactory.CreatePredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute("TargetInjectionRate"), simpleTableReference),
                        criteria.TargetInjectionRate.Operator);

                return predicate;
            }

            if (criteria.TargetInjectionRate.Operator != PredicateOperator.BETWEEN &&
                criteria.TargetInjectionRate.Operator != PredicateOperator.NOT_BETWEEN)
            {
                // Other operators compare the attribute against a single bound parameter.
                predicate =
                    StarfishQueryFactory.CreateBinaryPredicate(
                        StarfishQueryFactory.CreateAttributeOperand(
                            simpleTableReference.QueryEntity.GetAttribute("TargetInjectionRate"), simpleTableReference),
                        criteria.TargetInjectionRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand(parameterBindings.Count,
                                                                    QueryDataTypes.DOUBLE, "High"));

                if (criteria.TargetInjectionRate.SetConstraintValues != null)
                {
                    // Set constraint binds all of its values.
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue((double[]) criteria.TargetInjectionRate
                                                                                    .SetConstraintValues)));
                }
                else
                {
                    parameterBindings.Add(
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(criteria.TargetInjectionRate.SingletonConstraintValue)));
                }

                return predicate;
            }

            return predicate;
        }

#pragma warning restore 0114

    }

    #endregion
}
}
