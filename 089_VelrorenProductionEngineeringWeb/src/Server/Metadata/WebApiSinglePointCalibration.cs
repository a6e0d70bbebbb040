/*
 * Gives typed access to the metadata of a single-point calibration type through thirty-five
 * read-only members. Each member passes its own name as a string to the inherited GetProperty and
 * returns the IWebApiProperty that comes back. No field is declared here, so every read repeats
 * the lookup. Any caching, or handling of an unknown name, is whatever GetProperty does. The
 * constructor only forwards to WebApiType, which holds the type store, the metadata triples and
 * the node identity.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class WebApiSinglePointCalibration : WebApiType, IWebApiSinglePointCalibration
    {
        /// <summary>
        /// Public constant naming this metadata class. Being const, its value is compiled into the
        /// code that reads it, so changing it requires rebuilding those callers.
        /// </summary>
        public const string ClassName = "metadata#SinglePointCalibration_2017.1";

        /// <summary>
        /// The literal passed to GetProperty, not the member name, decides which metadata property
        /// is returned. Renaming a member therefore does not change what it looks up.
        /// </summary>
        public IWebApiProperty CalibrationMode { get { return this.GetProperty("CalibrationMode"); } }
        /// <summary>
        /// The AboveBBP and BelowBBP members pair up for Type, Density and OFVF. The remaining
        /// members exist on one side only: UndersatOilViscosity and Compressibility above, and
        /// LiveOilViscosity, GasViscosity and GasZ below.
        /// </summary>
        public IWebApiProperty AboveBBPType { get { return this.GetProperty("AboveBBPType"); } }
        public IWebApiProperty BelowBBPType { get { return this.GetProperty("BelowBBPType"); } }
        public IWebApiProperty BubblepointSatGas { get { return this.GetProperty("BubblepointSatGas"); } }
        public IWebApiProperty AboveBBPDensity { get { return this.GetProperty("AboveBBPDensity"); } }
        public IWebApiProperty AboveBBPOFVF { get { return this.GetProperty("AboveBBPOFVF"); } }
        public IWebApiProperty AboveBBPUndersatOilViscosity { get { return this.GetProperty("AboveBBPUndersatOilViscosity"); } }
        public IWebApiProperty AboveBBPCompressibility { get { return this.GetProperty("AboveBBPCompressibility"); } }
        public IWebApiProperty BelowBBPDensity { get { return this.GetProperty("BelowBBPDensity"); } }
        public IWebApiProperty BelowBBPOFVF { get { return this.GetProperty("BelowBBPOFVF"); } }
        public IWebApiProperty BelowBBPLiveOilViscosity { get { return this.GetProperty("BelowBBPLiveOilViscosity"); } }
        public IWebApiProperty BelowBBPGasViscosity { get { return this.GetProperty("BelowBBPGasViscosity"); } }
        public IWebApiProperty BelowBBPGasZ { get { return this.GetProperty("BelowBBPGasZ"); } }
        /// <summary>
        /// CalibrationFluidType, UseOilDensity and TestTemperature sit between the BBP groups and
        /// the correlation selectors. They are ordinary handles with no link to either group in
        /// this class.
        /// </summary>
        public IWebApiProperty CalibrationFluidType { get { return this.GetProperty("CalibrationFluidType"); } }
        public IWebApiProperty UseOilDensity { get { return this.GetProperty("UseOilDensity"); } }
        public IWebApiProperty TestTemperature { get { return this.GetProperty("TestTemperature"); } }
        /// <summary>
        /// The correlation selectors are split into two groups. Four sit here, and four more follow
        /// SolutionGas at the end, so code that needs every correlation member must cover both
        /// groups.
        /// </summary>
        public IWebApiProperty OilFVFAboveBpCorrelation { get { return this.GetProperty("OilFVFAboveBpCorrelation"); } }
        public IWebApiProperty DeadOilViscCorrelation { get { return this.GetProperty("DeadOilViscCorrelation"); } }
        public IWebApiProperty WaterFvfCorrelation { get { return this.GetProperty("WaterFvfCorrelation"); } }
        public IWebApiProperty WaterViscosityCorrelation { get { return this.GetProperty("WaterViscosityCorrelation"); } }
        /// <summary>
        /// Ten calibration factor data members follow, running from Gor through WaterViscosity.
        /// Casing varies across names (Fvf here, FVF elsewhere), and each literal is passed to
        /// GetProperty exactly as written.
        /// </summary>
        public IWebApiProperty GorCalibrationFactorData { get { return this.GetProperty("GorCalibrationFactorData"); } }
        public IWebApiProperty OilFvfAboveBpCalibrationFactorData { get { return this.GetProperty("OilFvfAboveBpCalibrationFactorData"); } }
        public IWebApiProperty OilFvfAtOrBelowBpCalibrationFactorData { get { return this.GetProperty("OilFvfAtOrBelowBpCalibrationFactorData"); } }
        public IWebApiProperty OilViscosityAboveBpCalibrationFactorData { get { return this.GetProperty("OilViscosityAboveBpCalibrationFactorData"); } }
        public IWebApiProperty OilViscosityAtOrBelowBpCalibrationFactorData { get { return this.GetProperty("OilViscosityAtOrBelowBpCalibrationFactorData"); } }
        public IWebApiProperty DeadOilViscosityCalibrationFactorData { get { return this.GetProperty("DeadOilViscosityCalibrationFactorData"); } }
        public IWebApiProperty GasZCalibrationFactorData { get { return this.GetProperty("GasZCalibrationFactorData"); } }
        public IWebApiProperty GasViscosityCalibrationFactorData { get { return this.GetProperty("GasViscosityCalibrationFactorData"); } }
        public IWebApiProperty WaterFvfCalibrationFactorData { get { return this.GetProperty("WaterFvfCalibrationFactorData"); } }
        public IWebApiProperty WaterViscosityCalibrationFactorData { get { return this.GetProperty("WaterViscosityCalibrationFactorData"); } }
        /// <summary>
        /// SolutionGas stands alone between the factor data members and the second group of
        /// correlation selectors.
        /// </summary>
        public IWebApiProperty SolutionGas { get { return this.GetProperty("SolutionGas"); } }
        public IWebApiProperty OilFVFCorrelation { get { return this.GetProperty("OilFVFCorrelation"); } }
        public IWebApiProperty LiveOilViscCorrelation { get { return this.GetProperty("LiveOilViscCorrelation"); } }
        public IWebApiProperty GasCompressCorrelation { get { return this.GetProperty("GasCompressCorrelation"); } }
        public IWebApiProperty GasViscCorrelation { get { return this.GetProperty("GasViscCorrelation"); } }

        /// <summary>
        /// Adds nothing to construction; all five arguments go straight to WebApiType.
        /// </summary>
        public WebApiSinglePointCalibration(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
