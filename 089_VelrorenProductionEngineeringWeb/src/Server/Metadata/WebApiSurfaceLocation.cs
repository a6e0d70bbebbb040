using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
   /// <summary>
   /// The WebApiSurfaceLocation data type describes the metadata for the SurfaceLocation complex type.
   /// </summary>
   [ExcludeFromCodeCoverage]
   internal class WebApiSurfaceLocation : WebApiType, IWebApiSurfaceLocation
   {
      /// <summary>
      /// The uri for this data type.
      /// </summary>
      public const string ClassName = "metadata#SurfaceLocation_2017.1";

      /// <summary>
      /// Gets a property definition for the "PhysicalLatitude" property of the data type.
      /// </summary>
      public IWebApiProperty PhysicalLatitude => GetProperty("PhysicalLatitude");

      /// <summary>
      /// Gets a property definition for the "PhysicalLongitude" property of the data type.
      /// </summary>
      public IWebApiProperty PhysicalLongitude => GetProperty("PhysicalLongitude");

      /// <summary>
      /// Gets a property definition for the "SchematicLatitude" property of the data type.
      /// </summary>
      public IWebApiProperty SchematicLatitude => GetProperty("SchematicLatitude");

      /// <summary>
      /// Gets a property definition for the "SchematicLongitude" property of the data type.
      /// </summary>
      public IWebApiProperty SchematicLongitude => GetProperty("SchematicLongitude");

      /// <summary>
      /// Gets a property definition for the "Height" property of the data type.
      /// </summary>
      public IWebApiProperty Height => GetProperty("Height");

      /// <summary>
      /// Initializes a new WebApiSurfaceLocation instance.
      /// </summary>
      public WebApiSurfaceLocation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
          : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
      {
      }
   }
}
