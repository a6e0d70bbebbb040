/*
 * Represents one spot report tied to a result node and decides which result profiles and plot
 * files it belongs to. The constructor fixes every value except GfaMap and IsSingleBranch, which
 * callers set afterwards. IsSingleBranch loosens the profile check. IsValidForPlotFile matches a
 * plot file by comparing its parsed description with a prefix built from the report name, and its
 * result type with the report kind. Equality uses Key and Name only.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;

namespace Velroren.Production.Engineering.Model.StandardDomain.Auxiliary
{
    public class SpotReportObject : IAuxiliaryReportObject
    {
        private readonly object equipment;
        private readonly string key;
        private readonly ResultProfile profile;
        private readonly string name;
        private readonly SpotReportType type;
        private readonly int profileIndex;
        public SpotReportObject(SpotReport spotReport, string resultNodeKey, string name, SpotReportType type, ResultProfile profile, double profile_Index)
        {
            this.key = resultNodeKey;
            // The report is kept as object; IsValidForPlotFile casts it back to SpotReport and
            // returns false if the cast yields null.
            this.equipment = spotReport;
            this.type = type;
            this.name = name;
            this.profile = profile;
            // The cast truncates toward zero, so 2.9 becomes 2 and -0.5 becomes 0.
            this.profileIndex = (int)profile_Index;
        }
        #region Implementation of IIdentifiableObject

        public string Key => key;
        public string GfaMap { get; set; } = string.Empty;
        public object Equipment => equipment;
        public ResultProfile Profile => profile;
        public string Name => name;
        public SpotReportType SpotReportType => type;
        public int ProfileIndex => profileIndex;
        public bool IsSingleBranch { get; set; }
        #endregion Implementation of IIdentifiableObject

        public string Type => Strings.AuxiliaryElement;

        public bool IsValidForProfile(ResultProfile profile, ResultNode resultNode, PlotParser parser)
        {
            // For a single branch any non-null profile matches; otherwise the profile's key must
            // equal the result node key given to the constructor.
            if (this.IsSingleBranch)
            {
                return profile != null;
            }
            else
                return profile != null && profile.Key.Equals(Key);
        }
        public bool IsValidForPlotFile(PlotParserKey plotParserKey, ResultProfile profile, bool isSingleBranch)
        {
            if (plotParserKey?.Description == null)
            {
                return false;
            }
            SpotReport pipesimReport = this.Equipment as SpotReport;
            if (pipesimReport?.Name == null)
            {
                return false;
            }
            Tuple<int, string> plotParser = ResultsHelper.ParsePlotFileDescription(plotParserKey.Description);
            string expectedFlowMapDescription = SpotReport.FlowMapPrefix + pipesimReport.Name + SpotReport.StationPrefix;
            // Every hyphen in the composed string, including any in the prefixes, becomes
            // StationPrefix, so a report named W-1 expects its name written as W, StationPrefix,
            // 1.
            expectedFlowMapDescription = expectedFlowMapDescription.Replace("-", SpotReport.StationPrefix);
            if (plotParser.Item2 == null)
            {
                return false;
            }
            if (plotParserKey.ResultType == null)
            {
                return false;
            }
            if (!plotParser.Item2.StartsWith(expectedFlowMapDescription))
            {
                return false;
            }

            // Only the PEnv and FlMap result types can match, each only for its own report kind;
            // any other result type returns false.
            if (plotParserKey.ResultType.Equals("PEnv"))
            {
                return this.SpotReportType == SpotReportType.PhaseEnvelope;
            }
            return plotParserKey.ResultType.Equals("FlMap") && this.SpotReportType == SpotReportType.FlowMap;
        }

        public string GetPlotFileLoadFailureMessage(string profileName)
        {
            // Both plot-backed kinds share one message, and every other kind gets an empty string.
            if (this.SpotReportType == SpotReportType.FlowMap || this.SpotReportType == SpotReportType.PhaseEnvelope)
                return "Flowmap was not initialized in the simulation profile " + profileName + " .";
            return string.Empty;
        }
        public bool Equals(IAuxiliaryReportObject other)
        {
            // Profile, type and index are not compared, so two reports with the same key and name
            // count as equal.
            return other != null && this.Key.Equals(other.Key) && this.Name.Equals(other.Name);
        }
    }
}
