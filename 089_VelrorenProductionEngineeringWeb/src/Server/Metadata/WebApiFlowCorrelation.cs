/*
 * Wraps a flow correlation metadata type as a WebApiType with one getter per property: swap angle,
 * vertical, horizontal and single-phase correlations, network, name and active flag. Every getter
 * does a fresh GetProperty lookup by a literal key, and the constructor hands its five arguments
 * straight to the base.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{

    [ExcludeFromCodeCoverage] // generated code for low-level type represenation
    internal class WebApiFlowCorrelation : WebApiType, IWebApiFlowCorrelation
    {
         public const string ClassName = "metadata#FlowCorrelation_2017.1";

         /// <summary>
         /// The key literal, not the C# member name, decides which property is fetched. Renaming a
         /// getter leaves the lookup as it is, but editing the string changes it.
         /// </summary>
         public IWebApiProperty SwapAngle { get { return GetProperty("SwapAngle"); } }

         public IWebApiProperty VerticalFlowCorrelation { get { return GetProperty("VerticalFlowCorrelation"); } }

         public IWebApiProperty HorizontalFlowCorrelation { get { return GetProperty("HorizontalFlowCorrelation"); } }

         public IWebApiProperty SinglePhaseFlowCorrelation { get { return GetProperty("SinglePhaseFlowCorrelation"); } }

         public IWebApiProperty Network { get { return GetProperty("Network"); } }
        
         public IWebApiProperty Name { get { return GetProperty("Name"); } }
        
         public IWebApiProperty IsActive { get { return GetProperty("IsActive"); } }

        public WebApiFlowCorrelation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
