/*
 * Represents the multiphase flow correlation metadata type as six getters over WebApiType:
 * vertical and horizontal calibration operations, the correlation and its source, and friction and
 * holdup factors. Each getter reads its property through the inherited GetProperty with a literal
 * key on every access.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{

    [ExcludeFromCodeCoverage] // generated code for low-level type represenation
    internal class WebApiMultiPhaseFlowCorrelation : WebApiType, IWebApiMultiPhaseFlowCorrelation
    {
         public const string ClassName = "metadata#MultiPhaseFlowCorrelation_2017.1";

         /// <summary>
         /// The V and H prefixes appear in the key strings too, so renaming the member alone would
         /// not change what is fetched.
         /// </summary>
         public IWebApiProperty VModelCalibrationOperation { get { return GetProperty("VModelCalibrationOperation"); } }

         public IWebApiProperty HModelCalibrationOperation { get { return GetProperty("HModelCalibrationOperation"); } }

         public IWebApiProperty CorrelationSource { get { return GetProperty("CorrelationSource"); } }
        
         public IWebApiProperty Correlation { get { return GetProperty("Correlation"); } }

         public IWebApiProperty FrictionFactor { get { return GetProperty("FrictionFactor"); } }

         public IWebApiProperty HoldupFactor { get { return GetProperty("HoldupFactor"); } }

        public WebApiMultiPhaseFlowCorrelation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
