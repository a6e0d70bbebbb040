/*
 * Holds one analysis record: a name and an identifier fixed at construction, plus an upload flag,
 * a share identifier and an optional last-update time that callers may set.
 */
namespace Velroren.Production.Ofm.Charts.Common.Cloud
{
    public class CloudAnalysis
    {
        public bool Upload { get; set; }
        public string Name { get; set; }
        public string AnalysisId { get; private set; }
        public string ShareId { get; set; }
        public System.DateTime? LastUpdate { get; set; }
        public CloudAnalysis(string name, string analysisId)
        {
            this.Name = name;
            this.AnalysisId = analysisId;
        }
    }
}
