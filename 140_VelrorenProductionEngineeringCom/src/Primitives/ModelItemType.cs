namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>The types of network items the desktop creates.</summary>
    public enum ModelItemType
    {
        Source,
        Sink,
        WellHead,
        Injector,
        Junction,
        Choke,
        CheckValve,
        Compressor,
        Connector,
        Expander,
        FlowLine,
        Riser,
        GenericEquipment,
        GenericPump,
        HeatExchanger,
        MultiphaseBooster,
        MultiplierAdder,
        NodalPoint,
        SpotReport,
        TwoPhaseSeparator,
        ThreePhaseSeparator,
        UserSurfaceEquipment,
        EngineKeywordsSurface,

        // The names the network diagram (071) gives items and connections.
        Unknown,
        None,
        Well,
        Pump,
        Equipment,
        Flowline,
        Link,
        DummyLink,
        Keyword,
        UserEquipment,
        InjectionPoint,
    }
}
