using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
   /// <summary>
   /// The WebApiDownholeLocation data type describes the metadata for the DownholeLocation complex type.
   /// </summary>
   [ExcludeFromCodeCoverage]
   internal class WebApiDownholeLocation : WebApiType, IWebApiDownholeLocation
   {
      /// <summary>
      /// The uri for this data type.
      /// </summary>
      public const string ClassName = "metadata#DownholeLocation_2017.1";

      /// <summary>
      /// Gets a property definition for the "TopMeasuredDepth" property of the data type.
      /// </summary>
      public IWebApiProperty TopMeasuredDepth => GetProperty("TopMeasuredDepth");

      /// <summary>
      /// Gets a property definition for the "BottomMeasuredDepth" property of the data type.
      /// </summary>
      public IWebApiProperty BottomMeasuredDepth => GetProperty("BottomMeasuredDepth");

      /// <summary>
      /// Initializes a new WebApiDownholeLocation instance.
      /// </summary>
      public WebApiDownholeLocation(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
          : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
      {
      }
   }
}
