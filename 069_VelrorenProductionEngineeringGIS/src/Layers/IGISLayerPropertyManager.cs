/*
 * Creates, lists, deletes and shows or hides GIS layer properties. A property is built either from
 * map service settings or from a shapefile path, and each creation path also takes a display order
 * value.
 */
using System.Collections.Generic;

using Velroren.Production.Engineering.GISNetwork.MapService;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Layers
{
    internal interface IGISLayerPropertyManager
    {
        GISLayerProperty Create( IMapServiceSettings mapServiceSettings, int displayOrder );

        GISLayerProperty CreateShapeFileLayerProperty( string shapeFileFullPath, int displayOrder );

        void Delete( GISLayerProperty gisLayerProperty );

        IEnumerable<GISLayerProperty> GetAll();

        void SetVisibility( GISLayerProperty gisLayerProperty, bool isVisible );
    }
}
