/*
 * Flashes each qualifying fluid at the model's standard condition pressure and temperature at most
 * once per service instance, and records flashed fluids by Id. A fluid that does not implement
 * IFlashFluid, or is not IsGood, is skipped without being recorded, so a later call can still
 * flash it once it qualifies.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class FlashFluidOnceService : IFlashFluidOnceService
    {
        /// <summary>
        /// Only the presence of a key matters; the stored value is always true.
        /// </summary>
        readonly Dictionary<int, bool> _flashedFluids = new Dictionary<int, bool>();

        public void FlashIfNeeded(Fluid fluid)
        {
            IFlashFluid fluidToFlash;
            if (!TryGetFluidToFlash(fluid, out fluidToFlash))
            {
                return;
            }

            double samplingPressure;
            double samplingTemperature;
            Model.StandardConditionPressureTemperature(out samplingPressure, out samplingTemperature);
            fluidToFlash.Flash(samplingPressure, samplingTemperature);
            // The Id is recorded after Flash, so a fluid whose Flash throws stays unrecorded and
            // is tried again on the next call.
            _flashedFluids[fluid.Id] = true;
        }

        bool TryGetFluidToFlash(Fluid fluid, out IFlashFluid fluidToFlash)
        {
            fluidToFlash = fluid as IFlashFluid;
            if (fluidToFlash == null)
            {
                return false;
            }

            if (!fluid.IsGood)
            {
                return false;
            }

            return !_flashedFluids.ContainsKey(fluid.Id);
        }
    }
}
