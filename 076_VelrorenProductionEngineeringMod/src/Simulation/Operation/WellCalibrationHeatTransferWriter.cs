/*
 * Well variant of the calibration heat-transfer writer that always writes the BUR field. When the
 * operation enables overrides, the HEA line uses the operation's well override options instead of
 * the item's. Otherwise it falls back to the base, which returns the options unchanged; the
 * UFACTOR line still reads the original options.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
	namespace Writers
	{
		internal class WellCalibrationHeatTransferWriter<TOperation> : CalibrationHeatTransferWriter<TOperation> where TOperation : ModelCalibrationOperation
        {
            public WellCalibrationHeatTransferWriter(TOperation operation, IReadOnlyDictionary<string, string> mainCodeItems)
				: base(operation, mainCodeItems, false, true)
            {
            }

            protected override HeatTransferOptions GetOverrideHeatTransferOptions(HeatTransferOptions heatOptions)
            {
                if (this.TypedOperation.EnableOverrideTransferOptions)
                {
                    return this.TypedOperation.OverrideWellTransferOptions;
                }

                return base.GetOverrideHeatTransferOptions(heatOptions);
            }
        }
    }
}
