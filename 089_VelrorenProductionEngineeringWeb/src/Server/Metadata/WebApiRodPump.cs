/*
 * Exposes the RodPump metadata properties as named accessors. Each getter calls the inherited
 * GetProperty with a literal key and returns that property, and the class holds no fields. The
 * constructor forwards everything to WebApiType, where all lookup state lives, so getters work in
 * any order after construction.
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
    internal class WebApiRodPump : WebApiType, IWebApiRodPump, IWebApiType
    {
        /// <summary>
        /// Const identifier of the metadata class; referencing code embeds its value at compile
        /// time.
        /// </summary>
        public const string ClassName = "metadata#RodPump_2017.1";

        /// <summary>
        /// The literal key, not the getter name, drives each lookup, so the two must be kept in
        /// step by hand.
        /// </summary>
        public IWebApiProperty GasSeparatorEfficiency
        {
            get { return this.GetProperty("GasSeparatorEfficiency"); }
        }

        public IWebApiProperty HasGasSeparator
        {
            get { return this.GetProperty("HasGasSeparator"); }
        }

        public IWebApiProperty HasGasRecombinedAtWellHead
        {
            get { return this.GetProperty("HasGasRecombinedAtWellHead"); }
        }

        public IWebApiProperty NominalFlowRate
        {
            get { return this.GetProperty("NominalFlowRate"); }
        }

        public IWebApiProperty UseViscosityCorrection
        {
            get { return this.GetProperty("UseViscosityCorrection"); }
        }

        /// <summary>
        /// MaxDP and MaxPower, like the stroke and plunger getters below, are independent lookups
        /// with no checks between them in this class.
        /// </summary>
        public IWebApiProperty MaxDP
        {
            get { return this.GetProperty("MaxDP"); }
        }

        public IWebApiProperty MaxPower
        {
            get { return this.GetProperty("MaxPower"); }
        }

        public IWebApiProperty RodDiameter
        {
            get { return this.GetProperty("RodDiameter"); }
        }

        public IWebApiProperty BasisType
        {
            get { return this.GetProperty("BasisType"); }
        }

        public IWebApiProperty SlipCoefficient
        {
            get { return this.GetProperty("SlipCoefficient"); }
        }

        public IWebApiProperty PumpEfficiency
        {
            get { return this.GetProperty("PumpEfficiency"); }
        }

        public IWebApiProperty StrokesPerMinute
        {
            get { return this.GetProperty("StrokesPerMinute"); }
        }

        public IWebApiProperty StrokeLength
        {
            get { return this.GetProperty("StrokeLength"); }
        }

        public IWebApiProperty PlungerDiameter
        {
            get { return this.GetProperty("PlungerDiameter"); }
        }

        /// <summary>
        /// The five shared keys that close every class in this folder.
        /// </summary>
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
        /// Passes its arguments straight to WebApiType and adds no state.
        /// </summary>
        public WebApiRodPump(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) { }
    }
}
