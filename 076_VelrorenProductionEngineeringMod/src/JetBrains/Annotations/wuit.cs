/*
 * Holds one method that overwrites its own argument with a constant and returns nothing, compiled
 * without optimization or inlining.
 */
namespace JetBrains.Annotations
{
    using System.Runtime.CompilerServices;

    internal class wuit
    {
        [MethodImpl(MethodImplOptions.NoOptimization | MethodImplOptions.NoInlining)]
        public static void u2n(int value)
        {
            value = unchecked(-1 + 8);
        }
    }
}
