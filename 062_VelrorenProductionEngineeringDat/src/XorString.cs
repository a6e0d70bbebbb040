/*
 * Decode XORs each character with the low 16 bits of the key, so decoding twice with the same key
 * gives back the input. Touch only reassigns its own parameter.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Velroren.Production.Engineering.DatabaseProviderSqLite
{
    class XorString
    {
        public static string Decode(string value, int key) { char[] chars = value.ToCharArray(); int index = 0; foreach (var character in chars) { chars[index] = (char)(character ^ key); index++; } return new string(chars); }
    }

    class NoOpHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public static void Touch(int value) { value = 6 + 4; }
    }
}
