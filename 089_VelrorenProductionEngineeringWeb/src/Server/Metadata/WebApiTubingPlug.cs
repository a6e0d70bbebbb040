/*
 * Wraps one metadata type with five named properties, each a getter that forwards a fixed string
 * key to the inherited GetProperty. The constructor hands everything to WebApiType, so lookups
 * depend only on that base state.
 */
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System.Diagnostics.CodeAnalysis;
using System;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using Server = Velroren.Production.Engineering.WebApiClient.Server;

    [ExcludeFromCodeCoverage]
    internal class WebApiTubingPlug : WebApiType, IWebApiTubingPlug
    {

        public const string ClassName = "metadata#TubingPlug_2017.1";

        #region Properties

        /// <summary>
        /// Name, IsActive and WellString also appear on the tubing section type with identical
        /// literals.
        /// </summary>
        public IWebApiProperty Name
        {
            get { return GetProperty("Name"); }
        }

        public IWebApiProperty IsActive
        {
            get { return GetProperty("IsActive"); }
        }

        public IWebApiProperty WellString
        {
            get { return GetProperty("WellString"); }
        }

        /// <summary>
        /// Location and Network have no same-named key in the tubing section type.
        /// </summary>
        public IWebApiProperty Location
        {
            get { return GetProperty("Location"); }
        }

        public IWebApiProperty Network
        {
            get { return GetProperty("Network"); }
        }

        

        #endregion

        public WebApiTubingPlug(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}

    }
}
