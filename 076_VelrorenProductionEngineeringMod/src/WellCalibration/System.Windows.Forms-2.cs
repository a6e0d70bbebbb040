/*
 * Maps a calibration property key to one of five correlation tuning values: horizontal or vertical
 * friction and holdup factors, or the heat transfer U-value multiplier. InitialValue reads the
 * current value from the operation's well head, using its active correlation and heat transfer
 * options. Assign writes a calibrated result into the override correlation of every supplied well
 * or flow line inside one locked transaction. GetInstance builds an assigner only for the five
 * recognised keys, so the key checks in InitialValue, GetInstance and Assign must stay in step.
 */
using JetBrains.Annotations;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public class CalibrationParameterFromActiveCorrelation : DefaultCalibrationParameter, IWellCalibrationAssignValueFromResult
    {
        /// <summary>
        /// Assign iterates this list; only the constructor that takes the list sets it, so the
        /// operation-based constructor and Clone leave it null.
        /// </summary>
        private readonly IEnumerable<IHeatTransferAndFlowCorrelations> _wellsAndFlowLines;

        public CalibrationParameterFromActiveCorrelation(WellCalibrationOperation operation, string propertyKeyConstant)
            : base(operation, propertyKeyConstant)
        {
        }

        /// <summary>
        /// GetInstance uses this constructor; no operation or key is passed to the base because
        /// Assign receives the key as an argument.
        /// </summary>
        public CalibrationParameterFromActiveCorrelation(IEnumerable<IHeatTransferAndFlowCorrelations> wellsAndFlowLines)
        {
            _wellsAndFlowLines = wellsAndFlowLines;
        }

        public override double InitialValue
        {
            get
            {
                // Without a well head there is nothing to read, so NaN is returned.
                WellHead wellHead = _operation.WellHead;
                if (wellHead == null)
                {
                    return double.NaN;
                }

                FlowCorrelation activeCorrelation = wellHead.ActiveCorrelation;
                HeatTransferOptions activeHeatTransferOptions = wellHead.ActiveHeatTransferOptions;
                string propertyKeyConstant = _propertyKeyConstant;
                // The first key is checked in negated form and its value is returned at the end.
                // Every other key has its own branch, and any unmatched key yields NaN. For
                // example, the key resolved from 1982 returns the horizontal holdup factor.
                if (!(propertyKeyConstant == StringResolver.Resolve("", 51610)))
                {
                    if (propertyKeyConstant == StringResolver.Resolve("", 1982))
                    {
                        return activeCorrelation.HorizontalFlowCorrelation.HoldupFactor;
                    }

                    if (propertyKeyConstant == StringResolver.Resolve("", 4635))
                    {
                        return activeCorrelation.VerticalFlowCorrelation.FrictionFactor;
                    }

                    if (propertyKeyConstant == StringResolver.Resolve("", 10185))
                    {
                        return activeCorrelation.VerticalFlowCorrelation.HoldupFactor;
                    }

                    if (propertyKeyConstant == StringResolver.Resolve("", 22322))
                    {
                        return activeHeatTransferOptions.UValueMultiplier;
                    }

                    return double.NaN;
                }

                return activeCorrelation.HorizontalFlowCorrelation.FrictionFactor;
            }
        }

        public static IWellCalibrationAssignValueFromResult GetInstance(string propertyKey, IEnumerable<IHeatTransferAndFlowCorrelations> wellsAndFlowLines)
        {
            // Any other key gives null, so callers must check the result before calling Assign.
            if (propertyKey == StringResolver.Resolve("", 51610) || propertyKey == StringResolver.Resolve("", 1982) || propertyKey == StringResolver.Resolve("", 4635) || propertyKey == StringResolver.Resolve("", 10185) || propertyKey == StringResolver.Resolve("", 22322))
            {
                return new CalibrationParameterFromActiveCorrelation(wellsAndFlowLines);
            }

            return null;
        }

        public void Assign(double value, string propertyKey)
        {
            using (Velroren.Production.Engineering.Model.Infrastructure.Transaction.INuTransaction iNuTransaction = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.NewTransaction())
            {
                // The transaction is locked first; each well or flow line and its override parts
                // are then locked individually inside the loop.
                iNuTransaction.Lock();
                foreach (IHeatTransferAndFlowCorrelations wellOrFlowLine in _wellsAndFlowLines)
                {
                    FlowCorrelation overrideCorrelation = wellOrFlowLine.OverrideCorrelation;
                    HeatTransferOptions overrideTransferOptions = wellOrFlowLine.OverrideTransferOptions;
                    iNuTransaction.Lock(wellOrFlowLine, overrideCorrelation.HorizontalFlowCorrelation, overrideCorrelation.VerticalFlowCorrelation, overrideTransferOptions);
                    // Both default flags are cleared before the key is checked, so an unrecognised
                    // key still switches every item off its defaults without writing a value.
                    wellOrFlowLine.UseDefaultCorrelation = false;
                    wellOrFlowLine.UseDefaultHeatTransfer = false;
                    // Uses the same key order as InitialValue: the first key writes horizontal
                    // friction at the bottom of the loop, and each other match writes its value
                    // and moves to the next item.
                    if (!(propertyKey == StringResolver.Resolve("", 51610)))
                    {
                        if (propertyKey == StringResolver.Resolve("", 1982))
                        {
                            overrideCorrelation.HorizontalFlowCorrelation.HoldupFactor = value;
                            continue;
                        }

                        if (propertyKey == StringResolver.Resolve("", 4635))
                        {
                            overrideCorrelation.VerticalFlowCorrelation.FrictionFactor = value;
                            continue;
                        }

                        if (propertyKey == StringResolver.Resolve("", 10185))
                        {
                            overrideCorrelation.VerticalFlowCorrelation.HoldupFactor = value;
                            continue;
                        }

                        if (propertyKey == StringResolver.Resolve("", 22322))
                        {
                            overrideTransferOptions.UValueMultiplier = value;
                        }

                        continue;
                    }

                    overrideCorrelation.HorizontalFlowCorrelation.FrictionFactor = value;
                }

                // Commit is reached only after every item is updated; an exception inside the loop
                // leaves the using block before this call.
                iNuTransaction.Commit();
            }
        }

        public override object Clone()
        {
            return new CalibrationParameterFromActiveCorrelation(_operation, _propertyKeyConstant);
        }
    }
}
