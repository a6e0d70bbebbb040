using System.ComponentModel;

namespace Velroren.Production.Ofm.Charts.Common
{
    /// <summary>
    /// Criterion used to group decline-curve results.
    /// </summary>
    public enum DcaGroupOptions
    {
        [Description("Case")]
        Case,
        [Description("Phase")]
        Phase,
        [Description("Entity")]
        Entity,

        // The decline curve analysis's names.
        ByForecast = Case,
        ByPhase = Phase,
        ByEntity = Entity
    }
}
