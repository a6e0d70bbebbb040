using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
   /// <summary>
   /// The WebApiGenericPump data type describes the metadata for a GenericPump resource.
   /// </summary>
   [ExcludeFromCodeCoverage]
   internal class WebApiGenericPump : WebApiType, IWebApiGenericPump
   {
      /// <summary>
      /// The uri for this data type.
      /// </summary>
      public const string ClassName = "metadata#GenericPump_2017.1";

      /// <summary>
      /// Gets a property definition for the "GenericPumpRoute" property of the data type.
      /// </summary>
      public IWebApiProperty GenericPumpRoute => GetProperty("GenericPumpRoute");

      /// <summary>
      /// Gets a property definition for the "Name" property of the data type.
      /// </summary>
      public IWebApiProperty Name => GetProperty("Name");

      /// <summary>
      /// Gets a property definition for the "IsActive" property of the data type.
      /// </summary>
      public IWebApiProperty IsActive => GetProperty("IsActive");

      /// <summary>
      /// Gets a property definition for the "WellString" property of the data type.
      /// </summary>
      public IWebApiProperty WellString => GetProperty("WellString");

      /// <summary>
      /// Gets a property definition for the "Location" property of the data type.
      /// </summary>
      public IWebApiProperty Location => GetProperty("Location");

      /// <summary>
      /// Gets a property definition for the "Network" property of the data type.
      /// </summary>
      public IWebApiProperty Network => GetProperty("Network");

      /// <summary>
      /// Gets a property definition for the "Efficiency" property of the data type.
      /// </summary>
      public IWebApiProperty Efficiency => GetProperty("Efficiency");

      /// <summary>
      /// Gets a property definition for the "Power" property of the data type.
      /// </summary>
      public IWebApiProperty Power => GetProperty("Power");

      /// <summary>
      /// Gets a property definition for the "Pressure" property of the data type.
      /// </summary>
      public IWebApiProperty Pressure => GetProperty("Pressure");

      /// <summary>
      /// Gets a property definition for the "PressureDifferential" property of the data type.
      /// </summary>
      public IWebApiProperty PressureDifferential => GetProperty("PressureDifferential");

      /// <summary>
      /// Gets a property definition for the "PressureRatio" property of the data type.
      /// </summary>
      public IWebApiProperty PressureRatio => GetProperty("PressureRatio");

      /// <summary>
      /// Gets a property definition for the "UseCurves" property of the data type.
      /// </summary>
      public IWebApiProperty UseCurves => GetProperty("UseCurves");

      /// <summary>
      /// Gets a property definition for the "CatalogData" property of the data type.
      /// </summary>
      public IWebApiProperty CatalogData => GetProperty("CatalogData");

      /// <summary>
      /// Initializes a new WebApiGenericPump instance.
      /// </summary>
      public WebApiGenericPump(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
          : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
      {
      }
   }
}
