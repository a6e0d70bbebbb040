/*
 * Exposes the ThreePhaseSeparator metadata properties as named getters over the inherited
 * GetProperty, each with a literal key. The class holds no fields: the constructor forwards to
 * WebApiType, and every read goes through the base lookup.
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
    internal class WebApiThreePhaseSeparator : WebApiType, IWebApiThreePhaseSeparator, IWebApiType
    {
        /// <summary>
        /// Const identifier of the metadata class, copied into callers at compile time.
        /// </summary>
        public const string ClassName = "metadata#ThreePhaseSeparator_2017.1";

        /// <summary>
        /// GasOilEfficiency and WaterOilEfficiency are separate keys, and this class does not
        /// relate the two values.
        /// </summary>
        public IWebApiProperty GasOilEfficiency
        {
            get { return this.GetProperty("GasOilEfficiency"); }
        }

        public IWebApiProperty WaterOilEfficiency
        {
            get { return this.GetProperty("WaterOilEfficiency"); }
        }

        /// <summary>
        /// Pressure and ProductFluid use the same keys as in the two-phase separator, so both types
        /// return their own property under matching names.
        /// </summary>
        public IWebApiProperty Pressure
        {
            get { return this.GetProperty("Pressure"); }
        }

        public IWebApiProperty ProductFluid
        {
            get { return this.GetProperty("ProductFluid"); }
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
        /// Forwards its arguments unchanged to the base.
        /// </summary>
        public WebApiThreePhaseSeparator(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) { }
    }
}
