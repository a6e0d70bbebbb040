namespace Velroren.Production.Ofm.Charts.Common
{
    /// <summary>
    /// Type-well curve statistics.
    /// </summary>
    public enum TypeWellTypes
    {
        P10,
        P50,
        P90,
        PAvg,
        PEv,
        // The kinds of type well the type well manager adds beside the P values.
        TypeWell,
        BookAllocation
    }
}
