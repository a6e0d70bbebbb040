using System.ComponentModel;

namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
    /// <summary>
    /// How grouped values combine into one.
    /// </summary>
    public enum AggregateOptions
    {
        [Description("Sum")]
        Sum,
        [Description("Average")]
        Average,
        [Description("First")]
        First,
        [Description("Last")]
        Last,
    }
}
