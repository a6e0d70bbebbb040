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
    /// Descriptor for the borehole model class, with each property resolved by name through the
    /// base type.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    internal class WebApiBorehole : WebApiType, IWebApiBorehole
    {
        /// <summary>
        /// Versioned class identifier. The properties are read under this model version.
        /// </summary>
        public const string ClassName = @"metadata#Borehole_2017.1";
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty WellHead
        {
            get
            {
                // This key points back to the well head property. The relation is only looked up
                // here, not checked.
                return GetProperty(@"WellHead");
            }
        }
        /// <summary>
        /// This accessor has no summary, unlike its neighbours, but it works the same way as the
        /// rest.
        /// </summary>
        public IWebApiProperty IsSidetrack
        {
            get
            {
                return GetProperty(@"IsSidetrack");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty IsSimple
        {
            get
            {
                return GetProperty(@"IsSimple");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty EnterODValue
        {
            get
            {
                return GetProperty(@"EnterODValue");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty EnterMDValue
        {
            get
            {
                return GetProperty(@"EnterMDValue");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty HeatTransferMethod
        {
            get
            {
                return GetProperty(@"HeatTransferMethod");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty HeatTransferCoefficientStatus
        {
            get
            {
                return GetProperty(@"HeatTransferCoefficientStatus");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty UCoeff
        {
            get
            {
                // The key is UCoeff exactly. A lookup spelled any other way would not match this
                // property.
                return GetProperty(@"UCoeff");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty UseWellHeadAmbientTemperature
        {
            get
            {
                return GetProperty(@"UseWellHeadAmbientTemperature");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty ShowZones
        {
            get
            {
                return GetProperty(@"ShowZones");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty IsGeoSurveyDepthTVD
        {
            get
            {
                return GetProperty(@"IsGeoSurveyDepthTVD");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty ProductionInjectionTime
        {
            get
            {
                return GetProperty(@"ProductionInjectionTime");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty ProductionFluidMeasuredTemperature
        {
            get
            {
                return GetProperty(@"ProductionFluidMeasuredTemperature");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty ShortTubingProductionFluidMeasuredTemperature
        {
            get
            {
                // The short tubing temperature has its own key, separate from the production fluid
                // measured temperature key above it.
                return GetProperty(@"ShortTubingProductionFluidMeasuredTemperature");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty Parent
        {
            get
            {
                return GetProperty(@"Parent");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty Trajectory
        {
            get
            {
                return GetProperty(@"Trajectory");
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
        /// All arguments are passed on to the base type unchanged.
        /// </summary>
        public WebApiBorehole(ITypeStore typeStore, IRdfTriples globalMetadata, global::System.Uri absoluteNodeType, global::System.Uri id, DiscriminatedValueTag tag) : base (typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
