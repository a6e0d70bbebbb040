/*
 * Produces numbered calibration keys and flow-correlation text for a well calibration operation.
 * The writer emits one line per correlation, while the counter, itself a dictionary, hands out
 * prefixed keys and remembers which key each property received.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
    internal class WellCalibrationMainCodeWriter : FlowCorrelationWriter<WellCalibrationOperation>
    {
        public WellCalibrationMainCodeWriter(WellCalibrationOperation operation, IReadOnlyDictionary<string, string> mainCodeItems)
            : base(operation, mainCodeItems, false)
        {
        }

        protected override string GenerateCorrelationLines(FlowCorrelation flowCorr)
        {
            var sb = new StringBuilder();
            // Only the single-phase correlation is written, converted by the base class helper.
            sb.AppendFormat("FLOW CORR {0}", SingleFlowCorrelationConverter(flowCorr.SinglePhaseFlowCorrelation));
            sb.AppendLine();

            return sb.ToString();
        }
    }

    /// <summary>
    /// Naming logic for WellCalibrationOperation keys.
    /// It will increase the number every time it generates a new key for the same prefix.
    /// </summary>
    public class WellCalibrationKeyCounter : Dictionary<string, string>
    {
        private readonly string _key;
        private int _counter = 1;
        /// <summary>
        /// Post-increment returns the current value before advancing, so the first id is "1".
        /// </summary>
        private string NextId => _counter++.ToString(CultureInfo.InvariantCulture);

        public WellCalibrationKeyCounter(string key)
        {
            _key = key;
        }

        public string NextKey
        {
            // Each read consumes a number: with key "P", successive reads give "WC_P1", then
            // "WC_P2".
            get { return "WC_" + _key + NextId; }
        }

        public void Reset()
        {
            // Stored mappings are kept, so properties added afterwards can receive keys already
            // assigned.
            _counter = 1;
        }

        public string GetPropertyOptKey(string propertyKey)
        {
            // A repeated property returns its stored key without advancing the counter.
            if (TryGetValue(propertyKey, out string optKey))
            {
                return optKey;
            }

            optKey = this.NextKey;
            this[propertyKey] = optKey;

            return optKey;
        }
    }
}
