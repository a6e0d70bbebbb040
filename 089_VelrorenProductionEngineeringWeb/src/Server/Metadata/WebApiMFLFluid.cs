/*
 * Wraps a fluid metadata type whose members are the shared fluid entries plus FluidFileName. Each
 * getter calls the inherited GetProperty with a literal name on every read and returns the result
 * without keeping it. The member list is the same as the PVT fluid class's, so the two differ only
 * in ClassName and the interface they implement.
 */
using System;
using Velroren.Production.Engineering.WebApiClient;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    /// <summary>
    /// The attribute removes this forwarding-only class from coverage measurement.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiMFLFluid : WebApiType, IWebApiMFLFluid
    {
        /// <summary>
        /// Const identifier of the metadata class. Changing it requires rebuilding the code that
        /// reads it.
        /// </summary>
        public const string ClassName = "metadata#MFLFluid_2017.1";

        /// <summary>
        /// These literals match the shared fluid entries in the other fluid classes and must stay
        /// spelled the same.
        /// </summary>
        public IWebApiProperty Name { get { return GetProperty("Name"); } }
        public IWebApiProperty IsActive { get { return GetProperty("IsActive"); } }
        public IWebApiProperty FluidLink { get { return GetProperty("FluidLink"); } }
        public IWebApiProperty Injector { get { return GetProperty("Injector"); } }
        public IWebApiProperty Model { get { return GetProperty("Model"); } }
        public IWebApiProperty Source { get { return GetProperty("Source"); } }
        public IWebApiProperty Zone { get { return GetProperty("Zone"); } }
        public IWebApiProperty UserEquipment { get { return GetProperty("UserEquipment"); } }
        public IWebApiProperty WellHead { get { return GetProperty("WellHead"); } }
        public IWebApiProperty Comment { get { return GetProperty("Comment"); } }
        public IWebApiProperty IsTemplate { get { return GetProperty("IsTemplate"); } }
        public IWebApiProperty IsBuiltinTemplate { get { return GetProperty("IsBuiltinTemplate"); } }
        public IWebApiProperty HasOverride { get { return GetProperty("HasOverride"); } }
        public IWebApiProperty TemplateFluid { get { return GetProperty("TemplateFluid"); } }
        /// <summary>
        /// FluidFileName is the only member beyond the shared fluid entries. Like the rest, it is
        /// only looked up, never read from or checked against a file here.
        /// </summary>
        public IWebApiProperty FluidFileName { get { return GetProperty("FluidFileName"); } }

        /// <summary>
        /// The constructor body is empty. All state is set up by WebApiType from the forwarded
        /// arguments.
        /// </summary>
        public WebApiMFLFluid(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
