namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// <b>ModelCalibrationOperationSeabedImplAccessor</b> is the implementation accessor for IImplModelCalibrationOperation mapped to the Seabed data store.
    /// </summary>
    public partial class ModelCalibrationOperationSeabedImplAccessor
        : ImplAccessor< IImplModelCalibrationOperation >
    {
        #region [ QueryPreProcessor class ]

        /// <summary>
        /// The class containing all query processor methods against the SeabedDataStore.
        /// </summary>
        internal partial class QueryProcessor
            : SingleBranchOperationSeabedImplAccessor.QueryProcessor
        {
            #region [ Public methods ]

            #region [ Get Methods ]

            /// <summary>
            /// Builds a filter condition consisting of the FlSurveyWaterOilRatio
            /// attribute query override criterion.
            /// </summary>
            /// <param name="criteria">
            /// The query criteria against which this processor builds a filter condition.
            /// </param>
            /// <param name="parameterBindings">
            /// List of value operands for input parameterization to the query.
            /// </param>
            /// <returns>
            /// A filter condition reflecting this attribute query.
            /// </returns>
            protected IConditional GetFlSurveyWaterOilRatio( ModelCalibrationOperationAccessor.QueryCriteria criteria,
                IList< IValueOperand > parameterBindings )
            {
                IConditional condition = null;

                ISimpleTableReference ownerTableReference
                    = base.GetSimpleTableReference( "T1184", base.Model.GetEntity( "ModelCalibrationOperation" ) );

                // null value predicates...
                if( ( criteria.FlSurveyWaterOilRatio.Operator == PredicateOperator.IS_NULL ) ||
                    ( criteria.FlSurveyWaterOilRatio.Operator == PredicateOperator.IS_NOT_NULL ) )
                {
                    condition = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(
                        ownerTableReference.QueryEntity.GetAttribute( "FlSurveyWaterOilRatioSeabedAttribute" ), ownerTableReference ),
                        criteria.FlSurveyWaterOilRatio.Operator );

                    return condition;
                }

                // binary valued predicates...
                if( ( criteria.FlSurveyWaterOilRatio.Operator != PredicateOperator.BETWEEN ) &&
                    ( criteria.FlSurveyWaterOilRatio.Operator != PredicateOperator.NOT_BETWEEN ) )
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(
                        ownerTableReference.QueryEntity.GetAttribute( "FlSurveyWaterOilRatioSeabedAttribute" ), ownerTableReference ),
                        criteria.FlSurveyWaterOilRatio.Operator,
                        StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "QueryParameter" ) );

                    // set the query constraint value operand...
                    if( criteria.FlSurveyWaterOilRatio.SetConstraintValues != null )
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue( (double[])criteria.FlSurveyWaterOilRatio.SetConstraintValues ) ) );
                    }
                    else
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue( criteria.FlSurveyWaterOilRatio.SingletonConstraintValue ) ) );
                    }

                    return condition;
                }

                return condition;
            } // GetFlSurveyWaterOilRatio()

            /// <summary>
            /// Builds a filter condition consisting of the FlSurveyWaterRate
            /// attribute query override criterion.
            /// </summary>
            /// <param name="criteria">
            /// The query criteria against which this processor builds a filter condition.
            /// </param>
            /// <param name="parameterBindings">
            /// List of value operands for input parameterization to the query.
            /// </param>
            /// <returns>
            /// A filter condition reflecting this attribute query.
            /// </returns>
            protected IConditional GetFlSurveyWaterRate( ModelCalibrationOperationAccessor.QueryCriteria criteria,
                IList< IValueOperand > parameterBindings )
            {
                IConditional condition = null;

                ISimpleTableReference ownerTableReference
                    = base.GetSimpleTableReference( "T1184", base.Model.GetEntity( "ModelCalibrationOperation" ) );

                // null value predicates...
                if( ( criteria.FlSurveyWaterRate.Operator == PredicateOperator.IS_NULL ) ||
                    ( criteria.FlSurveyWaterRate.Operator == PredicateOperator.IS_NOT_NULL ) )
                {
                    condition = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(
                        ownerTableReference.QueryEntity.GetAttribute( "FlSurveyWaterRateSeabedAttribute" ), ownerTableReference ),
                        criteria.FlSurveyWaterRate.Operator );

                    return condition;
                }

                // binary valued predicates...
                if( ( criteria.FlSurveyWaterRate.Operator != PredicateOperator.BETWEEN ) &&
                    ( criteria.FlSurveyWaterRate.Operator != PredicateOperator.NOT_BETWEEN ) )
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(
                        ownerTableReference.QueryEntity.GetAttribute( "FlSurveyWaterRateSeabedAttribute" ), ownerTableReference ),
                        criteria.FlSurveyWaterRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "QueryParameter" ) );

                    // set the query constraint value operand...
                    if( criteria.FlSurveyWaterRate.SetConstraintValues != null )
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue( (double[])criteria.FlSurveyWaterRate.SetConstraintValues ) ) );
                    }
                    else
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue( criteria.FlSurveyWaterRate.SingletonConstraintValue ) ) );
                    }

                    return condition;
                }

                return condition;
            } // GetFlSurveyWaterRate()

            /// <summary>
            /// Builds a filter condition consisting of the GasFlowRate
            /// attribute query override criterion.
            /// </summary>
            /// <param name="criteria">
            /// The query criteria against which this processor builds a filter condition.
            /// </param>
            /// <param name="parameterBindings">
            /// List of value operands for input parameterization to the query.
            /// </param>
            /// <returns>
            /// A filter condition reflecting this attribute query.
            /// </returns>
            protected IConditional GetGasFlowRate( ModelCalibrationOperationAccessor.QueryCriteria criteria,
                IList< IValueOperand > parameterBindings )
            {
                IConditional condition = null;

                ISimpleTableReference ownerTableReference
                    = base.GetSimpleTableReference( "T1184", base.Model.GetEntity( "ModelCalibrationOperation" ) );

                // null value predicates...
                if( ( criteria.GasFlowRate.Operator == PredicateOperator.IS_NULL ) ||
                    ( criteria.GasFlowRate.Operator == PredicateOperator.IS_NOT_NULL ) )
                {
                    condition = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(
                        ownerTableReference.QueryEntity.GetAttribute( "GasFlowRateSeabedAttribute" ), ownerTableReference ),
                        criteria.GasFlowRate.Operator );

                    return condition;
                }

                // binary valued predicates...
                if( ( criteria.GasFlowRate.Operator != PredicateOperator.BETWEEN ) &&
                    ( criteria.GasFlowRate.Operator != PredicateOperator.NOT_BETWEEN ) )
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(
                        ownerTableReference.QueryEntity.GetAttribute( "GasFlowRateSeabedAttribute" ), ownerTableReference ),
                        criteria.GasFlowRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "QueryParameter" ) );

                    // set the query constraint value operand...
                    if( criteria.GasFlowRate.SetConstraintValues != null )
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue( (double[])criteria.GasFlowRate.SetConstraintValues ) ) );
                    }
                    else
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue( criteria.GasFlowRate.SingletonConstraintValue ) ) );
                    }

                    return condition;
                }

                return condition;
            } // GetGasFlowRate()

            /// <summary>
            /// Builds a filter condition consisting of the HorizontalFlowCorrelations
            /// attribute query override criterion.
            /// </summary>
            /// <param name="criteria">
            /// The query criteria against which this processor builds a filter condition.
            /// </param>
            /// <param name="parameterBindings">
            /// List of value operands for input parameterization to the query.
            /// </param>
            /// <returns>
            /// A filter condition reflecting this attribute query.
            /// </returns>
            protected IConditional GetHorizontalFlowCorrelations( ModelCalibrationOperationAccessor.QueryCriteria criteria,
                IList< IValueOperand > parameterBindings )
            {
                IEntityDefinition operationEntityDef
                    = this.Model.GetEntity( "ModelCalibrationOperation" );

                ISimpleTableReference ownerTableReference = base.GetSimpleTableReference(
                    "T1184", operationEntityDef );

                IModel seabedModel = this.Model;
                return null;
            } // GetHorizontalFlowCorrelations()

            /// <summary>
            /// Builds a filter condition consisting of the InletPressure
            /// attribute query override criterion.
            /// </summary>
            /// <param name="criteria">
            /// The query criteria against which this processor builds a filter condition.
            /// </param>
            /// <param name="parameterBindings">
            /// List of value operands for input parameterization to the query.
            /// </param>
            /// <returns>
            /// A filter condition reflecting this attribute query.
            /// </returns>
            protected IConditional GetInletPressure( ModelCalibrationOperationAccessor.QueryCriteria criteria,
                IList< IValueOperand > parameterBindings )
            {
                IConditional condition = null;

                ISimpleTableReference ownerTableReference
                    = base.GetSimpleTableReference( "T1184", base.Model.GetEntity( "ModelCalibrationOperation" ) );

                // null value predicates...
                if( ( criteria.InletPressure.Operator == PredicateOperator.IS_NULL ) ||
                    ( criteria.InletPressure.Operator == PredicateOperator.IS_NOT_NULL ) )
                {
                    condition = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(
                        ownerTableReference.QueryEntity.GetAttribute( "InPressureSeabedAttribute" ), ownerTableReference ),
                        criteria.InletPressure.Operator );

                    return condition;
                }

                // binary valued predicates...
                if( ( criteria.InletPressure.Operator != PredicateOperator.BETWEEN ) &&
                    ( criteria.InletPressure.Operator != PredicateOperator.NOT_BETWEEN ) )
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(
                        ownerTableReference.QueryEntity.GetAttribute( "InPressureSeabedAttribute" ), ownerTableReference ),
                        criteria.InletPressure.Operator,
                        StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "QueryParameter" ) );

                    // set the query constraint value operand...
                    if( criteria.InletPressure.SetConstraintValues != null )
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue( (double[])criteria.InletPressure.SetConstraintValues ) ) );
                    }
                    else
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue( criteria.InletPressure.SingletonConstraintValue ) ) );
                    }

                    return condition;
                }

                return condition;
            } // GetInletPressure()

            /// <summary>
            /// Builds a filter condition consisting of the LiquidFlowRate
            /// attribute query override criterion.
            /// </summary>
            /// <param name="criteria">
            /// The query criteria against which this processor builds a filter condition.
            /// </param>
            /// <param name="parameterBindings">
            /// List of value operands for input parameterization to the query.
            /// </param>
            /// <returns>
            /// A filter condition reflecting this attribute query.
            /// </returns>
            protected IConditional GetLiquidFlowRate( ModelCalibrationOperationAccessor.QueryCriteria criteria,
                IList< IValueOperand > parameterBindings )
            {
                IConditional condition = null;

                ISimpleTableReference ownerTableReference
                    = base.GetSimpleTableReference( "T1184", base.Model.GetEntity( "ModelCalibrationOperation" ) );

                // null value predicates...
                if( ( criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NULL ) ||
                    ( criteria.LiquidFlowRate.Operator == PredicateOperator.IS_NOT_NULL ) )
                {
                    condition = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(
                        ownerTableReference.QueryEntity.GetAttribute( "LiquidFlowRateSeabedAttribute" ), ownerTableReference ),
                        criteria.LiquidFlowRate.Operator );

                    return condition;
                }

                // binary valued predicates...
                if( ( criteria.LiquidFlowRate.Operator != PredicateOperator.BETWEEN ) &&
                    ( criteria.LiquidFlowRate.Operator != PredicateOperator.NOT_BETWEEN ) )
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(
                        ownerTableReference.QueryEntity.GetAttribute( "LiquidFlowRateSeabedAttribute" ), ownerTableReference ),
                        criteria.LiquidFlowRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "QueryParameter" ) );

                    // set the query constraint value operand...
                    if( criteria.LiquidFlowRate.SetConstraintValues != null )
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue( (double[])criteria.LiquidFlowRate.SetConstraintValues ) ) );
                    }
                    else
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue( criteria.LiquidFlowRate.SingletonConstraintValue ) ) );
                    }

                    return condition;
                }

                return condition;
            } // GetLiquidFlowRate()

            /// <summary>
            /// Builds a filter condition consisting of the MassFlowRate
            /// attribute query override criterion.
            /// </summary>
            /// <param name="criteria">
            /// The query criteria against which this processor builds a filter condition.
            /// </param>
            /// <param name="parameterBindings">
            /// List of value operands for input parameterization to the query.
            /// </param>
            /// <returns>
            /// A filter condition reflecting this attribute query.
            /// </returns>
            protected IConditional GetMassFlowRate( ModelCalibrationOperationAccessor.QueryCriteria criteria,
                IList< IValueOperand > parameterBindings )
            {
                IConditional condition = null;

                ISimpleTableReference ownerTableReference
                    = base.GetSimpleTableReference( "T1184", base.Model.GetEntity( "ModelCalibrationOperation" ) );

                // null value predicates...
                if( ( criteria.MassFlowRate.Operator == PredicateOperator.IS_NULL ) ||
                    ( criteria.MassFlowRate.Operator == PredicateOperator.IS_NOT_NULL ) )
                {
                    condition = StarfishQueryFactory.CreatePredicate( StarfishQueryFactory.CreateAttributeOperand(
                        ownerTableReference.QueryEntity.GetAttribute( "MassFlowRateSeabedAttribute" ), ownerTableReference ),
                        criteria.MassFlowRate.Operator );

                    return condition;
                }

                // binary valued predicates...
                if( ( criteria.MassFlowRate.Operator != PredicateOperator.BETWEEN ) &&
                    ( criteria.MassFlowRate.Operator != PredicateOperator.NOT_BETWEEN ) )
                {
                    condition = StarfishQueryFactory.CreateBinaryPredicate( StarfishQueryFactory.CreateAttributeOperand(
                        ownerTableReference.QueryEntity.GetAttribute( "MassFlowRateSeabedAttribute" ), ownerTableReference ),
                        criteria.MassFlowRate.Operator,
                        StarfishQueryFactory.CreateParameterOperand( parameterBindings.Count, QueryDataTypes.DOUBLE, "QueryParameter" ) );

                    // set the query constraint value operand...
                    if( criteria.MassFlowRate.SetConstraintValues != null )
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue( (double[])criteria.MassFlowRate.SetConstraintValues ) ) );
                    }
                    else
                    {
                        parameterBindings.Add( StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue( criteria.MassFlowRate.SingletonConstraintValue ) ) );
                    }

                    return condition;
                }

                return condition;
            } // GetMassFlowRate()

            #endregion [ Get Methods ]

            #endregion [ Public methods ]
        } // class QueryProcessor

        #endregion [ QueryPreProcessor class ]
    } // ModelCalibrationOperationSeabedImplAccessor
} // Velroren.Production.Engineering.Model.StandardDomain
