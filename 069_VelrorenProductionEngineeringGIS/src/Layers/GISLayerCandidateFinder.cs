/*
 * Creates, lists, deletes and toggles the visibility of GIS layer property records held in the
 * model. Create picks a WMS or ArcGIS builder from the runtime type of the settings, checking WMS
 * first; shape files have their own method. Each builder creates the record and its type-specific
 * child through FacadeAccessor inside one model transaction. It also marks the layer visible and
 * stores the given display order. Delete and SetVisibility open their transaction on the layer
 * itself.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.GISNetwork.MapService;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Security;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;
using System.IO;
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;

namespace Velroren.Production.Engineering.GISNetwork.Layers
{
    /// <summary>
    /// Find the gis layer candidate from service/shapefiles based on gis layer property.
    /// </summary>
    internal class GISLayerCandidateFinder : IGISLayerPropertyManager
    {
        /// <summary>
        /// New records are created in this model's DataSource and linked back to it, and GetAll
        /// reads its layer collection.
        /// </summary>
        private readonly Velroren.Production.Engineering.Model.StandardDomain.Model _model;

        public GISLayerCandidateFinder(Velroren.Production.Engineering.Model.StandardDomain.Model model)
        {
            _model = model;
        }

        #region IGISLayerPropertyManager implementation

        /// <summary>
        /// Create GIS layer property.
        /// </summary>
        /// <param name="mapServiceSettings"></param>
        /// <param name="displayOrder"></param>
        /// <returns></returns>
        public GISLayerProperty Create(Velroren.Production.Engineering.GISNetwork.MapService.IMapServiceSettings mapServiceSettings, int displayOrder)
        {
            // WMS settings are tested before ArcGIS server settings, so an object matching both
            // types is built as a WMS layer.
            var wmsServiceSettings = mapServiceSettings as Velroren.Production.Engineering.GISNetwork.MapService.WmsMapServiceSettings;
            if (wmsServiceSettings != null)
            {
                return Create_(wmsServiceSettings, displayOrder);
            }

            var arcGisServiceSettings = mapServiceSettings as Velroren.Production.Engineering.GISNetwork.MapService.ServerSettings;
            if (arcGisServiceSettings != null)
            {
                return Create_(arcGisServiceSettings, displayOrder);
            }

            // Unsupported settings types are logged with their type name and return null, so
            // callers must handle a null layer. The argument itself must not be null, because
            // GetType is called on it.
            NuLogger.Error(GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 35689) + mapServiceSettings.GetType()?.ToString());
            return null;
        }
        
        /// <summary>
        /// Create ShapeFile gis layer property.
        /// </summary>
        /// <param name="shapeFileFullPath"></param>
        /// <param name="displayOrder"></param>
        /// <returns></returns>
        public GISLayerProperty CreateShapeFileLayerProperty(string shapeFileFullPath, int displayOrder)
        {
            // The lambda assigns newLayer inside the transaction, and the method reads it only
            // after InsideTransaction returns.
            GISLayerProperty newLayer = null;
            TransactionHelper.InsideTransaction(_model, transaction =>
            {
                // Create gis layer property.
                newLayer = FacadeAccessor.Create<GISLayerProperty>(_model.DataSource);

                // Create shape file gis layer property.
                newLayer.GISShapeFileLayerProperty = FacadeAccessor.Create<GISShapeFileLayerProperty>(_model.DataSource);
                // The full path is kept on the child record, while the layer name below takes only
                // the file name.
                newLayer.GISShapeFileLayerProperty.ShapeFilePath = shapeFileFullPath;
                newLayer.Model = _model;
                // For example, a path ending in data/roads.shp gives the name roads.shp.
                newLayer.Name = Path.GetFileName(shapeFileFullPath);
                newLayer.IsVisible = true;
                newLayer.DisplayOrder = displayOrder;
            });

            return newLayer;
        }

        /// <summary>
        /// Delete gis layer.
        /// </summary>
        /// <param name="gisLayerProperty"></param>
        public void Delete(GISLayerProperty gisLayerProperty)
        {
            // Unlike the create methods, this opens the transaction on the layer rather than on
            // the model.
            TransactionHelper.InsideTransaction(gisLayerProperty, tn =>
            {
                FacadeAccessor.Delete(gisLayerProperty);
            });
        }

        /// <summary>
        /// Get all the gis layer properties.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<GISLayerProperty> GetAll()
        {
            // Returns the model's collection as is, with no filtering and no ordering by
            // DisplayOrder.
            return _model.GISLayerProperties;
        }

        /// <summary>
        /// Set visibility for gis layer property.
        /// </summary>
        /// <param name="gisLayerProperty"></param>
        public void SetVisibility(GISLayerProperty gisLayerProperty, bool isVisible)
        {
            TransactionHelper.InsideTransaction(gisLayerProperty, tn =>
            {
                // Only the visibility flag changes; the display order and the type-specific child
                // are untouched.
                gisLayerProperty.IsVisible = isVisible;
            });  
        }
        #endregion

        /// <summary>
        /// Create gis layer.
        /// </summary>
        /// <param name="arcGisServiceSettings"></param>
        /// <param name="displayOrder"></param>
        /// <returns></returns>
        private GISLayerProperty Create_(Velroren.Production.Engineering.GISNetwork.MapService.ServerSettings arcGisServiceSettings, int displayOrder)
        {
            GISLayerProperty newLayer = null;
            TransactionHelper.InsideTransaction(_model, transaction =>
            {
                // Create gis layer property.
                newLayer = FacadeAccessor.Create<GISLayerProperty>(_model.DataSource);
                newLayer.Model = _model;

                // Create arcgis gis layer property.
                newLayer.GISArcGISLayerProperty = FacadeAccessor.Create<GISArcGISLayerProperty>(_model.DataSource);
                // This overload assigns only the ArcGIS child; the WMS overload and the shape-file
                // method each fill their own child instead.
                GISArcGISLayerProperty arcGISLayerProperty = newLayer.GISArcGISLayerProperty;
                arcGISLayerProperty.URL = arcGisServiceSettings.Url;
                arcGISLayerProperty.Username = arcGisServiceSettings.User;
                // A null, empty or whitespace password is stored as an empty string. Any other
                // password is wrapped in a SecureString, encrypted by DefaultCryptoServiceProvider
                // with a key taken from the helper, and turned back into a plain string. The value
                // kept in unSecurePassword is therefore the encrypted text.
                var unSecurePassword = string.IsNullOrWhiteSpace(arcGisServiceSettings.Password) ? string.Empty :
                    SecureStringUtility.ConvertToUNSecureString(DefaultCryptoServiceProvider.Encrypt(SecureStringUtility.ConvertToSecureString(arcGisServiceSettings.Password), GeographicalNetwork.Views.XorTextHelper.ApplyXor("", 44243)));
                // LayerFactory.CreateArcGisLayer decrypts this value with the same helper-derived
                // key, so the two calls must change together.
                arcGISLayerProperty.Password = unSecurePassword;
                newLayer.Name = arcGisServiceSettings.Name;
                newLayer.IsVisible = true;
                newLayer.DisplayOrder = displayOrder;
            });

            return newLayer;
        }

        /// <summary>
        /// Create wms gis layer.
        /// </summary>
        /// <param name="wmsServiceSettings"></param>
        /// <param name="displayOrder"></param>
        /// <returns></returns>
        private GISLayerProperty Create_(Velroren.Production.Engineering.GISNetwork.MapService.WmsMapServiceSettings wmsServiceSettings, int displayOrder)
        {
            GISLayerProperty newLayer = null;
            TransactionHelper.InsideTransaction(_model, transaction =>
            {
                // Create gis layer property and wms gis layer property.
                newLayer = FacadeAccessor.Create<GISLayerProperty>(_model.DataSource);
                newLayer.Model = _model;
                newLayer.GISWMSLayerProperty = FacadeAccessor.Create<GISWMSLayerProperty>(_model.DataSource);
                GISWMSLayerProperty gisWMSLayerProperty = newLayer.GISWMSLayerProperty;
                // The WMS fields are copied one to one from the settings. WmsQueryBuilder later
                // reads URL, ServerVersion, Format, CRS and Layers from this record when it builds
                // requests.
                gisWMSLayerProperty.URL = wmsServiceSettings.Url;
                gisWMSLayerProperty.CRS = wmsServiceSettings.CrsId;
                gisWMSLayerProperty.Format = wmsServiceSettings.Format;
                gisWMSLayerProperty.Layers = wmsServiceSettings.Layers;
                gisWMSLayerProperty.ServerVersion = wmsServiceSettings.Version;
                newLayer.Name = wmsServiceSettings.Name;
                newLayer.IsVisible = true;
                newLayer.DisplayOrder = displayOrder;
            });

            return newLayer;
        }
   }
}
