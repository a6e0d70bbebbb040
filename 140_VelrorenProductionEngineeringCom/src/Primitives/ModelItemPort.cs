namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>The port of a network item that a connection starts or ends at.</summary>
    public enum ModelItemPort
    {
        None,
        Undefined,
        Invalid,
        Oil,
        Gas,
        Water
    }

    /// <summary>Where a port sits on a node's symbol.</summary>
    public enum ModelItemPortPosition
    {
        Center,
        Left,
        Right,
        Top,
        Bottom,
        BottomLeft,
        BottomRight
    }

    /// <summary>The end of a connection.</summary>
    public enum ConnectionEndPointType
    {
        Start,
        End
    }
}
