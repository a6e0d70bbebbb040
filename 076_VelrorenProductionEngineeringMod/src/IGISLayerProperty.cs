/*
 * One map layer entry: display order, visibility, a Model link, and three typed property slots for
 * ArcGIS, shapefile and WMS. Nothing here requires that only one slot is set.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IGISLayerProperty
    {
        int DisplayOrder { get; set; }

        GISArcGISLayerProperty GISArcGISLayerProperty { get; set; }

        GISShapeFileLayerProperty GISShapeFileLayerProperty { get; set; }

        GISWMSLayerProperty GISWMSLayerProperty { get; set; }

        bool IsVisible { get; set; }

        Model Model { get; set; }
    }
}
