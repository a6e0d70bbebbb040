/*
 * Builds black-oil fluid objects that all share the black-oil component and fluid manager given to
 * the constructor, and passes global black-oil settings straight to that component. Native return
 * codes from the settings calls are checked with ExceptionHelper.ThrowIfNonZero, so a non-zero
 * code surfaces as an exception.
 */
using System;

namespace PipesimCSLink
{
    internal class PsBlackOilFluidFactory : PsFluidFactory, IPsBlackOilFluidFactory
    {
        #region fields

        private readonly IPsBlackOil _blackOil;
        private readonly IPsFluidMan _fman;

        #endregion

        #region constructors

        internal PsBlackOilFluidFactory(IPsBlackOil blackOil, IPsFluidMan fman)
        {
            _blackOil = blackOil;
            _fman = fman;
        }

        #endregion

        #region methods

        public override void ClearAllFluids()
        {
            var rcode = 0;
            // The native clear runs and its code is checked before the black-oil handle pointers
            // are released, so a failing clear throws and leaves the handles in place.
            _blackOil.boc_set(2, ref rcode);
            ExceptionHelper.ThrowIfNonZero(rcode, "Non-zero rcode in ClearAllFluids");

            PsLink.ReleaseAllFluidHandlePtr(FluidModelTypes.BlackOil);
        }

        #endregion

        #region PsFluidFactory abstracts/overrides

        internal override FluidWithHandle CreatePsFluid()
        {
            return CreatePsBlackOilFluid();
        }

        /// <summary>
        /// Copy path: only a fluid reporting the black-oil type is accepted, and it must also be a
        /// PsBlackOilFluid for the cast to succeed; any other type throws NotImplementedException.
        /// </summary>
        internal override FluidWithHandle CreatePsFluid(IPsFluid fluid)
        {
            if (fluid.FluidType == FluidModelTypes.BlackOil)
            {
                return new PsBlackOilFluid((PsBlackOilFluid)fluid);
            }

            throw new NotImplementedException("Incorrect fluid type for this factory.");
        }
        #endregion

        #region IPsBlackOilFluidFactory members

        public IPsFluid CreateFluid(string blob)
        {
            return new PsBlackOilFluid(_blackOil, _fman, blob);
        }

        public IPsBlackOilFluid CreateBlackOilFluid()
        {
            return CreatePsBlackOilFluid();
        }
        #endregion

        #region helper methods

        internal PsBlackOilFluid CreatePsBlackOilFluid()
        {
            return new PsBlackOilFluid(_blackOil, _fman);
        }

        public void SetCheckLimits(bool isChecking)
        {
            _blackOil.boc_set_check_limits(isChecking);
        }
        public void SetSupplement(int supplementNumber, double supplementValue)
        {
            // supplementNumber is passed by ref, and its value after the native call is what gets
            // checked as the return code.
            _blackOil.boc_set_r8("SUPP", supplementValue, ref supplementNumber);
            ExceptionHelper.ThrowIfNonZero(supplementNumber, "Non-zero rcode in SetSupplement");
        }

        public void SetDebugNumber(int debugNumber)
        {
            var comment = 0;
            _blackOil.boc_set_i4("DEBUG", debugNumber, ref comment);
            ExceptionHelper.ThrowIfNonZero(comment, "Non-zero rcode in SetDebugNumber");
        }
        #endregion
    }
}
