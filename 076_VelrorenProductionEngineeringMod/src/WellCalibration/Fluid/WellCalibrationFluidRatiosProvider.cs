/*
 * Resolves the fluid ratios a well calibration should use for a fluid source. An override source
 * supplies its own ratios. Otherwise the fluid associated in the model is used, either directly
 * when it already provides ratios or after flashing. Flashed results are cached per flash fluid
 * until Reset is called.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.Fluid
{
    public class WellCalibrationFluidRatiosProvider : IWellCalibrationFluidRatiosProvider
    {
        private readonly Model _model;
        private Model Model => _model;
        /// <summary>
        /// Flash results are kept between calls, keyed by the flash fluid, so each fluid is flashed
        /// only once per cache lifetime.
        /// </summary>
        private Dictionary<IFlashFluid, WellCalibrationFlashFluid> _flashedFluids = new Dictionary<IFlashFluid, WellCalibrationFlashFluid>();

        public WellCalibrationFluidRatiosProvider(Model model) 
        {
            _model = model;
        }

        public IFluidRatios GetFluidRatios(IOverrideFluidSource source)
        {
            // With overrides on, the source itself acts as the ratios and the model is not
            // consulted.
            if (source.UseFluidOverrides)
            {
                return source;
            }

            // The cast throws if the source does not also implement IFluidSource.
            StandardDomain.Fluid fluid = ((IFluidSource)source).GetAssociatedFluid(Model);

            // A missing fluid or one not marked good yields null, and nothing is cached.
            if(fluid == null || !fluid.IsGood)
            {
                return null;
            }

            if (fluid is IFluidRatios fluidRatios)
            {
                return fluidRatios;
            }

            if (fluid is IFlashFluid flashFluid)
            {
                return GetWellCalibrationFlashFluid(flashFluid);
            }

            // A fluid that neither provides ratios nor can be flashed also yields null.
            return null;
        }

        /// <summary>
        /// Without a Reset, a fluid that changes after its first flash keeps returning the old
        /// flash results.
        /// </summary>
        public void Reset()
        {
            _flashedFluids.Clear();
        }

        private IFluidRatios GetWellCalibrationFlashFluid(IFlashFluid flashFluid)
        {
            if (_flashedFluids.TryGetValue(flashFluid, out WellCalibrationFlashFluid fluidToReturn))
            {
                return fluidToReturn;
            }
            else
            {
                fluidToReturn = new WellCalibrationFlashFluid();
                // The flash runs before caching, so if Flash throws, no entry is stored and the
                // next call retries.
                fluidToReturn.Flash(flashFluid);

                _flashedFluids[flashFluid] = fluidToReturn;

                return fluidToReturn;
            }
        }
    }
}
