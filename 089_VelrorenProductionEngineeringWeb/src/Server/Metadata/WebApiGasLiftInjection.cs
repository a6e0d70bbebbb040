/*
 * Maps gas-lift injection metadata onto typed members of WebApiType. Each getter sends a literal
 * key equal to its own name to the inherited GetProperty and returns that result directly, with no
 * caching or checking in this class. The constructor only hands its arguments to the base, so the
 * base owns every piece of state the lookups reach.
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
    /// Removes the class from code coverage measurement; its getters only forward to GetProperty.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiGasLiftInjection : WebApiType, IWebApiGasLiftInjection
    {

        /// <summary>
        /// This is a const string, so its value is baked into referencing assemblies at compile
        /// time and a change needs them rebuilt.
        /// </summary>
        public const string ClassName = @"metadata#GasLiftInjection_2017.1";
        
        public IWebApiProperty GasLiftType
        {
            get { return GetProperty("GasLiftType");}
        }
        
        /// <summary>
        /// GasRate, GLR and GLRIncrease are three separate lookups, and none of these getters
        /// derives one value from another.
        /// </summary>
        public IWebApiProperty GasRate
        {
            get { return GetProperty("GasRate");}
        }
        
        /// <summary>
        /// GLR is also a key in WebApiPerforation; renaming it here leaves that class's lookup as
        /// it was.
        /// </summary>
        public IWebApiProperty GLR
        {
            get { return GetProperty("GLR");}
        }
        
        public IWebApiProperty GLRIncrease
        {
            get { return GetProperty("GLRIncrease");}
        }
        
        public IWebApiProperty ValveDiameter
        {
            get { return GetProperty("ValveDiameter");}
        }
        
        /// <summary>
        /// Manufacturer and Series are keys shared with WebApiESP; changing them here does not
        /// affect that class's lookups.
        /// </summary>
        public IWebApiProperty Manufacturer
        {
            get { return GetProperty("Manufacturer");}
        }
        
        public IWebApiProperty Series
        {
            get { return GetProperty("Series");}
        }
        
        public IWebApiProperty ValveType
        {
            get { return GetProperty("ValveType");}
        }
        
        public IWebApiProperty ValveSize
        {
            get { return GetProperty("ValveSize");}
        }
        
        public IWebApiProperty PortSize
        {
            get { return GetProperty("PortSize");}
        }
        
        /// <summary>
        /// PortArea and BellowArea are read as their own properties rather than computed here from
        /// PortSize or ValveSize.
        /// </summary>
        public IWebApiProperty PortArea
        {
            get { return GetProperty("PortArea");}
        }
        
        public IWebApiProperty BellowArea
        {
            get { return GetProperty("BellowArea");}
        }
        
        public IWebApiProperty DischargeCoefficient
        {
            get { return GetProperty("DischargeCoefficient");}
        }
        
        public IWebApiProperty DischargeToFullyOpen
        {
            get { return GetProperty("DischargeToFullyOpen");}
        }
        
        /// <summary>
        /// The key is the literal Ptro exactly as written; it is not expanded or mapped before the
        /// lookup.
        /// </summary>
        public IWebApiProperty Ptro
        {
            get { return GetProperty("Ptro");}
        }
        
        public IWebApiProperty VpcGasLiftValve
        {
            get { return GetProperty("VpcGasLiftValve");}
        }
        
        public IWebApiProperty ValveChoke
        {
            get { return GetProperty("ValveChoke");}
        }
        
        public IWebApiProperty SpringPressure
        {
            get { return GetProperty("SpringPressure");}
        }
        
        public IWebApiProperty TuningFactor
        {
            get { return GetProperty("TuningFactor");}
        }
        
        /// <summary>
        /// The last five keys, Name through Network, are the same literals that every sibling class
        /// in this group uses.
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
        /// Forwards all five arguments to WebApiType in the same order and adds nothing, leaving
        /// the base to hold the state the getters read.
        /// </summary>
        public WebApiGasLiftInjection(ITypeStore typeStore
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
