/*
 * The bool, int and double fields overlap at offset 0, so writing one overwrites the others. Read
 * only the field last written.
 */
using System.Runtime.InteropServices;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    [StructLayout(LayoutKind.Explicit)]
    public struct IntrinsicPropertyValue
    {
        [FieldOffset(0)]
        public bool Boolean;

        [FieldOffset(0)]
        public int Integer;

        [FieldOffset(0)]
        public double Double;
    }
}
