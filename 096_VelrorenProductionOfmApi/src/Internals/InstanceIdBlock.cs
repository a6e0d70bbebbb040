/*
 * Holds a range of instance IDs and hands them out in ascending order, advancing the lower bound
 * on each ConsumeId call.
 */
using System;

namespace Velroren.Production.Ofm.Api.Internals
{
  internal struct InstanceIdBlock
  {
    private uint from;
    private uint to;

    public InstanceIdBlock(uint from, uint to)
    {
      if (from > to)
        throw new ArgumentException("Instance ID block 'from' must be less or equal to 'to'.");
      this.from = from;
      this.to = to;
    }

    /// <summary>
    /// Count is to minus from, so a block built as (5, 8) reports 3.
    /// </summary>
    public uint Count { get { if (from >= to) return 0; else return to - from; } }

    public uint ConsumeId()
    {
      if (from <= to)
        return from++;
      else
        throw new InvalidOperationException("Attempt to consume more instance IDs than are available in block.");
    }
  }
}
