/*
 * Ribbon tab group identifiers passed to IRibbonService.GetElement.
 */
namespace Velroren.Production.Engineering.UI.Ribbon
{
    public enum WellKnownTabGroup
    {
        Perspectives,

        Tasks,

        ViewersAndResults,

        Data,

        BoundaryNodes,

        InternalNodes,

        Connections,

        Others,

        Zoom,

        Style,

        ShowHide,

        Utilities,

        Print,
        Results,
        /// <summary>
        /// Results takes 13 implicitly, so Configure and Modeling continue the sequence at 14 and
        /// 15.
        /// </summary>
        Configure = 14,
        Modeling = 15,
    }
}
