/*
 * Exposes a compressor's metadata properties as typed members of a WebApiType subclass, identified
 * by a class-name constant. Every getter passes a string key equal to its own name to the
 * inherited GetProperty and returns whatever that call yields. The class declares no fields, so
 * each read repeats the lookup, and all state the getters reach comes from the base built in the
 * constructor. Its keys are the same as WebApiPump's plus Route, HonourStonewallLimit and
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
    /// Keeps the whole class, getters and constructor included, out of code coverage measurement.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiCompressor : WebApiType, IWebApiCompressor
    {

        /// <summary>
        /// Because this is a const, its value is copied into any assembly that references it at
        /// compile time, so a change reaches those callers only after they are rebuilt.
        /// </summary>
        public const string ClassName = @"metadata#Compressor_2017.1";
        
        /// <summary>
        /// The string literal, not the C# property name, is what reaches GetProperty, so renaming
        /// the property leaves the lookup unchanged while editing the literal changes it.
        /// </summary>
        public IWebApiProperty Route
        {
            get { return GetProperty("Route");}
        }
        
        public IWebApiProperty HonourStonewallLimit
        {
            get { return GetProperty("HonourStonewallLimit");}
        }
        
        public IWebApiProperty IsReciprocating
        {
            get { return GetProperty("IsReciprocating");}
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

        /// <summary>
        /// Passes all five arguments to WebApiType unchanged and in the same order; with no fields
        /// here, anything the getters read lives in the base.
        /// </summary>
        public WebApiCompressor(ITypeStore typeStore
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
