namespace Velroren.Production.Engineering.Common.Primitives
{
    /// <summary>The end of a connection.</summary>
    public enum ConnectionEndPointType
    {
        Start,
        End
    }
}
