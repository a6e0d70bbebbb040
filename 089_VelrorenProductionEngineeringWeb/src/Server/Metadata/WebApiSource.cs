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
    /// Descriptor for the fluid source model class, with each property resolved by name through the
    /// base type.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    internal class WebApiSource : WebApiType, IWebApiSource
    {
        /// <summary>
        /// Versioned class identifier. The properties are read under this model version.
        /// </summary>
        public const string ClassName = @"metadata#Source_2017.1";
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty UsePQCurve
        {
            get
            {
                // UsePQCurve and PQCurve, further down, are separate keys. This accessor returns
                // only the description of the flag.
                return GetProperty(@"UsePQCurve");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty Temperature
        {
            get
            {
                return GetProperty(@"Temperature");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty SelectedRateType
        {
            get
            {
                // The gas, liquid and mass rates below are each looked up separately. This
                // descriptor does not tie the selected rate type to any one of them.
                return GetProperty(@"SelectedRateType");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty GasFlowRate
        {
            get
            {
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
        public IWebApiProperty Pressure
        {
            get
            {
                return GetProperty(@"Pressure");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty PQCurve
        {
            get
            {
                return GetProperty(@"PQCurve");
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
        public IWebApiProperty AssociatedBlackOilFluid
        {
            get
            {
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
        public IWebApiProperty UseGasRatio
        {
            get
            {
                return GetProperty(@"UseGasRatio");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty UseWaterRatio
        {
            get
            {
                return GetProperty(@"UseWaterRatio");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty GOR
        {
            get
            {
                // GOR, OGR, GLR, LGR, GWR and WGR are six separate keys. Some are pairs of the
                // same quantities taken the other way round, but this class leaves each one
                // independent.
                return GetProperty(@"GOR");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty OGR
        {
            get
            {
                return GetProperty(@"OGR");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty GLR
        {
            get
            {
                return GetProperty(@"GLR");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty LGR
        {
            get
            {
                return GetProperty(@"LGR");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty GWR
        {
            get
            {
                return GetProperty(@"GWR");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty WGR
        {
            get
            {
                return GetProperty(@"WGR");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty WaterCut
        {
            get
            {
                return GetProperty(@"WaterCut");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty UseFluidOverrides
        {
            get
            {
                return GetProperty(@"UseFluidOverrides");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty OverridesInitialized
        {
            get
            {
                // OverridesInitialized and UseFluidOverrides are two different keys, and this
                // descriptor does not order them or make one depend on the other.
                return GetProperty(@"OverridesInitialized");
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
        public WebApiSource(ITypeStore typeStore, IRdfTriples globalMetadata, global::System.Uri absoluteNodeType, global::System.Uri id, DiscriminatedValueTag tag) : base (typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
