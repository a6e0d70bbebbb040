using System;

namespace PipesimCSLink
{
    /// <summary>
    /// Holds the black-oil engine for one fluid; the engine works on one loaded fluid at a time.
    /// The session that takes the lock loads the fluid (when it has a handle yet) and, when
    /// disposed, saves the engine's fluid under a new handle, unless the fluid says no save is
    /// required (a failed write), and frees the lock. A session opened while the lock is held
    /// joins the open one and does nothing itself.
    /// </summary>
    internal class PsBlackOilFluidExclusiveSession : IDisposable
    {
        private readonly IPsBlackOil _blackOil;
        private PsBlackOilFluid _fluid;

        internal PsBlackOilFluidExclusiveSession(IPsBlackOil blackOil, PsBlackOilFluid fluid)
        {
            _blackOil = blackOil;
            if (!fluid.LockFluid()) return;
            _fluid = fluid;
            if (fluid.HandleValue == 0) return;
            var rcode = 0;
            _blackOil.boc_load(fluid.HandleValue, ref rcode);
            if (rcode != 0)
            {
                _fluid = null;
                fluid.UnLockFluid();
            }
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode in boc_load");
        }

        public void Dispose()
        {
            var fluid = _fluid;
            if (fluid == null) return;
            _fluid = null;
            try
            {
                if (!fluid.IsSaveRequired) return;
                var rcode = 0;
                _blackOil.boc_save(out var handle, ref rcode);
                ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode in boc_save");
                fluid.HandleValue = handle;
            }
            finally
            {
                fluid.UnLockFluid();
            }
        }
    }
}
