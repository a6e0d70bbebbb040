/*
 * Wraps junction metadata. Each getter fetches a named entry through the inherited GetProperty on
 * every access, and the constructor forwards everything to WebApiType.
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
    [ExcludeFromCodeCoverage]
    internal class WebApiJunction : WebApiType, IWebApiJunction
    {
        /// <summary>
        /// Const identifier of the metadata class. Its value is compiled into every caller that
        /// reads it.
        /// </summary>
        public const string ClassName = "metadata#Junction_2017.1";

        /// <summary>
        /// TreatAsSource and SimpleSource are only fetched. This class applies no logic based on
        /// them.
        /// </summary>
        public IWebApiProperty TreatAsSource { get { return GetProperty("TreatAsSource"); } }
        public IWebApiProperty SimpleSource { get { return GetProperty("SimpleSource"); } }
        public IWebApiProperty Name { get { return GetProperty("Name"); } }
        public IWebApiProperty IsActive { get { return GetProperty("IsActive"); } }
        public IWebApiProperty WellString { get { return GetProperty("WellString"); } }
        public IWebApiProperty Location { get { return GetProperty("Location"); } }
        public IWebApiProperty Network { get { return GetProperty("Network"); } }

        /// <summary>
        /// Passes its five arguments to the base in the same order and adds nothing.
        /// </summary>
        public WebApiJunction(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
