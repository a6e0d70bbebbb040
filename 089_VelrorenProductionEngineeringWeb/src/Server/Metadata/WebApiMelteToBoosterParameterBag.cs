using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
   /// <summary>
   /// The WebApiMelteToBoosterParameterBag data type describes the metadata for the MelteToBoosterParameterBag complex type.
   /// </summary>
   [ExcludeFromCodeCoverage]
   internal class WebApiMelteToBoosterParameterBag : WebApiType, IWebApiMelteToBoosterParameterBag
   {
      /// <summary>
      /// The uri for this data type.
      /// </summary>
      public const string ClassName = "metadata#MelteToBoosterParameterBag_2017.1";

      /// <summary>
      /// Gets a property definition for the "PumpModel" property of the data type.
      /// </summary>
      public IWebApiProperty PumpModel => GetProperty("PumpModel");

      /// <summary>
      /// Gets a property definition for the "PumpDataFile" property of the data type.
      /// </summary>
      public IWebApiProperty PumpDataFile => GetProperty("PumpDataFile");

      /// <summary>
      /// Gets a property definition for the "TuningFactor" property of the data type.
      /// </summary>
      public IWebApiProperty TuningFactor => GetProperty("TuningFactor");

      /// <summary>
      /// Gets a property definition for the "SpeedLimit" property of the data type.
      /// </summary>
      public IWebApiProperty SpeedLimit => GetProperty("SpeedLimit");

      /// <summary>
      /// Gets a property definition for the "NumberOfBoostersInParallel" property of the data type.
      /// </summary>
      public IWebApiProperty NumberOfBoostersInParallel => GetProperty("NumberOfBoostersInParallel");

      /// <summary>
      /// Gets a property definition for the "RecirculationFlowRate" property of the data type.
      /// </summary>
      public IWebApiProperty RecirculationFlowRate => GetProperty("RecirculationFlowRate");

      /// <summary>
      /// Gets a property definition for the "Booster" property of the data type.
      /// </summary>
      public IWebApiProperty Booster => GetProperty("Booster");

      /// <summary>
      /// Initializes a new WebApiMelteToBoosterParameterBag instance.
      /// </summary>
      public WebApiMelteToBoosterParameterBag(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
          : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
      {
      }
   }
}
