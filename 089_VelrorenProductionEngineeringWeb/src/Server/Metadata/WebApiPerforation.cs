/*
 * Exposes perforation metadata as typed members over WebApiType. Every getter passes a string key
 * identical to its own name to the inherited GetProperty and returns the result unchanged, so each
 * read repeats the lookup and the class keeps no fields. Flags such as UseGasRatio, UseTestData or
 * UseFluidOverrides are fetched on their own, and no other getter consults them. The constructor
 * only forwards its arguments, so the base holds all state the lookups use.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Excludes the class, constructor included, from code coverage measurement.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiPerforation : WebApiType, IWebApiPerforation
    {

        /// <summary>
        /// As a compile-time constant, its value is copied into referencing assemblies, so edits
        /// reach them only on rebuild.
        /// </summary>
        public const string ClassName = @"metadata#Perforation_2017.1";
        
        /// <summary>
        /// Diameter is also a key in WebApiESP; editing this literal leaves that class's lookup
        /// untouched.
        /// </summary>
        public IWebApiProperty Diameter
        {
            get { return GetProperty("Diameter");}
        }
        
        public IWebApiProperty Length
        {
            get { return GetProperty("Length");}
        }
        
        public IWebApiProperty PhaseAngle
        {
            get { return GetProperty("PhaseAngle");}
        }
        
        public IWebApiProperty ShotDensity
        {
            get { return GetProperty("ShotDensity");}
        }
        
        public IWebApiProperty PenetrationDepth
        {
            get { return GetProperty("PenetrationDepth");}
        }
        
        public IWebApiProperty FluidEntryType
        {
            get { return GetProperty("FluidEntryType");}
        }
        
        public IWebApiProperty GeometryProfileType
        {
            get { return GetProperty("GeometryProfileType");}
        }
        
        public IWebApiProperty SandProductionRatio
        {
            get { return GetProperty("SandProductionRatio");}
        }
        
        public IWebApiProperty SandGrainSize
        {
            get { return GetProperty("SandGrainSize");}
        }
        
        /// <summary>
        /// Name, IsActive, WellString, Location and Network sit mid-list here but are the same
        /// literals used by each sibling class.
        /// </summary>
        public IWebApiProperty Name
        {
            get { return GetProperty("Name");}
        }
        
        public IWebApiProperty IsActive
        {
            get { return GetProperty("IsActive");}
        }
        
        public IWebApiProperty WellString
        {
            get { return GetProperty("WellString");}
        }
        
        public IWebApiProperty Location
        {
            get { return GetProperty("Location");}
        }
        
        public IWebApiProperty Network
        {
            get { return GetProperty("Network");}
        }
        
        /// <summary>
        /// ReservoirPressure and ReservoirTemperature are plain lookups, and no value is checked or
        /// converted before it is returned.
        /// </summary>
        public IWebApiProperty ReservoirPressure
        {
            get { return GetProperty("ReservoirPressure");}
        }
        
        public IWebApiProperty ReservoirTemperature
        {
            get { return GetProperty("ReservoirTemperature");}
        }
        
        public IWebApiProperty CompletionTestType
        {
            get { return GetProperty("CompletionTestType");}
        }
        
        /// <summary>
        /// UseTestData and UseConingData are fetched independently of CompletionTestType and
        /// ConedGasSG, and this class links none of them.
        /// </summary>
        public IWebApiProperty UseTestData
        {
            get { return GetProperty("UseTestData");}
        }
        
        public IWebApiProperty UseConingData
        {
            get { return GetProperty("UseConingData");}
        }
        
        public IWebApiProperty ConedGasSG
        {
            get { return GetProperty("ConedGasSG");}
        }
        
        public IWebApiProperty CompModel
        {
            get { return GetProperty("CompModel");}
        }
        
        public IWebApiProperty Gravel
        {
            get { return GetProperty("Gravel");}
        }
        
        /// <summary>
        /// Three associated-fluid keys exist side by side; the class does not pick one, and each
        /// getter just returns its own property.
        /// </summary>
        public IWebApiProperty AssociatedBlackOilFluid
        {
            get { return GetProperty("AssociatedBlackOilFluid");}
        }
        
        public IWebApiProperty AssociatedCompositionalFluid
        {
            get { return GetProperty("AssociatedCompositionalFluid");}
        }
        
        public IWebApiProperty AssociatedMFLFluid
        {
            get { return GetProperty("AssociatedMFLFluid");}
        }
        
        /// <summary>
        /// UseGasRatio and UseWaterRatio are looked up separately from the ratio values below, so
        /// choosing among GOR, OGR, GLR, LGR, GWR, WGR and WaterCut happens outside this class.
        /// </summary>
        public IWebApiProperty UseGasRatio
        {
            get { return GetProperty("UseGasRatio");}
        }
        
        public IWebApiProperty UseWaterRatio
        {
            get { return GetProperty("UseWaterRatio");}
        }
        
        public IWebApiProperty GOR
        {
            get { return GetProperty("GOR");}
        }
        
        public IWebApiProperty OGR
        {
            get { return GetProperty("OGR");}
        }
        
        /// <summary>
        /// GLR is also a key in WebApiGasLiftInjection, but the two literals are independent
        /// strings.
        /// </summary>
        public IWebApiProperty GLR
        {
            get { return GetProperty("GLR");}
        }
        
        public IWebApiProperty LGR
        {
            get { return GetProperty("LGR");}
        }
        
        public IWebApiProperty GWR
        {
            get { return GetProperty("GWR");}
        }
        
        public IWebApiProperty WGR
        {
            get { return GetProperty("WGR");}
        }
        
        public IWebApiProperty WaterCut
        {
            get { return GetProperty("WaterCut");}
        }
        
        /// <summary>
        /// UseFluidOverrides and OverridesInitialized are two separate keys, and reading one never
        /// touches the other.
        /// </summary>
        public IWebApiProperty UseFluidOverrides
        {
            get { return GetProperty("UseFluidOverrides");}
        }
        
        public IWebApiProperty OverridesInitialized
        {
            get { return GetProperty("OverridesInitialized");}
        }

        /// <summary>
        /// Passes its five arguments through to WebApiType unchanged; the class adds no state, so
        /// the getters depend on what the base was given.
        /// </summary>
        public WebApiPerforation(ITypeStore typeStore
                           , IRdfTriples globalMetadata
                           , Uri absoluteNodeType
                           , Uri id
                           , DiscriminatedValueTag tag)
               : base(typeStore
                     , globalMetadata
                     , absoluteNodeType
                     , id
                     , tag)
        {
        }
    }
}
