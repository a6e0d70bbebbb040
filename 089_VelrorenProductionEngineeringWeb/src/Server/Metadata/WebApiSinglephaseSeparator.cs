/*
 * Exposes the SinglephaseSeparator metadata properties through getters that each call the
 * inherited GetProperty with a literal key. The constructor only forwards to WebApiType, so the
 * class keeps no state and its getters may be read in any order.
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
    internal class WebApiSinglephaseSeparator : WebApiType, IWebApiSinglephaseSeparator, IWebApiType
    {
        /// <summary>
        /// Const class identifier, copied into referencing code at compile time.
        /// </summary>
        public const string ClassName = "metadata#SinglephaseSeparator_2017.1";

        /// <summary>
        /// Efficiency and SeparatedFluid are this type's own keys; the lookup uses the string, not
        /// the getter name.
        /// </summary>
        public IWebApiProperty Efficiency
        {
            get { return this.GetProperty("Efficiency"); }
        }

        public IWebApiProperty SeparatedFluid
        {
            get { return this.GetProperty("SeparatedFluid"); }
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
        /// Forwards its arguments to the base unchanged.
        /// </summary>
        public WebApiSinglephaseSeparator(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) { }
    }
}
