/*
 * Gives access to one metadata type's named properties by forwarding each getter's string key to
 * the inherited GetProperty. The class holds no fields; the constructor passes its arguments to
 * WebApiType and every get calls the lookup afresh. Several keys, such as Time, IsGasModel,
 * ReservoirThickness and FluidLink, match keys requested by the Darcy model.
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
    internal class WebApiTrilinearTransientModel : WebApiType, IWebApiTrilinearTransientModel
    {

        /// <summary>
        /// Compile-time constant identifier; code that reads it embeds the literal, so edits here
        /// reach other assemblies only after they are rebuilt.
        /// </summary>
        public const string ClassName = "metadata#TrilinearTransientModel_2019.1";

        #region Properties

        /// <summary>
        /// Keys for the outer and inner reservoir come in parallel pairs (perm, porosity,
        /// compressibility); each is a separate lookup, and nothing here checks that both halves of
        /// a pair exist.
        /// </summary>
        public IWebApiProperty DistanceToBoundary
        {
            get { return GetProperty("DistanceToBoundary"); }
        }

        public IWebApiProperty OuterResPerm
        {
            get { return GetProperty("OuterResPerm"); }
        }

        public IWebApiProperty InnerResPerm
        {
            get { return GetProperty("InnerResPerm"); }
        }

        public IWebApiProperty OuterResPorosity
        {
            get { return GetProperty("OuterResPorosity"); }
        }

        public IWebApiProperty InnerResPorosity
        {
            get { return GetProperty("InnerResPorosity"); }
        }

        public IWebApiProperty OuterResCompressibility
        {
            get { return GetProperty("OuterResCompressibility"); }
        }

        public IWebApiProperty InnerResCompressibility
        {
            get { return GetProperty("InnerResCompressibility"); }
        }

        public IWebApiProperty Time
        {
            get { return GetProperty("Time"); }
        }

        public IWebApiProperty CalculationType
        {
            get { return GetProperty("CalculationType"); }
        }

        /// <summary>
        /// NumHydraulicFrac and the HydraulicFrac keys after it are independent lookups; the class
        /// does not relate the count to the other fracture values.
        /// </summary>
        public IWebApiProperty NumHydraulicFrac
        {
            get { return GetProperty("NumHydraulicFrac"); }
        }

        public IWebApiProperty HydraulicFracHalf
        {
            get { return GetProperty("HydraulicFracHalf"); }
        }

        public IWebApiProperty HydraulicFracWidth
        {
            get { return GetProperty("HydraulicFracWidth"); }
        }

        public IWebApiProperty HydraulicFracPerm
        {
            get { return GetProperty("HydraulicFracPerm"); }
        }

        public IWebApiProperty HydraulicFracPorosity
        {
            get { return GetProperty("HydraulicFracPorosity"); }
        }

        public IWebApiProperty HydraulicFracCompressibility
        {
            get { return GetProperty("HydraulicFracCompressibility"); }
        }

        public IWebApiProperty CalcSkin
        {
            get { return GetProperty("CalcSkin"); }
        }

        public IWebApiProperty ReservoirThickness
        {
            get { return GetProperty("ReservoirThickness"); }
        }

        public IWebApiProperty IsGasModel
        {
            get { return GetProperty("IsGasModel"); }
        }

        /// <summary>
        /// Spelled with an upper-case P in BubblePoint; the Darcy model asks for
        /// UseVogelBelowBubblepoint, so the two classes pass different strings.
        /// </summary>
        public IWebApiProperty UseVogelBelowBubblePoint
        {
            get { return GetProperty("UseVogelBelowBubblePoint"); }
        }

        public IWebApiProperty UseVogelWaterCutCorrection
        {
            get { return GetProperty("UseVogelWaterCutCorrection"); }
        }

        public IWebApiProperty FluidLink
        {
            get { return GetProperty("FluidLink"); }
        }

        

        #endregion

        /// <summary>
        /// Only forwards its arguments to WebApiType; this class adds no state, so every property
        /// reads through what the base constructor stored.
        /// </summary>
        public WebApiTrilinearTransientModel(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}

    }
}
