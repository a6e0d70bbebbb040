using System;
using System.Collections.Generic;

namespace PipesimCSLink
{
    /// <summary>
    /// Queues the writes made to a black-oil fluid while it is open, and applies them together in
    /// one exclusive session when it is disposed.
    /// </summary>
    internal class PsBlackOilFluidCachedSession : IDisposable
    {
        private readonly PsBlackOilFluid _fluid;
        private readonly List<Action> _updates = new List<Action>();

        internal PsBlackOilFluidCachedSession(PsBlackOilFluid fluid)
        {
            _fluid = fluid;
        }

        internal void CacheUpdate(Action update)
        {
            _updates.Add(update);
        }

        public void Dispose()
        {
            _fluid.ClearCachedSession();
            if (_updates.Count == 0) return;
            using (_fluid.NewUpdateSession())
            {
                foreach (var update in _updates) update();
            }
            _updates.Clear();
        }
    }
}
