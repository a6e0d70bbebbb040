/*
 * Gives typed access to a fluid metadata type built from the shared fluid entries plus
 * FluidFileName. Each access calls the inherited GetProperty again with a literal name. The member
 * list matches the MFL fluid class, and only ClassName and the implemented interface differ.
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
    /// The attribute leaves the class out of coverage reports because it only forwards calls.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiPVTFluid : WebApiType, IWebApiPVTFluid
    {
        /// <summary>
        /// Const identifier of the metadata class. Its value is embedded in callers when they are
        /// compiled.
        /// </summary>
        public const string ClassName = "metadata#PVTFluid_2017.1";

        /// <summary>
        /// Name through TemplateFluid use the same literals and order as the other fluid classes.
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
        /// FluidFileName is fetched like every other entry. This class does not open or check any
        /// file.
        /// </summary>
        public IWebApiProperty FluidFileName { get { return GetProperty("FluidFileName"); } }

        /// <summary>
        /// Forwards all five arguments unchanged to WebApiType and does no extra work.
        /// </summary>
        public WebApiPVTFluid(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
