
namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers
{
    public class ParsedFlashResults : IFluidRatios
    {
        #region Public Members

        /// <summary>
        ///     Gets or sets the water cut.
        /// </summary>
        /// <value>
        ///     The water cut.
        /// </value>
        public double WaterCut { get; set; }

        /// <summary>
        ///     Gets or sets the GWR.
        /// </summary>
        /// <value>
        ///     The GWR.
        /// </value>
        public double GWR { get; set; }

        /// <summary>
        ///     Gets or sets the WGR.
        /// </summary>
        /// <value>
        ///     The WGR.
        /// </value>
        public double WGR { get; set; }

        /// <summary>
        ///     Gets or sets the GLR.
        /// </summary>
        /// <value>
        ///     The GLR.
        /// </value>
        public double GLR { get; set; }

        /// <summary>
        ///     Gets or sets the GOR.
        /// </summary>
        /// <value>
        ///     The GOR.
        /// </value>
        public double GOR { get; set; }

        /// <summary>
        ///     Gets or sets the LGR.
        /// </summary>
        /// <value>
        ///     The LGR.
        /// </value>
        public double LGR { get; set; }

        /// <summary>
        ///     Gets or sets the OGR.
        /// </summary>
        /// <value>
        ///     The OGR.
        /// </value>
        public double OGR { get; set; }

        /// <summary>
        ///     Gets or sets the gas to oil ratio comparison type.
        /// </summary>
        /// <value>
        ///     The gas to oil ratio comparison type.
        /// </value>
        public GasOilRatioType UseGasRatio { get; set; }

        /// <summary>
        ///     Gets or sets the gas to water ratio comparison type.
        /// </summary>
        /// <value>
        ///     The gas to water ratio comparison type.
        /// </value>
        public GasWaterRatioType UseWaterRatio { get; set; }

        #endregion

        #region Methods

        /// <summary>
        ///     Initializes a new instance of the <see cref="ParsedFlashResults" /> class.
        /// </summary>
        /// <param name="glr">The GLR.</param>
        /// <param name="gor">The GOR.</param>
        /// <param name="lgr">The LGR.</param>
        /// <param name="ogr">The OGR.</param>
        /// <param name="waterCut">The water cut.</param>
        /// <param name="gwr">The GWR.</param>
        /// <param name="wgr">The WGR.</param>
        public ParsedFlashResults(double glr, double gor, double lgr, double ogr, double waterCut, double gwr, double wgr)
        {
            GOR = gor;
            OGR = ogr;
            LGR = lgr;
            GLR = glr;
            WaterCut = waterCut;
            GWR = gwr;
            WGR = wgr;

            UseGasRatio = GasOilRatioType.GOR;
            UseWaterRatio = GasWaterRatioType.WaterCut;
        }

        #endregion
    }
}
