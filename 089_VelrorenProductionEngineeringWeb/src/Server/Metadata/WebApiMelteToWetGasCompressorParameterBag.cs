using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
   /// <summary>
   /// The WebApiMelteToWetGasCompressorParameterBag data type describes the metadata for the MelteToWetGasCompressorParameterBag complex type.
   /// </summary>
   [ExcludeFromCodeCoverage]
   internal class WebApiMelteToWetGasCompressorParameterBag : WebApiType, IWebApiMelteToWetGasCompressorParameterBag
   {
      /// <summary>
      /// The uri for this data type.
      /// </summary>
      public const string ClassName = "metadata#MelteToWetGasCompressorParameterBag_2017.2";

      /// <summary>
      /// Gets a property definition for the "PumpModel" property of the data type.
      /// </summary>
      public IWebApiProperty PumpModel => GetProperty("PumpModel");

      /// <summary>
      /// Gets a property definition for the "NumberOfBoostersInParallel" property of the data type.
      /// </summary>
      public IWebApiProperty NumberOfBoostersInParallel => GetProperty("NumberOfBoostersInParallel");

      /// <summary>
      /// Gets a property definition for the "TuningFactor" property of the data type.
      /// </summary>
      public IWebApiProperty TuningFactor => GetProperty("TuningFactor");

      /// <summary>
      /// Gets a property definition for the "SpeedSetPoint" property of the data type.
      /// </summary>
      public IWebApiProperty SpeedSetPoint => GetProperty("SpeedSetPoint");

      /// <summary>
      /// Gets a property definition for the "RecirculationRate" property of the data type.
      /// </summary>
      public IWebApiProperty RecirculationRate => GetProperty("RecirculationRate");

      /// <summary>
      /// Gets a property definition for the "UpstreamCoolerModel" property of the data type.
      /// </summary>
      public IWebApiProperty UpstreamCoolerModel => GetProperty("UpstreamCoolerModel");

      /// <summary>
      /// Gets a property definition for the "UpstreamCoolerDuty" property of the data type.
      /// </summary>
      public IWebApiProperty UpstreamCoolerDuty => GetProperty("UpstreamCoolerDuty");

      /// <summary>
      /// Gets a property definition for the "DownstreamCoolerModel" property of the data type.
      /// </summary>
      public IWebApiProperty DownstreamCoolerModel => GetProperty("DownstreamCoolerModel");

      /// <summary>
      /// Gets a property definition for the "DownstreamCoolerDuty" property of the data type.
      /// </summary>
      public IWebApiProperty DownstreamCoolerDuty => GetProperty("DownstreamCoolerDuty");

      /// <summary>
      /// Gets a property definition for the "MaxTemperature" property of the data type.
      /// </summary>
      public IWebApiProperty MaxTemperature => GetProperty("MaxTemperature");

      /// <summary>
      /// Gets a property definition for the "Booster" property of the data type.
      /// </summary>
      public IWebApiProperty Booster => GetProperty("Booster");

      /// <summary>
      /// Initializes a new WebApiMelteToWetGasCompressorParameterBag instance.
      /// </summary>
      public WebApiMelteToWetGasCompressorParameterBag(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
          : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
      {
      }
   }
}
