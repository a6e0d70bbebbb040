using System;
using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Common
{
    /// <summary>
    /// Walks a curve's points in order and also tells the point before the current one, for
    /// interpolating between the two. Current is null before the start and past the end.
    /// </summary>
    public sealed class PointInfoEnumerator : IDisposable
    {
        private readonly IList<ICurveSeriesItem> items;
        private int index = -1;

        public PointInfoEnumerator(IList<ICurveSeriesItem> items)
        {
            this.items = items ?? new List<ICurveSeriesItem>();
        }

        public ICurveSeriesItem Current => index >= 0 && index < items.Count ? items[index] : null;

        public bool MoveNext()
        {
            if (index < items.Count)
            {
                index++;
            }

            return index < items.Count;
        }

        /// <summary>
        /// The point before the current one (the last point once the walk is past the end).
        /// </summary>
        public bool Prior(out ICurveSeriesItem prior)
        {
            var priorIndex = Math.Min(index, items.Count) - 1;
            prior = priorIndex >= 0 ? items[priorIndex] : null;
            return prior != null;
        }

        public void Dispose()
        {
        }
    }
}
