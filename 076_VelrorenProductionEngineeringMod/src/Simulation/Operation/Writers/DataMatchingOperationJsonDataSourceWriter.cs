/*
 * For a data matching operation, emits the total heat-transfer-coefficient multiplier line only
 * while the U-value is not enabled. Otherwise it emits nothing.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    internal class DataMatchingOperationJsonDataSourceWriter : WellCalibrationHeatTransferWriter<DataMatchingOperation>
    {
        public DataMatchingOperationJsonDataSourceWriter(DataMatchingOperation operation, IReadOnlyDictionary<string, string> mainCodeItems) : base(operation, mainCodeItems)
        {
        }

        protected override string GenerateUFactorOptionLine(HeatTransferOptions heatOptions)
        {
            // Invariant culture keeps a '.' decimal point. The line ends with a comma and a
            // newline so later fields can follow.
            if(!TypedOperation.UValue.IsEnabled)
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, @" ""nmbr_tot_htc_mltp"" : {0} , {1}", heatOptions.UValueMultiplier, Environment.NewLine);
            return string.Empty;
        }
    }
}
