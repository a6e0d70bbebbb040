using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
   /// <summary>
   /// The WebApiReciprocatingCompressorCatalogData data type describes the metadata for the ReciprocatingCompressorCatalogData complex type.
   /// </summary>
   [ExcludeFromCodeCoverage]
   internal class WebApiReciprocatingCompressorCatalogData : WebApiType, IWebApiReciprocatingCompressorCatalogData
   {
      /// <summary>
      /// The uri for this data type.
      /// </summary>
      public const string ClassName = "metadata#ReciprocatingCompressorCatalogData_2017.1";

      /// <summary>
      /// Gets a property definition for the "AbsMinSuctionPressure" property of the data type.
      /// </summary>
      public IWebApiProperty AbsMinSuctionPressure => GetProperty("AbsMinSuctionPressure");

      /// <summary>
      /// Gets a property definition for the "AbsMaxCapacity" property of the data type.
      /// </summary>
      public IWebApiProperty AbsMaxCapacity => GetProperty("AbsMaxCapacity");

      /// <summary>
      /// Gets a property definition for the "NumberStages" property of the data type.
      /// </summary>
      public IWebApiProperty NumberStages => GetProperty("NumberStages");

      /// <summary>
      /// Gets a property definition for the "InterstageTemperature" property of the data type.
      /// </summary>
      public IWebApiProperty InterstageTemperature => GetProperty("InterstageTemperature");

      /// <summary>
      /// Gets a property definition for the "Manufacturer" property of the data type.
      /// </summary>
      public IWebApiProperty Manufacturer => GetProperty("Manufacturer");

      /// <summary>
      /// Gets a property definition for the "Model" property of the data type.
      /// </summary>
      public IWebApiProperty Model => GetProperty("Model");

      /// <summary>
      /// Gets a property definition for the "BaseSpeed" property of the data type.
      /// </summary>
      public IWebApiProperty BaseSpeed => GetProperty("BaseSpeed");

      /// <summary>
      /// Gets a property definition for the "OperatingSpeed" property of the data type.
      /// </summary>
      public IWebApiProperty OperatingSpeed => GetProperty("OperatingSpeed");

      /// <summary>
      /// Gets a property definition for the "ShowPower" property of the data type.
      /// </summary>
      public IWebApiProperty ShowPower => GetProperty("ShowPower");

      /// <summary>
      /// Initializes a new WebApiReciprocatingCompressorCatalogData instance.
      /// </summary>
      public WebApiReciprocatingCompressorCatalogData(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
          : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
      {
      }
   }
}
