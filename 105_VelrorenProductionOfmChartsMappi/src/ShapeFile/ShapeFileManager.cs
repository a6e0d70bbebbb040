/*
 * Caches shape file metadata per path behind a lazily created singleton. The first request for a
 * path opens the .shp file to list its usable fields and builds a converter pointing at the .shp
 * and .dbf files, then stores the result. Later requests for the same path return the stored
 * object. If building fails, the file is copied to a temporary unlocked location and the build is
 * retried against the copy.
 */
using System.Collections.Generic;

using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmShapeFile;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common;
using System;

namespace Velroren.Production.Ofm.Charts.Mapping.ShapeFile
{
    /// <summary>
    /// Shapefile constent manager singleton
    /// </summary>
    public class ShapeFileManager
    {
        /// <summary>
        /// Singleton instance access property
        /// </summary>
        public static ShapeFileManager Instance
        {
            get
            {
                // Lazy<T> created with only a factory is thread-safe by default, so a single
                // instance is created even if several threads ask at once.
                return Lazy.Value;
            }
        }

        /// <summary>
        /// Returns ShapeFileInfo object for a file path.
        /// </summary>
        /// <param name="filePath">Shapefile .shp file path without extension.</param>
        /// <returns>ShapeFileInfo object.</returns>
        public ShapeFileInfo GetShapeFileInfo(string filePath)
        {
            ShapeFileInfo shapeFileInfo;
            // Keys are the exact path string given, without extension, compared case-sensitively,
            // so differently spelled paths to one file get separate entries.
            if (shapeFileDictionary.TryGetValue(filePath, out shapeFileInfo) == false)
            {
                try
                {
                    shapeFileInfo = new ShapeFileInfo()
                    {
                        FileName = filePath,
                        ShapeFields = BuildShapfileFieldsList(filePath),
                        ShapeConverter = BuildOfmShapefileConverter(filePath),
                    };
                }
                catch (Exception)
                {
                    try
                    {
                        // In the fallback, FileName keeps the original path while the fields and
                        // the converter point at the copy.
                        string newLocation = MappingExtensions.CopyLockedFileToTemporaryUnlockFile(filePath);
                        shapeFileInfo = new ShapeFileInfo()
                        {
                            FileName = filePath,
                            ShapeFields = BuildShapfileFieldsList(newLocation),
                            ShapeConverter = BuildOfmShapefileConverter(newLocation)
                        };
                    }
                    catch(Exception ex)
                    {
                        // When both attempts fail, the error is shown and shapeFileInfo stays
                        // null. That null is still stored below, so later calls for this path
                        // return null without retrying.
                        OfmServices.MessageBoxService.ShowErrorDialog(ex.Message, "File Error");
                    }

                }
                this.shapeFileDictionary.Add(filePath, shapeFileInfo);
            }

            return shapeFileInfo;
        }

        private static OfmList<GeoShapeField> BuildShapfileFieldsList(string filePath)
        {
            ArcShapeFileDLL.ShapeFiles shapeFiles = new ArcShapeFileDLL.ShapeFiles();
            // Expects the path without extension; ".shp" is appended here.
            shapeFiles.OpenShape(filePath + ".shp", ArcShapeFileDLL.ShapeFiles.eNew.NOT_NEW);
            // The list starts with a "None" entry, followed only by fields whose FieldType is 10
            // or 19, in file order.
            OfmList<GeoShapeField> shapeGeoFields = new OfmList<GeoShapeField>()
            {
                new GeoShapeField()
                {
                    FieldName = "None",
                }
            };

            foreach(ArcShapeFileDLL.ShapeField shapeFileField in shapeFiles.ShapeFields)
            {
                if(shapeFileField.FieldType == 10 || shapeFileField.FieldType == 19)
                {
                    GeoShapeField field = new GeoShapeField()
                    {
                        FieldName = shapeFileField.FieldName,
                    };
                    shapeGeoFields.Add(field);
                }
            }

            shapeFiles.CloseShape();
            return shapeGeoFields;
        }      

        private static OfmShapefileConverter BuildOfmShapefileConverter(string filePath)
        {
            // UriKind.Absolute makes the Uri constructor throw for a relative path, which sends
            // GetShapeFileInfo into its fallback.
            Uri shapefile = new Uri(filePath + ".shp", UriKind.Absolute);
            Uri database = new Uri(filePath + ".dbf", UriKind.Absolute);

            return new OfmShapefileConverter()
            {
                ShapefileSource = shapefile,
                DatabaseSource = database,
            };
        }

        private readonly Dictionary<string, ShapeFileInfo> shapeFileDictionary = new Dictionary<string, ShapeFileInfo>();
        private static readonly System.Lazy<ShapeFileManager> Lazy = new System.Lazy<ShapeFileManager>(() => new ShapeFileManager());
    }
}
