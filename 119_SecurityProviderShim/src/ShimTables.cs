internal partial class ShimTables
{
    /// <summary>
    /// Static fields with no initializer, so each table is null until assigned and shared by all
    /// instances.
    /// </summary>
    internal static byte[] ByteTable;

    internal static uint[] WordTable1;

    internal static uint[] WordTable2;

    internal static uint[] WordTable3;

    internal static uint[] WordTable4;

    internal static uint[] WordTable5;

    public ShimTables()
    {
    }
}
