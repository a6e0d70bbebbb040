/*
 * Declares a compressor's PumpRoute plus flags for reciprocating type and honouring the stonewall
 * limit.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface ICompressor
    {
        bool HonourStonewallLimit { get; set; }
        bool IsReciprocating { get; set; }
        PumpRoute Route { get; set; }

    }
}
