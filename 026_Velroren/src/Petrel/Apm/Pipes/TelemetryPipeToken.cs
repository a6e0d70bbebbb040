/*
 * Defines pipe token kinds and an eight-byte token whose fields share memory through explicit
 * layout.
 */
using System.Runtime.InteropServices;


namespace Velroren.Petrel.Apm.Pipes
{
    public enum TelemetryPipeTokenType : ushort
    {
        Uknown    = 0,
        Event     = 1,
        Exception = 2,
        Metric    = 3,
        Trace     = 4,
    }


    [StructLayout(LayoutKind.Explicit)]
    public struct TelemetryPipeToken
    {
        /// <summary>
        /// Token covers all eight bytes, so writing it also sets Length (bytes 0–1), Type (2–3) and
        /// MagicBits (4–7), in platform byte order.
        /// </summary>
        [FieldOffset(0)] public ulong Token;

        [FieldOffset(0)] public ushort Length;
        [FieldOffset(2)] public TelemetryPipeTokenType Type;
        [FieldOffset(4)] public uint MagicBits;
    }
}
