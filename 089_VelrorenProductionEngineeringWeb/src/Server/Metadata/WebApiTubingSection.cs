/*
 * Exposes one metadata type's named properties as getters that each pass a fixed string key to the
 * inherited GetProperty lookup. Nothing is stored or computed here: each get repeats the lookup,
 * and the constructor only forwards its five arguments to WebApiType. The order of properties in
 * the class has no effect on lookups, since each key is requested on its own.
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
    internal class WebApiTubingSection : WebApiType, IWebApiTubingSection
    {

        public const string ClassName = "metadata#TubingSection_2017.1";

        #region Properties

        /// <summary>
        /// WellString, like Name and IsActive further down, uses the same literal as the tubing
        /// plug type, so both classes ask the base lookup for identical keys.
        /// </summary>
        public IWebApiProperty WellString
        {
            get { return GetProperty("WellString"); }
        }

        public IWebApiProperty IsFlowPresentInside
        {
            get { return GetProperty("IsFlowPresentInside"); }
        }

        public IWebApiProperty TopMeasuredDepth
        {
            get { return GetProperty("TopMeasuredDepth"); }
        }

        /// <summary>
        /// SectionType, Grade and Density are fetched as separate keys, with no check tying one to
        /// another.
        /// </summary>
        public IWebApiProperty SectionType
        {
            get { return GetProperty("SectionType"); }
        }

        public IWebApiProperty Grade
        {
            get { return GetProperty("Grade"); }
        }

        public IWebApiProperty Density
        {
            get { return GetProperty("Density"); }
        }

        public IWebApiProperty BoreholeDiameter
        {
            get { return GetProperty("BoreholeDiameter"); }
        }

        /// <summary>
        /// The cement and annulus keys are independent lookups; the class does not relate CementTop
        /// to TopMeasuredDepth or any other depth key.
        /// </summary>
        public IWebApiProperty CementTop
        {
            get { return GetProperty("CementTop"); }
        }

        public IWebApiProperty CementDensity
        {
            get { return GetProperty("CementDensity"); }
        }

        public IWebApiProperty AnnulusMaterialType
        {
            get { return GetProperty("AnnulusMaterialType"); }
        }

        public IWebApiProperty AnnulusMaterialDensity
        {
            get { return GetProperty("AnnulusMaterialDensity"); }
        }

        /// <summary>
        /// Three conductivity keys follow, each requested on its own; none is derived from another
        /// here.
        /// </summary>
        public IWebApiProperty ThermalConductivity
        {
            get { return GetProperty("ThermalConductivity"); }
        }

        public IWebApiProperty CementThermalConductivity
        {
            get { return GetProperty("CementThermalConductivity"); }
        }

        public IWebApiProperty FluidThermalConductivity
        {
            get { return GetProperty("FluidThermalConductivity"); }
        }

        public IWebApiProperty Name
        {
            get { return GetProperty("Name"); }
        }

        public IWebApiProperty IsActive
        {
            get { return GetProperty("IsActive"); }
        }

        public IWebApiProperty AnnulusFlow
        {
            get { return GetProperty("AnnulusFlow"); }
        }

        public IWebApiProperty InnerDiameter
        {
            get { return GetProperty("InnerDiameter"); }
        }

        public IWebApiProperty Length
        {
            get { return GetProperty("Length"); }
        }

        public IWebApiProperty Roughness
        {
            get { return GetProperty("Roughness"); }
        }

        public IWebApiProperty WallThickness
        {
            get { return GetProperty("WallThickness"); }
        }

        public IWebApiProperty CatalogName
        {
            get { return GetProperty("CatalogName"); }
        }

        public IWebApiProperty CatalogLabel
        {
            get { return GetProperty("CatalogLabel"); }
        }

        /// <summary>
        /// InnerPipeOutsideDiameter, OuterPipeInsideDiameter and OuterPipeWallThickness are plain
        /// lookups; the class does not compare them with InnerDiameter or WallThickness.
        /// </summary>
        public IWebApiProperty InnerPipeOutsideDiameter
        {
            get { return GetProperty("InnerPipeOutsideDiameter"); }
        }

        public IWebApiProperty OuterPipeInsideDiameter
        {
            get { return GetProperty("OuterPipeInsideDiameter"); }
        }

        public IWebApiProperty OuterPipeWallThickness
        {
            get { return GetProperty("OuterPipeWallThickness"); }
        }

        public IWebApiProperty HeatTransfer
        {
            get { return GetProperty("HeatTransfer"); }
        }

        

        #endregion

        /// <summary>
        /// Forwards all five arguments to WebApiType without checks; what happens on a null
        /// argument is up to the base constructor.
        /// </summary>
        public WebApiTubingSection(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}

    }
}
