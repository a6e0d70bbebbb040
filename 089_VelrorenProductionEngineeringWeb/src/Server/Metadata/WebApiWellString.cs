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
    /// Descriptor for the well string model class, with each property resolved by name through the
    /// base type.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage()]
    internal class WebApiWellString : WebApiType, IWebApiWellString
    {
        /// <summary>
        /// Versioned class identifier. The keys below are valid for this model version.
        /// </summary>
        public const string ClassName = @"metadata#WellString_2017.1";
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty OutletEquipmentId
        {
            get
            {
                // OutletEquipmentId here and WellOutletEquipment on the well head are different
                // keys and are looked up separately.
                return GetProperty(@"OutletEquipmentId");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty Borehole
        {
            get
            {
                return GetProperty(@"Borehole");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty TubingSectionsType
        {
            get
            {
                return GetProperty(@"TubingSectionsType");
            }
        }
        /// <summary>
        /// No documentation found.
        /// </summary>
        public IWebApiProperty FlowDirectionType
        {
            get
            {
                return GetProperty(@"FlowDirectionType");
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
        public IWebApiProperty StreamOutlet
        {
            get
            {
                return GetProperty(@"StreamOutlet");
            }
        }
        /// <summary>
        /// This Name accessor has no summary, but it uses the same shared key as the Name accessors
        /// in the other descriptors.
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
        public WebApiWellString(ITypeStore typeStore, IRdfTriples globalMetadata, global::System.Uri absoluteNodeType, global::System.Uri id, DiscriminatedValueTag tag) : base (typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
