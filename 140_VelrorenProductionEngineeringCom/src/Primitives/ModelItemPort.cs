namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>
    /// The port of a model item that a connection starts or ends at. Left is 0, so Left - 1 is
    /// Negative1, the port of no item.
    /// </summary>
    public enum ModelItemPort
    {
        Negative1 = -1,
        Left = 0,
        Right,
        Inlet,
        Outlet,
        GasOutlet,
        LiquidOutlet,
        Unknown,
        UnconnectedPort,
        None,
        Invalid,
        NotSpecified,
        Undefined,
        NoPort,
        In,
        Out,
        InPort,
        OutPort,
        TopOutlet,
        BottomOutlet,
        TopOutPort,
        BottomOutPort,
        Outlet1,
        Outlet2,
        FlowLine,
        Annulus,
        MeasurementWellbore,
        Bottom,
        Tubing,
        SecondaryTubing,
        Casing,
        RightLower,
        RightLowerTransparent,
        Gas,
        Oil,
        Water,
        Product,
    }

    /// <summary>Where on its icon an outlet port of a model item is drawn.</summary>
    public enum ModelItemPortPosition
    {
        Left,
        Right,
        Top,
        Bottom,
        Middle,
        Center,
        BottomLeft,
        BottomRight,
        FlowLine,
        Annulus,
        MeasurementWellbore,
    }
}
