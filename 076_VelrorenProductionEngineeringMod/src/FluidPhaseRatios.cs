/*
 * Holds a standalone, mutable set of gas and water phase ratios for a fluid, together with the two
 * selectors that record which gas-oil and gas-water ratio is in use. The constructor takes a
 * snapshot of every value from another IFluidRatios. Since all of them are doubles or enums, later
 * changes to the source do not reach the copy.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class FluidPhaseRatios : IFluidRatios
    {
        private GasOilRatioType useGasRatio;
        private double glr;
        private double gor;
        private double lgr;
        private double ogr;
        private GasWaterRatioType useWaterRatio;
        private double gwr;
        private double waterCut;
        private double wgr;

        /// <summary>
        /// Every property is a plain get/set with no range checks or cross-checks. A WaterCut
        /// outside any expected range, or a ratio that disagrees with UseGasRatio, is kept exactly
        /// as given.
        /// </summary>
        public GasOilRatioType UseGasRatio
        {
            get
            {
                return useGasRatio;
            }
            set
            {
                useGasRatio = value;
            }
        }

        public double GLR
        {
            get
            {
                return glr;
            }
            set
            {
                glr = value;
            }
        }

        public double GOR
        {
            get
            {
                return gor;
            }
            set
            {
                gor = value;
            }
        }

        public double LGR
        {
            get
            {
                return lgr;
            }
            set
            {
                lgr = value;
            }
        }

        public double OGR
        {
            get
            {
                return ogr;
            }
            set
            {
                ogr = value;
            }
        }

        public GasWaterRatioType UseWaterRatio
        {
            get
            {
                return useWaterRatio;
            }
            set
            {
                useWaterRatio = value;
            }
        }

        public double GWR
        {
            get
            {
                return gwr;
            }
            set
            {
                gwr = value;
            }
        }

        public double WaterCut
        {
            get
            {
                return waterCut;
            }
            set
            {
                waterCut = value;
            }
        }

        public double WGR
        {
            get
            {
                return wgr;
            }
            set
            {
                wgr = value;
            }
        }

        public FluidPhaseRatios(IFluidRatios fluidRatios)
        {
            // A null source does not throw; it leaves every ratio at 0 and both selectors at their
            // enum's default value.
            if (fluidRatios == null)
            {
                return;
            }
            // All nine values of the source are copied through the setters; a member added to
            // IFluidRatios would also need a line here, or the copy would leave it at its default.
            UseGasRatio = fluidRatios.UseGasRatio;
            GLR = fluidRatios.GLR;
            GOR = fluidRatios.GOR;
            LGR = fluidRatios.LGR;
            OGR = fluidRatios.OGR;
            UseWaterRatio = fluidRatios.UseWaterRatio;
            GWR = fluidRatios.GWR;
            WaterCut = fluidRatios.WaterCut;
            WGR = fluidRatios.WGR;
        }
    }
}
