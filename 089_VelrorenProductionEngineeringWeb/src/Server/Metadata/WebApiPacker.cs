/*
 * Gives named access to the Packer metadata properties. Each getter calls the inherited
 * GetProperty with a fixed key, and the constructor only forwards to WebApiType, so the class
 * keeps no state of its own.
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
    internal class WebApiPacker : WebApiType, IWebApiPacker, IWebApiType
    {
        /// <summary>
        /// Const class identifier, copied into callers at compile time.
        /// </summary>
        public const string ClassName = "metadata#Packer_2017.1";

        /// <summary>
        /// Length is the only key specific to this type; the rest are the five shared by every
        /// class here.
        /// </summary>
        public IWebApiProperty Length
        {
            get { return this.GetProperty("Length"); }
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
        /// Adds nothing beyond passing its arguments to the base.
        /// </summary>
        public WebApiPacker(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) { }
    }
}
