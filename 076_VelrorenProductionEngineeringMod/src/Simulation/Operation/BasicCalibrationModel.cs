/*
 * Decides whether a model calibration operation has the inputs its chosen calculation needs, and
 * returns an OperationStatus describing the first missing one. GetOperationStatus first rejects an
 * operation with no producer. It then looks up a check method by the operation's
 * CalculationVariableType in a static table and runs it. Each check method chains the pressure and
 * flow-rate checks in a fixed order and returns the first failing status, or an OK status when all
 * of them pass. Unset values are recognised as NaN, and the flow rate to test is picked by
 * FlowRateType through two parallel tables of property expressions and messages.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq.Expressions;
using System.Reflection;
using Velroren.Production.Common.ActiveServices;
using System.Xml.Serialization;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Provides logic to determine ModelCalibrationOperation status.
    /// </summary>
    internal abstract class BasicCalibrationModel
    {
        /// <summary>
        /// Maps each flow rate type to a lambda naming the property that holds it, and
        /// CheckSpecifiedFlowrate reads that property through reflection. A FlowRateType missing
        /// here or from FlowRateNames makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<FlowRateType, Expression<Func<ModelCalibrationOperation, double>>>
            FlowRateExpressions =
                new Dictionary<FlowRateType, Expression<Func<ModelCalibrationOperation, double>>>()
                {
                    {
                        FlowRateType.GasFlowRate, op => op.GasFlowRate
                    },
                    {
                        FlowRateType.LiquidFlowRate, op => op.LiquidFlowRate
                    },
                    {
                        FlowRateType.MassFlowRate, op => op.MassFlowRate
                    },
                };

        /// <summary>
        /// Holds the error messages returned when the selected flow rate is NaN, and its keys must
        /// match those of FlowRateExpressions.
        /// </summary>
        private static readonly Dictionary<FlowRateType, string> FlowRateNames =
            new Dictionary<FlowRateType, string>()
            {
                {FlowRateType.GasFlowRate, CoreResourceStrings.OperationStatus_Gas_flowrate_Is_Not_Set},
                {FlowRateType.LiquidFlowRate, CoreResourceStrings.OperationStatus_Liquid_flowrate_Is_Not_Set},
                {FlowRateType.MassFlowRate, CoreResourceStrings.OperationStatus_Mass_flowrate_Is_Not_Set},
            };

        /// <summary>
        /// Dispatch table from the calculated variable to its input check. Each method checks the
        /// inputs but never the variable being calculated: calcFlowrate requires only both
        /// pressures, calcInletPressure the outlet pressure and flow rate, and calcOutletPressure
        /// the inlet pressure and flow rate, while calcCustom requires all three.
        /// </summary>
        private static readonly Dictionary<CalcVariableType,
                Func<ModelCalibrationOperation, OperationStatus>>
            AvailableCalculationMethods =
                new Dictionary<CalcVariableType, Func<ModelCalibrationOperation, OperationStatus>>()
                {
                    {CalcVariableType.calcFlowrate, CalculateFlowRate},
                    {CalcVariableType.calcInletPressure, CalculateInletPressure},
                    {CalcVariableType.calcOutletPressure, CalculateOutletPressure},
                    {CalcVariableType.calcCustom, CalculateCustom},
                };

        /// <summary>
        /// Gets the operation status.
        /// </summary>
        public OperationStatus GetOperationStatus(ModelCalibrationOperation operation)
        {
            // A missing producer fails with status code -1 before dispatch, and
            // CheckOutletPressure later reads the producer.
            if (Velroren.Production.Engineering.Model.StandardDomain.DataHelper.IsNullObject(operation.Producer))
            {
                return new OperationStatus(status: false,
                    statusCode: -1,
                    message: CoreResourceStrings.OperationStatus_Producer_Is_Not_Specified, 
                    result: null,
                    associatedOperation: operation);
            }

            // Throws KeyNotFoundException for any CalcVariableType without an entry in the table
            // above.
            var calculationMethod = AvailableCalculationMethods[operation.CalculationVariableType];
            return calculationMethod(operation);
        }

        private static PropertyInfo GetPropertyInfo(Expression<Func<ModelCalibrationOperation, double>> expression)
        {
            var lambda = expression as Expression<Func<ModelCalibrationOperation, double>>;
            // Takes the member accessed by the lambda body, for example MassFlowRate for op =>
            // op.MassFlowRate, and a body that is not a member access throws InvalidCastException.
            return ((MemberExpression) lambda.Body).Member as PropertyInfo;
        }

        private static OperationStatus OkStatus(ModelCalibrationOperation op)
        {
            // Success uses status code 0, while every failure built in this class uses -1.
            return new OperationStatus(status: true,
                statusCode: 0,
                message: CoreResourceStrings.OperationStatus_All_Fine,
                result: null,
                associatedOperation: op);
        }

        private static OperationStatus CalculateCustom(ModelCalibrationOperation op)
        {
            // Checks run in this order and the first failure is returned, so an operation with
            // both pressures NaN reports only the missing outlet pressure.
            var result = CheckOutletPressure(op);
            if (!result.IsValid)
                return result;

            result = CheckInletPressure(op);
            if (!result.IsValid)
                return result;

            return CheckSpecifiedFlowrate(op, FlowRateExpressions[op.FlowRateType], FlowRateNames[op.FlowRateType]);
        }

        private static OperationStatus CalculateFlowRate(ModelCalibrationOperation op)
        {
            var result = CheckOutletPressure(op);
            if (!result.IsValid)
                return result;

            result = CheckInletPressure(op);
            if (!result.IsValid)
                return result;

            return OkStatus(op);
        }

        private static OperationStatus CalculateInletPressure(ModelCalibrationOperation op)
        {
            var result = CheckOutletPressure(op);
            if (!result.IsValid)
                return result;

            return CheckSpecifiedFlowrate(op, FlowRateExpressions[op.FlowRateType],
                FlowRateNames[op.FlowRateType]);
        }

        private static OperationStatus CalculateOutletPressure(ModelCalibrationOperation op)
        {
            var result = CheckInletPressure(op);
            if (!result.IsValid)
                return result;

            return CheckSpecifiedFlowrate(op, FlowRateExpressions[op.FlowRateType],
                FlowRateNames[op.FlowRateType]);
        }

        private static OperationStatus CheckInletPressure(ModelCalibrationOperation op)
        {
            // NaN marks an unset value, and IsNaN is needed because NaN never compares equal to
            // itself.
            if (!Double.IsNaN(op.InletPressure))
            {
                return OkStatus(op);
            }

            return new OperationStatus(
                status: false,
                statusCode: -1,
                message: CoreResourceStrings.OperationStatus_Inlet_Pressure_Is_Not_Set,
                result: null,
                associatedOperation: op);
        }

        private static OperationStatus CheckOutletPressure(ModelCalibrationOperation op)
        {
            // Injection producers need no outlet pressure, so a NaN outlet pressure fails only for
            // non-injection producers.
            if (!ModelCalibrationOperation.IsInjection(op.Producer) && Double.IsNaN(op.OutletPressure))
            {
                return new OperationStatus(
                    status: false,
                    statusCode: -1,
                    message: CoreResourceStrings.OperationStatus_Outlet_Pressure_Is_Not_Set,
                    result: null,
                    associatedOperation: op);
            }

            return OkStatus(op);
        }

        private static OperationStatus CheckSpecifiedFlowrate(ModelCalibrationOperation op,
            Expression<Func<ModelCalibrationOperation, double>> expression, string errorMessage)
        {
            var propInfo = GetPropertyInfo(expression);
            // Unboxes the property value: for FlowRateType.GasFlowRate this reads op.GasFlowRate
            // and, if that is NaN, returns the gas message passed in.
            var flowrateValue = (double) propInfo.GetValue(op);

            if (!Double.IsNaN(flowrateValue))
            {
                return OkStatus(op);
            }

            return new OperationStatus(
                status: false,
                statusCode: -1,
                message: errorMessage,
                result: null,
                associatedOperation: op);
        }
    }
}
