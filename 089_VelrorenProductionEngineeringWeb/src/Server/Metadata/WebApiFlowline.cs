//------------------------------------------------------------------------------
// The contents of this file are generated from templates associated with a Radix data model.
// Manual changes to this file may not be handled correctly if the data model is regenerated.
//------------------------------------------------------------------------------
using System;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// Descriptor for the flowline model class. It follows the same pattern as the well head, and
    /// every property is resolved by name through the base type.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    internal class WebApiFlowline : WebApiType, IWebApiFlowline
    {
        /// <summary>
        /// Versioned class identifier. The keys below are looked up under this model version only.
        /// </summary>
        public const string ClassName = @"metadata#Flowline_2017.1";
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty ShowAsRiser
        {
            get
            {
                // The literal has to match the published property name exactly, because the lookup
                // goes by this string alone.
                return GetProperty(@"ShowAsRiser");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty DetailedModel
        {
            get
            {
                return GetProperty(@"DetailedModel");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty UseGISData
        {
            get
            {
                return GetProperty(@"UseGISData");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty UndulationRate
        {
            get
            {
                return GetProperty(@"UndulationRate");
            }
        }
        /// <summary>
        /// The enter survey length.
        /// </summary>
        public IWebApiProperty EnterSurveyLength
        {
            get
            {
                // The existing summary restates the name; the key is EnterSurveyLength, with that
                // exact spelling.
                return GetProperty(@"EnterSurveyLength");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty MeasuredDistance
        {
            get
            {
                return GetProperty(@"MeasuredDistance");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty HorizontalDistance
        {
            get
            {
                return GetProperty(@"HorizontalDistance");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty ElevationDifference
        {
            get
            {
                // Measured distance, horizontal distance and elevation difference are three
                // separate keys. This class does not derive any one of them from the others.
                return GetProperty(@"ElevationDifference");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty SeabedDepth
        {
            get
            {
                return GetProperty(@"SeabedDepth");
            }
        }
        /// <summary>
        /// The platform height.
        /// </summary>
        public IWebApiProperty PlatformHeight
        {
            get
            {
                return GetProperty(@"PlatformHeight");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty AmbientTemperature
        {
            get
            {
                return GetProperty(@"AmbientTemperature");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty AmbientAirTemperature
        {
            get
            {
                // The ambient, air and water temperatures each have their own key, next to the
                // options and fluid type keys. Nothing here chooses between them.
                return GetProperty(@"AmbientAirTemperature");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty AmbientWaterTemperature
        {
            get
            {
                return GetProperty(@"AmbientWaterTemperature");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty AmbientTemperatureOptions
        {
            get
            {
                return GetProperty(@"AmbientTemperatureOptions");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty AmbientFluidType
        {
            get
            {
                return GetProperty(@"AmbientFluidType");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty WaterInterpolationMethod
        {
            get
            {
                return GetProperty(@"WaterInterpolationMethod");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty DeviationSurveyCalc
        {
            get
            {
                return GetProperty(@"DeviationSurveyCalc");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty IsFlipped
        {
            get
            {
                return GetProperty(@"IsFlipped");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty GeothermalSurveyIndex
        {
            get
            {
                // The key says Index, but this descriptor only returns the property description
                // and sets no range for the value.
                return GetProperty(@"GeothermalSurveyIndex");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty UseGlobalSettings
        {
            get
            {
                return GetProperty(@"UseGlobalSettings");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty IsDowncomer
        {
            get
            {
                return GetProperty(@"IsDowncomer");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty UseEnvironmentalData
        {
            get
            {
                return GetProperty(@"UseEnvironmentalData");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty SurfaceTemperature
        {
            get
            {
                return GetProperty(@"SurfaceTemperature");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty DepthAtStart
        {
            get
            {
                return GetProperty(@"DepthAtStart");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty UseDepth
        {
            get
            {
                return GetProperty(@"UseDepth");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty Section
        {
            get
            {
                return GetProperty(@"Section");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty OverrideCorrelation
        {
            get
            {
                return GetProperty(@"OverrideCorrelation");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty OverrideTransferOptions
        {
            get
            {
                return GetProperty(@"OverrideTransferOptions");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty OverrideCorrosion
        {
            get
            {
                return GetProperty(@"OverrideCorrosion");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty OverrideTpaCorrosionModel
        {
            get
            {
                return GetProperty(@"OverrideTpaCorrosionModel");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty OverrideDeWaardCorrosionModel
        {
            get
            {
                return GetProperty(@"OverrideDeWaardCorrosionModel");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty OverrideMAOP
        {
            get
            {
                // OverrideMAOP and OverrideMAOPModel are separate keys that differ only by their
                // suffix, so they are easy to swap by mistake.
                return GetProperty(@"OverrideMAOP");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty OverrideMAOPModel
        {
            get
            {
                return GetProperty(@"OverrideMAOPModel");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty Name
        {
            get
            {
                return GetProperty(@"Name");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty IsActive
        {
            get
            {
                return GetProperty(@"IsActive");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty WellString
        {
            get
            {
                return GetProperty(@"WellString");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty Location
        {
            get
            {
                return GetProperty(@"Location");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty Network
        {
            get
            {
                return GetProperty(@"Network");
            }
        }
        /// <summary>
        /// All arguments are passed on to the base type unchanged.
        /// </summary>
        public WebApiFlowline(ITypeStore typeStore, IRdfTriples globalMetadata, global::System.Uri absoluteNodeType, global::System.Uri id, DiscriminatedValueTag tag) : base (typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
