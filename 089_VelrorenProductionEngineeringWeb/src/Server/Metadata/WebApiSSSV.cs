/*
 * Gives named access to the SSSV metadata properties. Each getter calls the inherited GetProperty
 * with a fixed key, and the constructor only forwards to WebApiType, so all state lives in the
 * base.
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
    internal class WebApiSSSV : WebApiType, IWebApiSSSV, IWebApiType
    {
        /// <summary>
        /// Const identifier, embedded in callers at compile time.
        /// </summary>
        public const string ClassName = "metadata#SSSV_2017.1";

        /// <summary>
        /// BeanID is this type's only own key; the other five are shared with every class here.
        /// </summary>
        public IWebApiProperty BeanID
        {
            get { return this.GetProperty("BeanID"); }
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
        /// Forwards all arguments unchanged to the base.
        /// </summary>
        public WebApiSSSV(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) { }
    }
}
