/*
 * Gives typed access to the four properties of a coating heat transfer metadata type through named
 * getters layered on WebApiType. Each getter passes a fixed key to the inherited GetProperty on
 * every read and returns its result unchanged, so the class holds no state of its own.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{

    [ExcludeFromCodeCoverage] // generated code for low-level type represenation
    internal class WebApiCoatingHeatTransfer : WebApiType, IWebApiCoatingHeatTransfer
    {
         /// <summary>
         /// Because this value is const, it is copied into each referencing assembly at compile
         /// time, and callers keep the old text until they are rebuilt.
         /// </summary>
         public const string ClassName = "metadata#CoatingHeatTransfer_2017.1";

         public IWebApiProperty PipeHeatTransfer { get { return GetProperty("PipeHeatTransfer"); } }
        
         public IWebApiProperty Description { get { return GetProperty("Description"); } }
        
         public IWebApiProperty ThermalConductivity { get { return GetProperty("ThermalConductivity"); } }
        
         public IWebApiProperty Thickness { get { return GetProperty("Thickness"); } }

        public WebApiCoatingHeatTransfer(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
