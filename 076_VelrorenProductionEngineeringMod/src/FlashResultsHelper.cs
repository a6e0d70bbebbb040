/*
 * Flashes a fluid at standard conditions and turns the flash results into gas, oil and water phase
 * ratios. GetPhaseRatiosByPerformingFlashOperation reads standard pressure and temperature,
 * flashes the fluid, passes the results through both parse methods and wraps the seven values in
 * ParsedFlashResults. Each parse method first sets every output to NaN. An output stays NaN when
 * the results are null or a ratio has no value. Otherwise the ratio is passed through
 * ReplaceUndefinedOrInfinityValue, except water cut, which goes through a unit conversion instead.
 */
using Velroren.Production.PVTServicesWrapper;
using Velroren.Production.PVTToolboxWrapper;
using FlashResults = Velroren.Production.PVTServicesWrapper.FlashResults;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static class FlashResultsHelper
    {
        [Pure]
        public static IFluidRatios GetPhaseRatiosByPerformingFlashOperation(IFlashFluid fluid)
        {
            // Standard conditions come out in SI units, pascals and kelvin, which is what Flash is
            // given.
            Model.StandardConditionPressureTemperature(out var pressureInPascal, out var temperatureInKelvin);
            var flashResults = fluid.Flash(pressureInPascal, temperatureInKelvin);

            ParseGasOilRatios(flashResults, out var glr, out var gor, out var lgr, out var ogr);
            ParseWaterRatios(flashResults, out var waterCut, out var gwr, out var wgr);

            return new Helpers.ParsedFlashResults(glr, gor, lgr, ogr, waterCut, gwr, wgr);
        }

        public static void ParseGasOilRatios(FlashResults flashResults, out double glr, out double gor, out double lgr, out double ogr)
        {
            glr = double.NaN;
            gor = double.NaN;
            lgr = double.NaN;
            ogr = double.NaN;

            if (flashResults == null)
                return;

            // glr uses CombinedVolumeRatio and gor uses VolumeRatio, both for gas over oil. lgr
            // and ogr below repeat the two calls with the phases swapped.
            var result = flashResults.CombinedVolumeRatio(pvtEnumPhase.pvtGas, pvtEnumPhase.pvtOil);
            if (result.HasValue)
            {
                glr = ReplaceUndefinedOrInfinityValue(result.Value);
            }

            result = flashResults.VolumeRatio(pvtEnumPhase.pvtGas, pvtEnumPhase.pvtOil);
            if (result.HasValue)
            {
                gor = ReplaceUndefinedOrInfinityValue(result.Value);
            }

            result = flashResults.CombinedVolumeRatio(pvtEnumPhase.pvtOil, pvtEnumPhase.pvtGas);
            if (result.HasValue)
            {
                lgr = ReplaceUndefinedOrInfinityValue(result.Value);
            }

            result = flashResults.VolumeRatio(pvtEnumPhase.pvtOil, pvtEnumPhase.pvtGas);
            if (result.HasValue)
            {
                ogr = ReplaceUndefinedOrInfinityValue(result.Value);
            }
        }

        public static void ParseWaterRatios(FlashResults flashResults, out double waterCut, out double gwr, out double wgr)
        {
            waterCut = double.NaN;
            gwr = double.NaN;
            wgr = double.NaN;

            if (flashResults == null)
                return;

            // Water cut skips ReplaceUndefinedOrInfinityValue, so any sentinel value reaches the
            // conversion unchanged.
            var result = flashResults.Watercut();
            if (result.HasValue)
            {
                //Watercut is ration with no unitkind , use toolbox fraction unit type which has no unit name
                waterCut = UnitConverterFactory.GetEngineToSI("Fraction")(result.Value);
            }
            result = flashResults.VolumeRatio(pvtEnumPhase.pvtGas, pvtEnumPhase.pvtWater);
            if (result.HasValue)
            {
                gwr = ReplaceUndefinedOrInfinityValue(result.Value);
            }

            result = flashResults.VolumeRatio(pvtEnumPhase.pvtWater, pvtEnumPhase.pvtGas);
            if (result.HasValue)
            {
                wgr = ReplaceUndefinedOrInfinityValue(result.Value);
            }
        }

        public static double ReplaceUndefinedOrInfinityValue(double dblValue)
        {
            // Flash Calculation may be successfull but phase ratio yields undefined as result.
            // Values at or below -1e31 are treated as undefined (NaN),
            // values at or above 1e15 are treated as +Infinity,
            // otherwise return input value as it is.

            if (dblValue <= -1e31)
                return double.NaN;

            // Example: -2e31 becomes NaN, 3e16 becomes +Infinity and 1e14 is returned as is. A NaN
            // input fails both comparisons and comes back as NaN.
            if (dblValue >= 1e15)
                return double.PositiveInfinity;

            return dblValue;

        }
    }
}
