using System;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Period shape passed to IValueAccumulator as the destination. It exposes only its Begin and
    /// End instants.
    /// </summary>
    public interface ITimePeriod
    {
        DateTime Begin { get; }
        DateTime End { get; }
    }
}
