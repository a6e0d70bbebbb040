/*
 * Exposes pump metadata as typed members over WebApiType, each getter sending its own name as a
 * literal key to the inherited GetProperty and returning the result as is. Its keys match
 * WebApiCompressor's apart from the three that class adds: Route, HonourStonewallLimit and
 * IsReciprocating.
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
    /// Keeps the class out of code coverage measurement.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiPump : WebApiType, IWebApiPump
    {

        /// <summary>
        /// This const string is copied into referencing assemblies at compile time, so a change
        /// requires those assemblies to be rebuilt.
        /// </summary>
        public const string ClassName = @"metadata#Pump_2017.1";
        
        /// <summary>
        /// Efficiency through CatalogData use the same literals as WebApiCompressor; changing one
        /// class's key does not change the other's.
        /// </summary>
        public IWebApiProperty Efficiency
        {
            get { return GetProperty("Efficiency");}
        }
        
        public IWebApiProperty Power
        {
            get { return GetProperty("Power");}
        }
        
        public IWebApiProperty Pressure
        {
            get { return GetProperty("Pressure");}
        }
        
        public IWebApiProperty PressureDifferential
        {
            get { return GetProperty("PressureDifferential");}
        }
        
        public IWebApiProperty PressureRatio
        {
            get { return GetProperty("PressureRatio");}
        }
        
        public IWebApiProperty UseCurves
        {
            get { return GetProperty("UseCurves");}
        }
        
        public IWebApiProperty CatalogData
        {
            get { return GetProperty("CatalogData");}
        }
        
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
        /// Forwards all five arguments to WebApiType unchanged; with no fields declared here, the
        /// base holds whatever the getters read.
        /// </summary>
        public WebApiPump(ITypeStore typeStore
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
