/*
 * Writes the report section for a spot report. An invalid report gives only a line separator. A
 * valid one gives a spotreport line with its flags, one show line per enabled output option, and
 * optionally a second spotreport block for a custom report with its keyword list. The number of
 * lines therefore depends on how many options are set.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    public class SpotReportEquipmentWriter : BaseEquipmentWriter<SpotReport>
    {
        #region Attributes
        private readonly SpotReport _SpotReport;

        #endregion

        #region Constructors
        public SpotReportEquipmentWriter(SpotReport namedItem, IBaseEquipmentWriter baseWriter)
            : base(namedItem, baseWriter)
        {
            _SpotReport = namedItem;
            NeedToAddUidLine = false;
        }
        #endregion

        #region IBaseEquipmentWriter Members

        protected override string UidKeyword
        {
            get { return ""; }
        }

        protected override string UidLabel
        {
            get { return Item.Name; }
        }

        protected override string ProfileLine()
        {
            // An invalid report still returns LineSeparator rather than empty text, so the caller
            // receives one blank line.
            var reportIsValid = _SpotReport.IsValidForSimulation;

            // write SPOTREPORT section
            if (!reportIsValid)
                return LineSeparator;

            // fold=true is always written, and flowmap and phaseEnvelope are added only when set.
            string line = "spotreport rid=" + _SpotReport.Name + " fold=true";

            if (_SpotReport.FlowMap)
                line += " flowmap=true";
            if (_SpotReport.PhaseEnvelope)
                line += " phaseEnvelope=true";

            // The _rep.txt file name is added only when a flow map or phase envelope is requested.
            // That path adds a separator here and another one below, which leaves a blank line.
            if (_SpotReport.PhaseEnvelope || _SpotReport.FlowMap)
                line += string.Format(" pFileName={0}_rep.txt", _SpotReport.GetFileName(Writer.Operation)) + LineSeparator;

            line += LineSeparator;

            // Show lines come out in the order of these checks, one per enabled flag, each ending
            // with its own separator.
            if (_SpotReport.CompositionDetails)
                line += "show composition=true" + LineSeparator;
            if (_SpotReport.StockTankFluid)
                line += "show stockTankFluid=true" + LineSeparator;
            if (_SpotReport.FlowingFluid)
                line += "show flowingFluid=true" + LineSeparator;
            if (_SpotReport.CumulativeValues)
                line += "show cumulativeValues=true" + LineSeparator;
            if (_SpotReport.MultiPhaseFlowValues)
                line += "show multiPhaseFlowValues=true" + LineSeparator;
            if (_SpotReport.SluggingValues)
                line += "show sluggingValues=true" + LineSeparator;
            if (_SpotReport.PiggingValues)
                line += "show pigginvalues=true" + LineSeparator;
            if (_SpotReport.HeatTransferValues)
                line += "show heatTransferValues=true" + LineSeparator;
            if (_SpotReport.Custom)
            {
                line += "spotreport rid=" + _SpotReport.CustomReportName + " fold=true" + LineSeparator;
                // Line separators inside the custom keyword text are removed, so the whole list
                // stays on one keywords= line closed by a semicolon.
                var customKeywords = _SpotReport.CustomKeywords.Replace(LineSeparator, "");
                
                var custom = " keywords="+ customKeywords + ";";
                line += custom + LineSeparator;
            }

            return line;
        }
        #endregion
    }
}
