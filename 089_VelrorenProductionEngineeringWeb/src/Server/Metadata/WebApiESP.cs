/*
 * Exposes the metadata properties of an ESP node as typed members over WebApiType. Each getter
 * hands a string key equal to its own name to the inherited GetProperty and returns the result
 * unchanged, and nothing is cached here, so every read repeats the lookup. Flag-and-value pairs
 * such as UsePower and Power, or OverrideSlippageFactor and SlippageFactor, are fetched
 * independently, and nothing in this class links one to the other. The constructor only forwards
 * to the base, which holds all state the getters use.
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
    /// Excludes the class from code coverage measurement, getters and constructor alike.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiESP : WebApiType, IWebApiESP
    {

        /// <summary>
        /// As a compile-time constant, this value is embedded in referencing assemblies, so a
        /// change takes effect there only after they are rebuilt.
        /// </summary>
        public const string ClassName = @"metadata#ESP_2017.1";
        
        /// <summary>
        /// The key Series is also looked up by WebApiGasLiftInjection, so check that class when
        /// this literal changes.
        /// </summary>
        public IWebApiProperty Series
        {
            get { return GetProperty("Series");}
        }
        
        public IWebApiProperty UseStageByStageCalc
        {
            get { return GetProperty("UseStageByStageCalc");}
        }
        
        public IWebApiProperty BaseFrequency
        {
            get { return GetProperty("BaseFrequency");}
        }
        
        /// <summary>
        /// The literal keeps the upper-case ID suffix exactly as written and is passed as is, so
        /// any spelling change alters which property is requested.
        /// </summary>
        public IWebApiProperty CasingID
        {
            get { return GetProperty("CasingID");}
        }
        
        public IWebApiProperty OperatingProductionRate
        {
            get { return GetProperty("OperatingProductionRate");}
        }
        
        public IWebApiProperty OperatingFrequency
        {
            get { return GetProperty("OperatingFrequency");}
        }
        
        /// <summary>
        /// Diameter is also a key in WebApiPerforation; editing this literal does not change that
        /// class's lookup.
        /// </summary>
        public IWebApiProperty Diameter
        {
            get { return GetProperty("Diameter");}
        }
        
        public IWebApiProperty GasSeparatorEfficiency
        {
            get { return GetProperty("GasSeparatorEfficiency");}
        }
        
        /// <summary>
        /// HasGasSeparator and GasSeparatorEfficiency are separate lookups, and reading the
        /// efficiency does not consult this flag.
        /// </summary>
        public IWebApiProperty HasGasSeparator
        {
            get { return GetProperty("HasGasSeparator");}
        }
        
        public IWebApiProperty HeadFactor
        {
            get { return GetProperty("HeadFactor");}
        }
        
        public IWebApiProperty Manufacturer
        {
            get { return GetProperty("Manufacturer");}
        }
        
        public IWebApiProperty MaxFlowRate
        {
            get { return GetProperty("MaxFlowRate");}
        }
        
        public IWebApiProperty MinFlowRate
        {
            get { return GetProperty("MinFlowRate");}
        }
        
        public IWebApiProperty Model
        {
            get { return GetProperty("Model");}
        }
        
        public IWebApiProperty NumberStages
        {
            get { return GetProperty("NumberStages");}
        }
        
        /// <summary>
        /// UseViscosityCorrection and ViscosityCorrectionType are fetched independently here, so
        /// any dependency between them lives outside this class.
        /// </summary>
        public IWebApiProperty UseViscosityCorrection
        {
            get { return GetProperty("UseViscosityCorrection");}
        }
        
        /// <summary>
        /// Power sits alongside UsePower and PowerCorrection; each getter returns its own property
        /// object and none reads another.
        /// </summary>
        public IWebApiProperty Power
        {
            get { return GetProperty("Power");}
        }
        
        public IWebApiProperty UsePower
        {
            get { return GetProperty("UsePower");}
        }
        
        public IWebApiProperty PermanentMagnetMotor
        {
            get { return GetProperty("PermanentMagnetMotor");}
        }
        
        public IWebApiProperty NumberOfPoles
        {
            get { return GetProperty("NumberOfPoles");}
        }
        
        /// <summary>
        /// OverrideSlippageFactor is read separately from SlippageFactor below, and this class does
        /// not decide which one applies.
        /// </summary>
        public IWebApiProperty OverrideSlippageFactor
        {
            get { return GetProperty("OverrideSlippageFactor");}
        }
        
        public IWebApiProperty SlippageFactor
        {
            get { return GetProperty("SlippageFactor");}
        }
        
        public IWebApiProperty FlowrateFactor
        {
            get { return GetProperty("FlowrateFactor");}
        }
        
        public IWebApiProperty PowerFactor
        {
            get { return GetProperty("PowerFactor");}
        }
        
        public IWebApiProperty PowerCorrection
        {
            get { return GetProperty("PowerCorrection");}
        }
        
        public IWebApiProperty CoefficientA
        {
            get { return GetProperty("CoefficientA");}
        }
        
        public IWebApiProperty CoefficientB
        {
            get { return GetProperty("CoefficientB");}
        }
        
        /// <summary>
        /// IsPowerCorrectionCalculated and PowerCorrection are distinct keys, and no getter here
        /// combines them.
        /// </summary>
        public IWebApiProperty IsPowerCorrectionCalculated
        {
            get { return GetProperty("IsPowerCorrectionCalculated");}
        }
        
        /// <summary>
        /// CatalogData, ESPMotorCatalogData and CableCatalogData are three distinct keys; of these,
        /// only CatalogData is shared with WebApiCompressor and WebApiPump.
        /// </summary>
        public IWebApiProperty CatalogData
        {
            get { return GetProperty("CatalogData");}
        }
        
        public IWebApiProperty ESPMotorCatalogData
        {
            get { return GetProperty("ESPMotorCatalogData");}
        }
        
        public IWebApiProperty CableCatalogData
        {
            get { return GetProperty("CableCatalogData");}
        }
        
        public IWebApiProperty CableLengthBelowPump
        {
            get { return GetProperty("CableLengthBelowPump");}
        }
        
        public IWebApiProperty ViscosityCorrectionType
        {
            get { return GetProperty("ViscosityCorrectionType");}
        }
        
        public IWebApiProperty RecombineGas
        {
            get { return GetProperty("RecombineGas");}
        }
        
        /// <summary>
        /// Name, IsActive, WellString, Location and Network are looked up with the same literals by
        /// every class in this group.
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
        /// Forwards its five arguments to WebApiType unchanged; the class declares no fields, so
        /// all state behind the getters belongs to the base.
        /// </summary>
        public WebApiESP(ITypeStore typeStore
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
