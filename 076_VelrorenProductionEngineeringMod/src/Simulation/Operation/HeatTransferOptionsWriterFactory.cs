/*
 * Picks the writer that emits heat-transfer options for a well head or a flowline, based on the
 * runtime type of the operation. Both methods test for DataComparisonOperation first, then
 * DataMatchingOperation, and otherwise build a CalibrationHeatTransferWriter. The mainCodeItems
 * dictionary is handed unchanged to whichever writer is built. One shared instance is created
 * lazily, on the first read of Instance.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal class HeatTransferOptionsWriterFactory
    {
        private static readonly Lazy<HeatTransferOptionsWriterFactory> instance = new Lazy<HeatTransferOptionsWriterFactory>();
        public static HeatTransferOptionsWriterFactory Instance { get { return instance.Value; } }

        /// <summary>
        /// The two boolean flags have no caller input here: the fallback writer always gets true
        /// for both.
        /// </summary>
        public uo_nv64rs8 CreateWellHeadHeatTransferOptionsWriter(
            Velroren.Production.Engineering.Model.StandardDomain.Operation operation,
            IReadOnlyDictionary<string, string> mainCodeItems)
        {
            // The type checks run in order and the first match wins. Any other operation,
            // including null (since 'as' yields null), reaches the fallback.
            DataComparisonOperation dataComparisonOperation = operation as DataComparisonOperation;
            if (dataComparisonOperation != null)
            {
                return new WellCalibrationHeatTransferWriter<DataComparisonOperation>(dataComparisonOperation, mainCodeItems);
            }

            DataMatchingOperation dataMatchingOperation = operation as DataMatchingOperation;
            if (dataMatchingOperation != null)
            {
                return new DataMatchingOperationJsonDataSourceWriter(dataMatchingOperation, mainCodeItems);
            }

            return new CalibrationHeatTransferWriter<Velroren.Production.Engineering.Model.StandardDomain.Operation>(
                operation, mainCodeItems, true, true);
        }

        /// <summary>
        /// writeBuryMethod and ignoreInactive matter only to the fallback writer; the comparison
        /// and matching writers never receive them.
        /// </summary>
        public uo_nv64rs8 CreateFlowlineHeatTransferOptionsWriter(
            Velroren.Production.Engineering.Model.StandardDomain.Operation operation,
            IReadOnlyDictionary<string, string> mainCodeItems,
            bool writeBuryMethod,
            bool ignoreInactive)
        {
            DataComparisonOperation dataComparisonOperation = operation as DataComparisonOperation;
            if (dataComparisonOperation != null)
            {
                return new FlowlineCalibrationHeatTransferWriter<DataComparisonOperation>(dataComparisonOperation, mainCodeItems);
            }

            DataMatchingOperation dataMatchingOperation = operation as DataMatchingOperation;
            if (dataMatchingOperation != null)
            {
                return new DataMatchingOperationScriptBasedSourceWriter(dataMatchingOperation, mainCodeItems);
            }

            // The fallback writer receives ignoreInactive before writeBuryMethod, which is the
            // reverse of this method's parameter order.
            return new CalibrationHeatTransferWriter<Velroren.Production.Engineering.Model.StandardDomain.Operation>(
                operation, mainCodeItems, ignoreInactive, writeBuryMethod);
        }
    }
}
