/*
 * Maps the properties of the PCP metadata type to named accessors, each one a call to the
 * inherited GetProperty with a fixed key. The class stores nothing itself; the constructor hands
 * its arguments to WebApiType. Each getter calls GetProperty on every access, so the accessors
 * carry no order requirement once the object is built.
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
    /// <summary>
    /// Excluded from coverage measurement; every member is a one-line forward to the base lookup.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiPCP : WebApiType, IWebApiPCP, IWebApiType
    {
        /// <summary>
        /// Const identifier of the metadata class. Callers get a compile-time copy of it, so
        /// editing it needs those callers rebuilt.
        /// </summary>
        public const string ClassName = "metadata#PCP_2017.1";

        /// <summary>
        /// Keys are literal strings that must equal the metadata property names; renaming a getter
        /// does not change what it looks up.
        /// </summary>
        public IWebApiProperty BaseSpeed
        {
            get { return this.GetProperty("BaseSpeed"); }
        }

        public IWebApiProperty CasingID
        {
            get { return this.GetProperty("CasingID"); }
        }

        public IWebApiProperty OperatingProductionRate
        {
            get { return this.GetProperty("OperatingProductionRate"); }
        }

        public IWebApiProperty OperatingSpeed
        {
            get { return this.GetProperty("OperatingSpeed"); }
        }

        public IWebApiProperty Diameter
        {
            get { return this.GetProperty("Diameter"); }
        }

        public IWebApiProperty GasSeparatorEfficiency
        {
            get { return this.GetProperty("GasSeparatorEfficiency"); }
        }

        public IWebApiProperty HasGasSeparator
        {
            get { return this.GetProperty("HasGasSeparator"); }
        }

        public IWebApiProperty HeadFactor
        {
            get { return this.GetProperty("HeadFactor"); }
        }

        public IWebApiProperty Manufacturer
        {
            get { return this.GetProperty("Manufacturer"); }
        }

        public IWebApiProperty NominalFlowRate
        {
            get { return this.GetProperty("NominalFlowRate"); }
        }

        public IWebApiProperty Model
        {
            get { return this.GetProperty("Model"); }
        }

        public IWebApiProperty UseViscosityCorrection
        {
            get { return this.GetProperty("UseViscosityCorrection"); }
        }

        public IWebApiProperty Power
        {
            get { return this.GetProperty("Power"); }
        }

        /// <summary>
        /// UsePower and Power, like the factor getters after them, are separate lookups. This class
        /// neither checks one against another nor chooses between them.
        /// </summary>
        public IWebApiProperty UsePower
        {
            get { return this.GetProperty("UsePower"); }
        }

        public IWebApiProperty SpeedFactor
        {
            get { return this.GetProperty("SpeedFactor"); }
        }

        public IWebApiProperty SlipFactor
        {
            get { return this.GetProperty("SlipFactor"); }
        }

        public IWebApiProperty FlowrateFactor
        {
            get { return this.GetProperty("FlowrateFactor"); }
        }

        public IWebApiProperty PowerFactor
        {
            get { return this.GetProperty("PowerFactor"); }
        }

        public IWebApiProperty IsTopDrive
        {
            get { return this.GetProperty("IsTopDrive"); }
        }

        public IWebApiProperty RodDiameter
        {
            get { return this.GetProperty("RodDiameter"); }
        }

        public IWebApiProperty PowerCorrection
        {
            get { return this.GetProperty("PowerCorrection"); }
        }

        /// <summary>
        /// CoefficientA and CoefficientB fetch two distinct keys and are not combined here.
        /// </summary>
        public IWebApiProperty CoefficientA
        {
            get { return this.GetProperty("CoefficientA"); }
        }

        public IWebApiProperty CoefficientB
        {
            get { return this.GetProperty("CoefficientB"); }
        }

        public IWebApiProperty CatalogData
        {
            get { return this.GetProperty("CatalogData"); }
        }

        public IWebApiProperty RecombineGas
        {
            get { return this.GetProperty("RecombineGas"); }
        }



        /// <summary>
        /// The same five closing keys as every other class in this folder, so shared handling of
        /// name, activity, string, location and network sees identical lookups.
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
        /// Forwards its arguments to WebApiType unchanged, so all property results come from the
        /// base built from these five values.
        /// </summary>
        public WebApiPCP(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) { }
    }
}
