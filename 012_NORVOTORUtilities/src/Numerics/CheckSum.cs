/*
 * Computes the standard reflected CRC-32 (polynomial 0xEDB88320) over raw bytes, or over a
 * sequence of boxed values that GetBytes serializes first, and folds several checksums into one
 * with XOR. The static constructor fills the 256-entry lookup table once before any method runs,
 * so each input byte costs one table read. Results are returned as long but always fit in 32 bits,
 * so they are never negative.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NORVOTOR.Utilities.Numerics
{
    public static class Checksum
    {
        private static uint[] _crc32Table = new uint[256];

        static Checksum()
        {
            // Compute polynomial of the CRC-32 table
            uint poly = 0xedb88320;
            // Each entry is the CRC remainder of its byte index after eight shift steps; entry 0
            // stays 0 because no low bit is ever set.
            for (uint i = 0; i < _crc32Table.Length; i++)
            {
                var temp = i;
                for (var j = 8; j > 0; j--)
                {
                    if ((temp & 1) == 1)
                        temp = (temp >> 1) ^ poly;
                    else
                        temp >>= 1;
                }

                _crc32Table[i] = temp;
            }
        }

        public static long ComputeCrc32(IEnumerable<object> values)
        {
            return ComputeCrc32(GetBytes(values));
        }

        public static long ComputeCrc32(IList<byte> bytes)
        {
            // The register starts at all ones and is complemented at the end, so an empty list
            // gives ~0xFFFFFFFF = 0.
            var crc = uint.MaxValue;

            for (var i = 0; i < bytes.Count; i++)
            {
                // The low byte of the register XOR the input byte selects the table entry that
                // replaces the eight bits shifted out.
                var index = (byte)(((crc) & 0xff) ^ bytes[i]);
                crc = (crc >> 8) ^ _crc32Table[index];
            }

            return ~crc;
        }

        public static long ComputeAggregate(IEnumerable<object> checksums)
        {
            return ComputeAggregate(checksums.Select(a => Convert.ToInt64(a)));
        }

        /// <summary>
        /// XOR makes the result independent of order, a checksum that appears twice cancels itself,
        /// and an empty sequence gives 0.
        /// </summary>
        public static long ComputeAggregate(IEnumerable<long> checksums)
        {
            long checksum = 0;
            foreach (var current in checksums)
            {
                checksum ^= current;
            }

            return checksum;
        }

        /// <summary>
        /// Numbers, bools and chars use BitConverter's machine byte order, while strings and the
        /// ToString() of any other non-null value use UTF-16 via Encoding.Unicode; nulls add
        /// nothing, so a null and an absent value give the same bytes.
        /// </summary>
        private static List<byte> GetBytes(IEnumerable<object> values)
        {
            var bytes = new List<byte>(256);
            foreach (var value in values)
            {
                if (value is long)
                    bytes.AddRange(BitConverter.GetBytes((long)value));
                else if (value is int)
                    bytes.AddRange(BitConverter.GetBytes((int)value));
                else if (value is double)
                    bytes.AddRange(BitConverter.GetBytes((double)value));
                else if (value is string)
                    bytes.AddRange(Encoding.Unicode.GetBytes((string)value));
                else if (value is float)
                    bytes.AddRange(BitConverter.GetBytes((float)value));
                else if (value is bool)
                    bytes.AddRange(BitConverter.GetBytes((bool)value));
                else if (value is char)
                    bytes.AddRange(BitConverter.GetBytes((char)value));
                else if (value is short)
                    bytes.AddRange(BitConverter.GetBytes((short)value));
                else if (value is uint)
                    bytes.AddRange(BitConverter.GetBytes((uint)value));
                else if (value is ulong)
                    bytes.AddRange(BitConverter.GetBytes((ulong)value));
                else if (value is ushort)
                    bytes.AddRange(BitConverter.GetBytes((ushort)value));
                else if (value != null)
                    bytes.AddRange(Encoding.Unicode.GetBytes(value.ToString()));
            }

            return bytes;
        }
    }
}
