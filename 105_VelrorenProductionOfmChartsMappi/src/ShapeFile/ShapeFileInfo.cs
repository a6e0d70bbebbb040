using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeFile;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    /// <summary>
    /// ShapeFile Information model.
    /// </summary>
    public class ShapeFileInfo
    {
        /// <summary>
        /// List of columns from shapefiles collection (dbf) file.
        /// </summary>
        public OfmList<GeoShapeField> ShapeFields { get; set; }

        /// <summary>
        /// Shapefile file name.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Ofm custom converter.
        /// </summary>
        public OfmShapefileConverter ShapeConverter { get; set; }       
    }
}
