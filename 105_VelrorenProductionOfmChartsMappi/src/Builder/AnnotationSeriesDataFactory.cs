/*
 * Builds a shapefile converter for annotation series by pairing a shapefile location with a
 * database location; nothing is read or checked here.
 */
using System;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeFile;


namespace Velroren.Production.Ofm.Charts.Mapping.Builder
{
    public class AnnotationSeriesDataFactory : GeoSeriesDataFactory
    {
        public OfmShapefileConverter BuildSeriesData(Uri shapeSource, Uri databaseSource)
        {
          return new OfmShapefileConverter {ShapefileSource = shapeSource, DatabaseSource = databaseSource};
        }
    }
}
