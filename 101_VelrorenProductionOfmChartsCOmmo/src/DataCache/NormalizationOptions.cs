using System.ComponentModel;

namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
    /// <summary>
    /// Member names differ from the descriptions: FlowingTime is shown as "Start Production" and
    /// FlowingCompressedTime as "Flowing Time".
    /// </summary>
    public enum NormalizationOptions
    {
        [Description("None")]
        None,
        [Description("Start Production")]
        FlowingTime,
        [Description("Peak Production")]
        PeakProduction,
        [Description("Flowing Time")]
        FlowingCompressedTime,
        [Description("Peak Flowing Time")]
        PeakCompressedTime,
        // The names the type-well chart gives the same options.
        Normal = None,
        ByVolumeDays = FlowingTime
    }
}
