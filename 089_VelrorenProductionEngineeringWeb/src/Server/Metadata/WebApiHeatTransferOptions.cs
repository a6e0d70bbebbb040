/*
 * Presents the heat transfer options metadata type through five getters layered on WebApiType:
 * burial and film methods, a U-value multiplier, a hydrate subcooling switch and an active flag.
 * Each call delegates to the inherited GetProperty with a fixed key, and the class adds nothing
 * beyond these lookups.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{

    [ExcludeFromCodeCoverage] // generated code for low-level type represenation
    internal class WebApiHeatTransferOptions : WebApiType, IWebApiHeatTransferOptions
    {
         public const string ClassName = "metadata#HeatTransferOptions_2017.1";

         public IWebApiProperty BurialMethod { get { return GetProperty("BurialMethod"); } }

         public IWebApiProperty FilmMethod { get { return GetProperty("FilmMethod"); } }

         public IWebApiProperty UValueMultiplier { get { return GetProperty("UValueMultiplier"); } }

         public IWebApiProperty EnableHydrateSubcoolCalc { get { return GetProperty("EnableHydrateSubcoolCalc"); } }
        
         public IWebApiProperty IsActive { get { return GetProperty("IsActive"); } }

        /// <summary>
        /// Forwards every argument unchanged to WebApiType and does no validation at this level.
        /// </summary>
        public WebApiHeatTransferOptions(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
