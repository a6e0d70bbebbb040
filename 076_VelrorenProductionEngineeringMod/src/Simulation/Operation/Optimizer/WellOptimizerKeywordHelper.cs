/*
 * Builds engine keyword text for one well in a well optimizer run. GetKeywordsForWell validates
 * the well and finds its local constraint. It then creates a well curves operation, locks it under
 * the helper's own transaction, and configures it from the optimizer operation. For a controlled
 * well it fills the first sensitivity variable with control values spread by LogPointsInRange.
 * WellCurveKeywordsBuilder then produces the text. The helper's transaction lasts until Dispose,
 * so every operation it creates stays locked until then, while each Add method commits its own
 * short transaction.
 */
using System;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using System.Collections.Generic;
using System.Linq;
using MDZKit = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.IO;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Optimizer
{
    public class WellOptimizerKeywordHelper : IDisposable {
        /// <summary>
        /// Opened in the constructor and disposed in Dispose; it holds the lock on each well curves
        /// operation that GetKeywordsForWell creates.
        /// </summary>
        private readonly Velroren.Production.Engineering.Model.Infrastructure.Transaction.INuTransaction _transaction;

        public WellOptimizerKeywordHelper() {
            _transaction = NuDataManager.NewTransaction();
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure sets error and returns false: the well
        /// must be solvable; the chosen string must contain a Perforation; an injection well needs
        /// an outlet.
        /// </summary>
        public static bool IsWellValidForWellCurves(WellHead wellHead, out string error) {
            error = string.Empty;

            string solvableReason;
            if (!wellHead.IsSolvable(out solvableReason)) {
                string errorWell = string.Format(dh17u8.mf5ztghr("", 38949), CoreResourceStrings.Validation_Well_Not_Solvable, solvableReason);
                error = errorWell;
                return(false);
            }

            // Reads Boreholes[0], so it assumes at least one borehole. If no string has
            // IsValidTubing false, or the chosen string has no equipment, the perforation check is
            // skipped.
            WellString wellString = wellHead.Boreholes[0].WellStrings.FirstOrDefault(x => !x.IsValidTubing);
            if (wellString != null && wellString.DownholeEquipment != null) {
                var perf = wellString.DownholeEquipment.Count(x => x is Perforation);
                if (perf == 0) {
                    error = dh17u8.mf5ztghr("", 17486);
                    return(false);
                }
            }

            if (wellHead.IsInjection)
            {
                if (wellHead.WellStreamOutlet == null)
                {
                    error = dh17u8.mf5ztghr("", 31989);
                    return(false);
                }
            }
            return(true);
        }

        /// <summary>
        /// Returns n evenly spaced points that include both ends; for example, LinSpace(0, 1, 3)
        /// gives 0, 0.5, 1. With n = 1 the single point is 0 divided by 0.0, which is NaN. With n =
        /// 0 the array is empty.
        /// </summary>
        public static double[] LinSpace(double yMin, double yMax, int n) {
            var y = new double[n];

            for (var i = 0; i < n; i++) {
                y[i] = yMin + i * (yMax - yMin) / (n - 1.0);
            }
            return y;
        }

        public void Dispose() {
            _transaction.Dispose();
        }

        public string GetKeywordsForWell
            (WellHead well
            , bool isControlledWell
            , WellOptimizerOperation optimizerOperation
            , IStatus status
            , string workingDir
            )
        {
            string error;
            // An invalid well or a missing constraint reports through status and returns an empty
            // string instead of throwing.
            if (!IsWellValidForWellCurves(well, out error)) {
                status.SignalError(error);
                return(string.Empty);
            }

            // The constraint is matched by comparing the boundary node's DurableId with the well's
            // DurableId.
            var localConstraintItem = optimizerOperation.LocalConstraints.FirstOrDefault(c => c.BoundaryNode.DurableId == well.DurableId);
            if(localConstraintItem == null){
                status.SignalError(dh17u8.mf5ztghr("", 50079)+well.Name);
                return string.Empty;
            }



            var model = DataHelper.GetCurrentWorkspaceModel();
            var wellCurvesOperation = model.CreateWellCurvesOperation();
            // The lock is taken before any property is set, and it is held by the helper's
            // transaction until Dispose.
            _transaction.Lock(wellCurvesOperation);

            wellCurvesOperation.Context = well;
            wellCurvesOperation.Name = dh17u8.mf5ztghr("", 30727);
            wellCurvesOperation.FlowRateConditionPressure = model.AtmosphericPressure;
            wellCurvesOperation.ParentOperation = optimizerOperation;
            wellCurvesOperation.FlowratePoints = optimizerOperation.PressureValuesPerWell;
            wellCurvesOperation.UsePhaseRatio = optimizerOperation.UsePhaseRatio;
            wellCurvesOperation.AssignContext(well);
            // Exactly one of the two keyword flags is set. Only uncontrolled wells also get the
            // file extension.
            wellCurvesOperation.AddTransformedKeyword = isControlledWell;
            wellCurvesOperation.AddStabalizedKeyword = !isControlledWell;
            if (!isControlledWell) {
                wellCurvesOperation.FileExtension = dh17u8.mf5ztghr("", 58571);
            }

            // The constraint flags are tested in this order and the first true one wins; if none
            // is true, the sensitivity variable is left as created.
            if (isControlledWell) {
                wellCurvesOperation.NoMulticaseLabel = true;
                if (localConstraintItem.IsGaslift) {
                    AddGasliftVariable(well, wellCurvesOperation, optimizerOperation);
                }
                else if (localConstraintItem.IsEsp) {
                    AddEspVariable(well, wellCurvesOperation, optimizerOperation);
                }
                else if (localConstraintItem.IsPcp) {
                    AddPcpVariable(well, wellCurvesOperation, optimizerOperation);
                }
                else if (localConstraintItem.IsControlledWell) {
                    AddChokeVariable(well, wellCurvesOperation, optimizerOperation);
                }
            }
            var builder = new WellCurveKeywordsBuilder();
            builder.SetOutputVars(wellCurvesOperation.AdditionalOutputVariables);
            // The builder receives the output variables first, then builds the keywords from the
            // sensitivity list and the optimizer's boundary conditions.
            var keywords = WellCurveKeywordsBuilder.GetKeywordsForOptimizer(wellCurvesOperation, workingDir, wellCurvesOperation.SensitivityList, optimizerOperation.BoundaryConditions, builder);

            return keywords;
        }

        /// <summary>
        /// First() throws InvalidOperationException on an empty sensitivity list, and it runs
        /// before the port check. A well without a single port is left untouched. UseGasliftValve
        /// decides whether the gas lift sensitivity object or the port serves as base object and
        /// owner.
        /// </summary>
        private static void AddGasliftVariable(WellHead well, WellCurvesOperation oper, WellOptimizerOperation opt) {
            var sensVar = oper.SensitivityList.First();

            var gasliftPort = well.SinglePort;
            if (gasliftPort == null) {
                return;
            }

            using (var transaction = NuDataManager.NewTransaction()) {
                transaction.Lock(sensVar);

                sensVar.VariableType = SensitivityVariableType.varSensitivity;
                sensVar.ValuesType = SensValuesType.sensList;
                if (well.UseGasliftValve) { sensVar.BaseObject = oper.GasliftSensitivity; } else { sensVar.BaseObject = gasliftPort; }
                sensVar.PropertyName = well.UseGasliftValve ? dh17u8.mf5ztghr("", 22840) : dh17u8.mf5ztghr("", 40406);
                sensVar.UnitMeasurementName = dh17u8.mf5ztghr("", 46139);
                if (well.UseGasliftValve) { sensVar.PropertyOwner = oper.GasliftSensitivity; } else { sensVar.PropertyOwner = gasliftPort; };
                sensVar.DisplayName = well.UseGasliftValve ? dh17u8.mf5ztghr("", 33577) : dh17u8.mf5ztghr("", 3154);

                // Each point becomes a DoubleValue linked to the variable. Enumeration happens
                // here, inside the transaction and before Commit.
                var linSpace = LogPointsInRange(opt.MinGasliftPerWell, opt.MaxGasliftPerWell, opt.ControlValuesPerCurve);

                foreach (var i in linSpace) {
                    var value = MDZKit.FacadeAccessor.Create<DoubleValue>(ProductionWorkspace.CurrentWorkspace.DefaultSource);
                    value.Value = i;
                    value.Variable = sensVar;
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Follows the gas lift pattern, with the well's single ESP as base object and owner and
        /// the frequency range from the optimizer. A well without one is skipped.
        /// </summary>
        private static void AddEspVariable(WellHead well, WellCurvesOperation oper, WellOptimizerOperation opt) {
            var sensVar = oper.SensitivityList.First();

            var esp = well.SingleEsp;
            if (esp == null) {
                return;
            }

            using (var transaction = NuDataManager.NewTransaction()) {
                transaction.Lock(sensVar);

                sensVar.VariableType = SensitivityVariableType.varSensitivity;
                sensVar.ValuesType = SensValuesType.sensList;
                sensVar.BaseObject = esp;
                sensVar.PropertyName = dh17u8.mf5ztghr("", 29008);
                sensVar.UnitMeasurementName = dh17u8.mf5ztghr("", 46595);
                sensVar.PropertyOwner = esp;
                sensVar.DisplayName = dh17u8.mf5ztghr("", 7180);

                var linSpace = LogPointsInRange(opt.MinFrequencyPerWell, opt.MaxFrequencyPerWell, opt.ControlValuesPerCurve);

                foreach (var i in linSpace) {
                    var value = MDZKit.FacadeAccessor.Create<DoubleValue>(ProductionWorkspace.CurrentWorkspace.DefaultSource);
                    value.Value = i;
                    value.Variable = sensVar;
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Maps linear points t in [0, 1] to s(e^(rt) − 1), where r = ln((1+s)/s). This gives 0 at
        /// t = 0 and exactly 1 at t = 1, with points crowded toward min. For example, with s =
        /// 0.05, three points and the range 0 to 100, r = ln 21 and the middle point is 0.05(√21 −
        /// 1) ≈ 0.179, so the output is 0, about 17.9 and 100. The body runs lazily, only when the
        /// caller enumerates the result.
        /// </summary>
        private static IEnumerable<double> LogPointsInRange(double min, double max, int numPoints, double scalingFactor = 0.05) {
            var log = new double[numPoints];
            var linPoints = LinSpace(0, 1, numPoints);
            for (var i = 0; i < linPoints.Length; i++) {
                var r = Math.Log((1 + scalingFactor)/scalingFactor);
                log[i] = scalingFactor*(Math.Exp(r*linPoints[i]) - 1);
            }
            foreach (var x in log) {
                var pt = min + x*(max - min);
                yield return pt;
            }
        }

        /// <summary>
        /// Follows the same pattern, with the well's single PCP and the speed range; a well without
        /// one is skipped.
        /// </summary>
        private static void AddPcpVariable(WellHead well, WellCurvesOperation oper, WellOptimizerOperation opt) {
            var sensVar = oper.SensitivityList.First();

            var pcp = well.SinglePcp;
            if (pcp == null) {
                return;
            }

            using (var transaction = NuDataManager.NewTransaction()) {
                transaction.Lock(sensVar);

                sensVar.VariableType = SensitivityVariableType.varSensitivity;
                sensVar.ValuesType = SensValuesType.sensList;
                sensVar.BaseObject = pcp;
                sensVar.PropertyName = dh17u8.mf5ztghr("", 35553);
                sensVar.UnitMeasurementName = dh17u8.mf5ztghr("", 47511);
                sensVar.PropertyOwner = pcp;
                sensVar.DisplayName = dh17u8.mf5ztghr("", 47827);

                var linSpace = LogPointsInRange(opt.MinSpeedPerWell, opt.MaxSpeedPerWell, opt.ControlValuesPerCurve);

                foreach (var i in linSpace) {
                    var value = MDZKit.FacadeAccessor.Create<DoubleValue>(ProductionWorkspace.CurrentWorkspace.DefaultSource);
                    value.Value = i;
                    value.Variable = sensVar;
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Follows the same pattern, with the well's single choke and the bean size range; a well
        /// without one is skipped.
        /// </summary>
        private static void AddChokeVariable(WellHead well, WellCurvesOperation oper, WellOptimizerOperation opt) {
            var sensVar = oper.SensitivityList.First();

            var choke = well.SingleChoke;
            if (choke == null) {
                return;
            }

            using (var transaction = NuDataManager.NewTransaction()) {
                transaction.Lock(sensVar);

                sensVar.VariableType = SensitivityVariableType.varSensitivity;
                sensVar.ValuesType = SensValuesType.sensList;
                sensVar.BaseObject = choke;
                sensVar.PropertyName = dh17u8.mf5ztghr("", 11174);
                sensVar.UnitMeasurementName = dh17u8.mf5ztghr("", 36530);
                sensVar.PropertyOwner = choke;
                sensVar.DisplayName = dh17u8.mf5ztghr("", 31523);

                var linSpace = LogPointsInRange(opt.MinBeanSizePerWell, opt.MaxBeanSizePerWell, opt.ControlValuesPerCurve);

                foreach (var i in linSpace) {
                    var value = MDZKit.FacadeAccessor.Create<DoubleValue>(ProductionWorkspace.CurrentWorkspace.DefaultSource);
                    value.Value = i;
                    value.Variable = sensVar;
                }

                transaction.Commit();
            }
        }
    }
}
