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
    /// Descriptor for the well head model class, with one accessor per engineering property. Each
    /// accessor asks the base type for the property description by its exact name, so the string
    /// literal must match the name the service publishes for this class.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    internal class WebApiWellHead : WebApiType, IWebApiWellHead
    {
        /// <summary>
        /// Versioned class identifier for this descriptor. The suffix ties it to one model version,
        /// so a property renamed in a later version of the model would not be found under this
        /// name.
        /// </summary>
        public const string ClassName = @"metadata#WellHead_2017.1";
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty GasFlowRate
        {
            // Each call repeats the lookup through the base type, so callers that need the
            // description often can hold on to the returned object.
            get
            {
                // The literal is the key, not the property name; renaming the C# property alone
                // leaves the lookup unchanged.
                return GetProperty(@"GasFlowRate");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty LiquidFlowRate
        {
            get
            {
                return GetProperty(@"LiquidFlowRate");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty MassFlowRate
        {
            get
            {
                return GetProperty(@"MassFlowRate");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty FlowRateType
        {
            get
            {
                return GetProperty(@"FlowRateType");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty CheckValveSetting
        {
            get
            {
                return GetProperty(@"CheckValveSetting");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty WellheadDepth
        {
            get
            {
                return GetProperty(@"WellheadDepth");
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
        public IWebApiProperty IsBuiltinTemplate
        {
            get
            {
                return GetProperty(@"IsBuiltinTemplate");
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
        public IWebApiProperty WellStreamOutlet
        {
            get
            {
                // The well stream outlet and the outlet equipment are looked up as separate
                // properties, so each one has to be read on its own.
                return GetProperty(@"WellStreamOutlet");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty WellOutletEquipment
        {
            get
            {
                return GetProperty(@"WellOutletEquipment");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty Model
        {
            get
            {
                // The lookup key is the plain word Model. It is unrelated to the class name
                // constant above it.
                return GetProperty(@"Model");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty UseGasliftValve
        {
            get
            {
                return GetProperty(@"UseGasliftValve");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty AlhanatiCheck
        {
            get
            {
                return GetProperty(@"AlhanatiCheck");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty TemperatureCorrection
        {
            get
            {
                return GetProperty(@"TemperatureCorrection");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty TempCorrectionStartingDepth
        {
            get
            {
                return GetProperty(@"TempCorrectionStartingDepth");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty SurfaceGasTemperature
        {
            get
            {
                return GetProperty(@"SurfaceGasTemperature");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty SurfaceGasPressure
        {
            get
            {
                return GetProperty(@"SurfaceGasPressure");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty TargetInjectionRate
        {
            get
            {
                return GetProperty(@"TargetInjectionRate");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty MinValveInjectionDP
        {
            get
            {
                return GetProperty(@"MinValveInjectionDP");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty AssociatedBlackOilFluid
        {
            get
            {
                // The black oil, compositional and MFL fluid associations are three separate
                // properties with their own keys. They are not one value with several forms.
                return GetProperty(@"AssociatedBlackOilFluid");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty AssociatedCompositionalFluid
        {
            get
            {
                return GetProperty(@"AssociatedCompositionalFluid");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty AssociatedMFLFluid
        {
            get
            {
                return GetProperty(@"AssociatedMFLFluid");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty GasLiftInputOption
        {
            get
            {
                return GetProperty(@"GasLiftInputOption");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty GasSpecificGravity
        {
            get
            {
                return GetProperty(@"GasSpecificGravity");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty TuningFactor
        {
            get
            {
                return GetProperty(@"TuningFactor");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty TestRackTemperature
        {
            get
            {
                return GetProperty(@"TestRackTemperature");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty NitrogenCorrectionType
        {
            get
            {
                return GetProperty(@"NitrogenCorrectionType");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty IsTemplate
        {
            get
            {
                return GetProperty(@"IsTemplate");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty Comments
        {
            get
            {
                return GetProperty(@"Comments");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty IsMultiPointing
        {
            get
            {
                return GetProperty(@"IsMultiPointing");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty DiagnosticsType
        {
            get
            {
                return GetProperty(@"DiagnosticsType");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty ThrottlingOption
        {
            get
            {
                return GetProperty(@"ThrottlingOption");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty PressureGradientType
        {
            get
            {
                return GetProperty(@"PressureGradientType");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty MinimumInjectionRate
        {
            get
            {
                // The minimum and maximum injection rates are separate lookups, and nothing in
                // this class checks how they relate to each other.
                return GetProperty(@"MinimumInjectionRate");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty MaximumInjectionRate
        {
            get
            {
                return GetProperty(@"MaximumInjectionRate");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty WellType
        {
            get
            {
                return GetProperty(@"WellType");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty TubingConfig
        {
            get
            {
                return GetProperty(@"TubingConfig");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty IsInjectionThroughOuterTubing
        {
            get
            {
                return GetProperty(@"IsInjectionThroughOuterTubing");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty IsInjection
        {
            get
            {
                return GetProperty(@"IsInjection");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty Name
        {
            get
            {
                // Name and IsActive, and WellString, Location and Network below them, appear with
                // the same keys in several descriptors here. Changing one of these keys means
                // keeping the matching descriptors in step.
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
        /// All arguments go straight to the base type. The tag and the node type given here decide
        /// which metadata the lookups above read from.
        /// </summary>
        public WebApiWellHead(ITypeStore typeStore, IRdfTriples globalMetadata, global::System.Uri absoluteNodeType, global::System.Uri id, DiscriminatedValueTag tag) : base (typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
