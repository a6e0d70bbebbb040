using System.ComponentModel;

namespace Velroren.Production.Ofm.Charts.Common
{
    /// <summary>
    /// Whether tooltips cover one curve, several, or none.
    /// </summary>
    public enum ToolTipOptions
    {
        [Description("Single Curve")]
        Single,
        [Description("Multiple Curves")]
        Multiple,
        [Description("None")]
        None,
        Disabled = None, // the type-well chart's name
        [Description("Data Label")]
        DataLabel
    }
}
