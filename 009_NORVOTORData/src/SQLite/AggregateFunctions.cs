/*
 * Registers two SQLite functions: Binary_Checksum, a scalar CRC32 over any number of arguments,
 * and Checksum_Agg, an aggregate that combines per-row checksums with XOR.
 */
using System.Linq;

using System.Data.SQLite;

using AnyInfo = NORVOTOR.Utilities.IAppInfo;
using NORVOTOR.Utilities.Numerics;

namespace NORVOTOR.Data.SQLite
{
    [SQLiteFunction(Name = "Binary_Checksum", Arguments = -1, FuncType = FunctionType.Scalar)]
    public class BinaryChecksum : SQLiteFunction
    {
        public override object Invoke(object[] args)
        {
            return Checksum.ComputeCrc32(args);
        }
    }

    [SQLiteFunction(Name = "Checksum_Agg", Arguments = -1, FuncType = FunctionType.Aggregate)]
    public class ChecksumAggregate : SQLiteFunction
    {
        public override object Final(object contextData)
        {
            // The accumulator is returned as is, so an aggregate over zero rows yields null.
            return contextData;
        }

        public override void Step(object[] args, int nStep, ref object contextData)
        {
            // Only the first argument is read, and it must unbox as a long, which is how SQLite
            // integers arrive.
            long checksum = (long)args[0];

            // Initialize our accumulator
            if (contextData == null)
            {
                contextData = checksum;
                return;
            }

            // Update aggregate checksum here
            long accumulated = (long)contextData;
            // XOR ignores row order, and equal values cancel out: 5 ^ 3 = 6, and 6 ^ 3 = 5 again.
            contextData = accumulated ^ checksum;
        }
    }
}
