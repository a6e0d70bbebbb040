/*
 * Flowline variant of the calibration heat-transfer writer that always writes the BUR field. When
 * the operation enables overrides, the HEA line uses the operation's flowline override options
 * instead of the item's. Otherwise it defers to the base, which passes the options through
 * unchanged.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
	namespace Writers
	{
		internal class FlowlineCalibrationHeatTransferWriter<TOperation> : CalibrationHeatTransferWriter<TOperation> where TOperation : ModelCalibrationOperation
		{
			public FlowlineCalibrationHeatTransferWriter(TOperation operation, IReadOnlyDictionary<string, string> mainCodeItems)
				: base(operation, mainCodeItems, false, true)
			{
			}

			protected override HeatTransferOptions GetOverrideHeatTransferOptions(HeatTransferOptions heatOptions)
			{
				if (this.TypedOperation.EnableOverrideTransferOptions)
				{
					return this.TypedOperation.OverrideFlowlineTransferOptions;
				}

				return base.GetOverrideHeatTransferOptions(heatOptions);
			}
		}
	}
}
