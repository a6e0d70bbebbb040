/*
 * Exposes the TwoPhaseSeparator metadata properties as named getters, each calling the inherited
 * GetProperty with a literal key. The constructor forwards to WebApiType and the class stores
 * nothing, so reads have no order requirement.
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
    internal class WebApiTwoPhaseSeparator : WebApiType, IWebApiTwoPhaseSeparator, IWebApiType
    {
        /// <summary>
        /// Const identifier, embedded in referencing code at compile time.
        /// </summary>
        public const string ClassName = "metadata#TwoPhaseSeparator_2017.1";

        /// <summary>
        /// Efficiency and SeparatedFluid share their keys with the single-phase separator, and
        /// Pressure and ProductFluid share theirs with the three-phase one.
        /// </summary>
        public IWebApiProperty Efficiency
        {
            get { return this.GetProperty("Efficiency"); }
        }

        public IWebApiProperty Pressure
        {
            get { return this.GetProperty("Pressure"); }
        }

        public IWebApiProperty ProductFluid
        {
            get { return this.GetProperty("ProductFluid"); }
        }

        public IWebApiProperty SeparatedFluid
        {
            get { return this.GetProperty("SeparatedFluid"); }
        }

        /// <summary>
        /// ConnectToSeparatedStream is a plain lookup; this class does not act on its value.
        /// </summary>
        public IWebApiProperty ConnectToSeparatedStream
        {
            get { return this.GetProperty("ConnectToSeparatedStream"); }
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
        /// Passes all five arguments to WebApiType and adds no state.
        /// </summary>
        public WebApiTwoPhaseSeparator(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) { }
    }
}
