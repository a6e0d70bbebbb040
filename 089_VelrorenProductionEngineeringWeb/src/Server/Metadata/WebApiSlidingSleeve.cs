/*
 * Gives named access to the SlidingSleeve metadata properties. Each getter calls the inherited
 * GetProperty with a fixed key, and the constructor forwards everything to WebApiType, leaving no
 * state in this class.
 */
using System;

using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Radix.Impl;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    [ExcludeFromCodeCoverage]
    internal class WebApiSlidingSleeve : WebApiType, IWebApiSlidingSleeve, IWebApiType
    {
        /// <summary>
        /// Const identifier, embedded in callers at compile time.
        /// </summary>
        public const string ClassName = "metadata#SlidingSleeve_2017.1";

        /// <summary>
        /// IsOpen is the only key specific to this type; the other five match every class here.
        /// </summary>
        public IWebApiProperty IsOpen
        {
            get { return this.GetProperty("IsOpen"); }
        }

        public IWebApiProperty Name
        {
            get { return this.GetProperty("Name"); }
        }
        public IWebApiProperty IsActive
        {
            get { return this.GetProperty("IsActive"); }
        }



        public IWebApiProperty WellString
        {
            get { return this.GetProperty("WellString"); }
        }



        public IWebApiProperty Location
        {
            get { return this.GetProperty("Location"); }
        }



        public IWebApiProperty Network
        {
            get { return this.GetProperty("Network"); }
        }

        /// <summary>
        /// Passes its arguments straight to WebApiType.
        /// </summary>
        public WebApiSlidingSleeve(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) { }
    }
}
