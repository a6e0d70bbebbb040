/*
 * Property bag of import options: attribute column names with their unit strings, fixed pipe
 * values, soil and heat-transfer inputs, and air and wind data, with no logic beyond constructor
 * defaults.
 */
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.StandardDomain;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.GISNetwork.Utilities
{
    [ExcludeFromCodeCoverage]
    public class ImportShapeFileNetworkSettings
    {
        /// <summary>
        /// Only these three doubles start as NaN; every other double starts at 0, so for those a
        /// zero cannot be told apart from an unset value.
        /// </summary>
        public ImportShapeFileNetworkSettings()
        {
            // NaN never equals itself, so a test for an unset value needs double.IsNaN rather than
            // ==.
            PipeInsideDiameter = double.NaN;
            PipeRoughness = double.NaN;
            PipeWallThickness = double.NaN;
        }

        public string NameColumn { get; set; }
        /// <summary>
        /// Each column name has a paired unit string, and both stay null until assigned.
        /// </summary>
        public string PipeInsideDiameterColumn { get; set; }
        public string PipeInsideDiameterColumnUnit { get; set; }
        public string PipeWallThicknessColumn { get; set; }
        public string PipeWallThicknessColumnUnit { get; set; }
        public string PipeRoughnessColumn { get; set; }
        public string PipeRoughnessColumnUnit { get; set; }
        public double PipeInsideDiameter { get; set; }
        public double PipeWallThickness { get; set; }
        public double PipeRoughness { get; set; }
        public double SoilConductivity { get; set; }
        public SoilType SoilType { get; set; }
        public double PipeBurialDepth { get; set; }
        public double PipeConductivity { get; set; }
        public InputMethod HeatTransferCoefficientInputMethod { get; set; }
        public PipeSurrounding HeatTransferCoefficientType { get; set; }
        public double HeatTransferCoefficient { get; set; }
        public FlowlineType FlowlineType { get; set; }
        public IFCOption IFCOption { get; set; }
        public bool UpdateGlobalEnvironmentalData { get; set; }
        public double AirTemperature { get; set; }
        public double WindSpeed { get; set; }
    }
}
