/*
 * Hands out random ints, doubles, booleans, enum values and strings from a per-thread Random. Each
 * Random is seeded once with four bytes from a shared cryptographic generator, since System.Random
 * is not safe to share across threads.
 */
using System;
using System.Security.Cryptography;
using System.Threading;

namespace NORVOTOR.Utilities.Numerics
{
    public class Randomizer
    {
        private const string _chars = " _.0123456789abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        private static RNGCryptoServiceProvider _global = new RNGCryptoServiceProvider();

        private static readonly ThreadLocal<Random> _local =
            new ThreadLocal<Random>(CreateRandom);

        private static Random CreateRandom()
        {
            var buffer = new byte[4];
            _global.GetBytes(buffer);
            return new Random(BitConverter.ToInt32(buffer, 0));
        }

        private static Random Instance
        {
            get { return _local.Value; }
        }

        /// <summary>
        /// max is inclusive, so NextInt(5, 15) can return 15.
        /// </summary>
        public static int NextInt(int min, int max)
        {
            return Instance.Next(min, max + 1);
        }

        /// <summary>
        /// The bounds may come in either order; the result lies in [start, start + range), and a
        /// span under 1e-6 throws.
        /// </summary>
        public static double NextDouble(double min, double max)
        {
            var range = Math.Abs(max - min);
            var start = Math.Min(min, max);
            if (range < 1e-6)
                throw new InvalidOperationException("Range for random double is too small");

            return start + (Instance.NextDouble() * range);
        }

        public static bool NextBoolean()
        {
            var v = NextInt(0, 1);
            return 1 == v;
        }

        [CLSCompliant(false)]
        public static E NextEnum<E>() where E : struct, IConvertible
        {
            var enumArray = Enum.GetValues(typeof(E));
            // Picks uniformly among the entries that Enum.GetValues returns.
            return (E)enumArray.GetValue(Instance.Next(enumArray.Length));
        }

        public static string NextString()
        {
            return NextString(NextInt(5, 15));
        }

        public static string NextString(int length)
        {
            // Each character is drawn independently from _chars; NextString() picks a length of 5
            // to 15.
            var arr = new char[length];
            var count = _chars.Length;
            for (var i = 0; i < length; ++i)
            {
                arr[i] = _chars[Instance.Next(count)];
            }

            return new string(arr);
        }
    }
}
