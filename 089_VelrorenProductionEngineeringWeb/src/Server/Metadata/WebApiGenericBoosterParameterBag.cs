using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
   /// <summary>
   /// The WebApiGenericBoosterParameterBag data type describes the metadata for the GenericBoosterParameterBag complex type.
   /// </summary>
   [ExcludeFromCodeCoverage]
   internal class WebApiGenericBoosterParameterBag : WebApiType, IWebApiGenericBoosterParameterBag
   {
      /// <summary>
      /// The uri for this data type.
      /// </summary>
      public const string ClassName = "metadata#GenericBoosterParameterBag_2017.1";

      /// <summary>
      /// Gets a property definition for the "Efficiency" property of the data type.
      /// </summary>
      public IWebApiProperty Efficiency => GetProperty("Efficiency");

      /// <summary>
      /// Gets a property definition for the "BoosterEfficiency" property of the data type.
      /// </summary>
      public IWebApiProperty BoosterEfficiency => GetProperty("BoosterEfficiency");

      /// <summary>
      /// Gets a property definition for the "Booster" property of the data type.
      /// </summary>
      public IWebApiProperty Booster => GetProperty("Booster");

      /// <summary>
      /// Initializes a new WebApiGenericBoosterParameterBag instance.
      /// </summary>
      public WebApiGenericBoosterParameterBag(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
          : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
      {
      }
   }
}
