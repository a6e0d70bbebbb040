/*
 * Identifiers for ribbon buttons that IRibbonService.GetElement can look up. They cover boundary
 * and internal network elements, connections, zoom commands, and a few utilities.
 */
namespace Velroren.Production.Engineering.UI.Ribbon
{
    public enum WellKnownButton
    {
        Source,

        Sink,

        Well,

        Junction,

        Choke,

        TwoPhaseSeparator,

        ThreePhaseSeparator,

        GenericPump,

        MultiphaseBooster,

        HeatExchanger,

        Compressor,

        Expander,

        GenericEquipmemt,

        MultiplierAdder,

        Injector,

        Connector,

        Flowline,

        Riser,

        NodalAnalysisPoint,

        ZoomIn,

        ZoomOut,

        ZoomArea,

        ZoomToFit,

        CheckValve,

        EngineKeywords,

        SpotReport
    }
}
