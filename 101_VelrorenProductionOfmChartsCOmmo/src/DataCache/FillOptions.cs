using System.ComponentModel;

namespace Velroren.Production.Ofm.Charts.Common.DataCache
{
    /// <summary>
    /// Member NaNToZero carries the description "NullToZero".
    /// </summary>
    public enum FillOptions
    {
        [Description("None")]
        None,
        [Description("NullToZero")]
        NaNToZero
    }
}
