/*
 * Flashes a compositional fluid at the model's standard pressure and temperature and stores the
 * gas, oil and water ratios parsed from the flash results as plain properties. The two selector
 * properties then choose which water ratio and which gas ratio to use, by checking whether the
 * preferred ratio came out as a finite number.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.Fluid
{
    public class WellCalibrationFlashFluid : IFluidRatios
    {
        #region IUseGasWaterRatios

        /// <summary>
        /// Overwrites all seven ratio properties from one flash, so values from an earlier call are
        /// never mixed with new ones.
        /// </summary>
        public void Flash(IFlashFluid compositionalFluid)
        {
            Model.StandardConditionPressureTemperature(out double pressure, out double temperature);
            Velroren.Production.PVTServicesWrapper.FlashResults flashResults = compositionalFluid.Flash(pressure, temperature);

            FlashResultsHelper.ParseGasOilRatios(flashResults, out double glr, out double gor, out double lgr, out double ogr);
            FlashResultsHelper.ParseWaterRatios(flashResults, out double waterCut, out double gwr, out double wgr);

            WaterCut = waterCut;
            GWR = gwr;
            WGR = wgr;

            GLR = glr;
            GOR = gor;
            LGR = lgr;
            OGR = ogr;
        }
        public GasWaterRatioType UseWaterRatio
        {
            get
            {
                // Water cut is preferred, and the selection falls back to WGR only when water cut
                // is NaN or infinite.
                if (DataHelper.IsNaNOrInfinity(WaterCut))
                {
                    return GasWaterRatioType.WGR;
                }

                return GasWaterRatioType.WaterCut;
            }
            set
            {
            }
        }

        public double WaterCut { get; set; }
        public double GWR { get; set; }
        public double WGR { get; set; }

        public GasOilRatioType UseGasRatio
        {
            get
            {
                // The order of preference is GOR, then GLR, then OGR. For example, GOR = NaN and
                // GLR = 500 gives GLR. If both are non-finite the result is OGR, without OGR
                // itself being checked.
                if (!DataHelper.IsNaNOrInfinity(GOR))
                {
                    return GasOilRatioType.GOR;
                }

                if (DataHelper.IsNaNOrInfinity(GLR))
                {
                    return GasOilRatioType.OGR;
                }

                return GasOilRatioType.GLR;
            }
            set
            {
            }
        }

        public double GLR { get; set; }

        public double GOR { get; set; }

        public double LGR { get; set; }

        public double OGR { get; set; }

        #endregion
    }
}
