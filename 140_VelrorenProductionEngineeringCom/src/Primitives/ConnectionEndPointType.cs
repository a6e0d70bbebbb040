namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>The end of a connection.</summary>
    public enum ConnectionEndPointType
    {
        Start,
        End,
        // The upstream and downstream ends under the names the desktop (063) gives them.
        Inlet = Start,
        Outlet = End,
    }
}
