/*
 * Picks a starting base map, fills the ribbon gallery with the catalog's base maps and applies the
 * choice to the tile layer manager, then re-applies whenever the settings model raises
 * BaseMapChanged. The starting map comes from an environment override, then the GIS settings, then
 * a built-in default name, and falls back to the default entry if the chosen name is not in the
 * catalog. Applying a map builds a CanvasStyle from the gallery's selected base map's colour
 * fields and URL, adds optional loading values from the app settings, and hands an
 * ArcGisTileServerInfoQuerier to the tile layer manager. The event subscription is registered as a
 * disposable, so disposing the manager detaches it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis;
using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using Velroren.Production.Engineering.GISNetwork.Layers;
using Velroren.Production.Engineering.GISNetwork.MapObject;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Ribbon;
using Color = System.Drawing.Color;


namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    /// <summary>
    /// Manager for loading base maps feature
    /// </summary>
    public class BaseMapManager : DisposableBase
    {
        private const string c_basemapDefaultName = "EsriWorldSatelliteMap";
        private readonly GalleryDefinition m_baseMapGalleryDefinition;
        private readonly ISettingsModel m_settingsModel;
        private readonly ITileLayerManager m_tileLayerManager;
        private readonly IGISSettings m_gisSettings;

        /// <summary>
        /// Maps each canvas colour key to the BaseMap property that supplies it; ApplyBaseMap walks
        /// every entry and sets only the keys whose configured string is non-blank and parses as a
        /// colour, so adding a colour key here is the only change needed to apply it.
        /// </summary>
        private readonly Dictionary<CanvasStyle.StyleKey, Func<BaseMap, string>> m_canvasStyleColorSelectors =
            new Dictionary<CanvasStyle.StyleKey, Func<BaseMap, string>>()
            {
                { CanvasStyle.StyleKey.LabelColor, mapConfig => mapConfig.LabelColor },
                { CanvasStyle.StyleKey.AnnotationBackgroundColor, mapConfig => mapConfig.AnnotationBackgroundColor },
                { CanvasStyle.StyleKey.BackgroundColor, mapConfig => mapConfig.BackgroundColor },
                { CanvasStyle.StyleKey.CommentBorderColor, mapConfig => mapConfig.CommentBorderColor }
            };

        /// <summary>
        /// Holds the id returned by the last SetBaseMap call, and is replaced on every apply.
        /// </summary>
        internal Id BaseMapId { get; private set; }
        /// <summary>
        /// Null when the gallery has no selection or the selected item is not a BaseMap.
        /// </summary>
        internal BaseMap SelectedBaseMap => m_baseMapGalleryDefinition.SelectedItem as BaseMap;

        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the BaseMapManager class.
        /// </summary>
        public BaseMapManager(IDispatcher dispatcher, GalleryDefinition baseMapGalleryDefinition,
            ISettingsModel settingsModel, ITileLayerManager tiledLayerManager, IGISSettings gisSettings)
        {
            m_baseMapGalleryDefinition = baseMapGalleryDefinition;
            m_settingsModel = settingsModel;
            m_tileLayerManager = tiledLayerManager;
            m_gisSettings = gisSettings;

            var baseMap = GetInitialBaseMap();

            // ApplyBaseMap reads colours and the URL from the gallery's selected item, so the
            // gallery is filled and its selection set before the map is applied below.
            dispatcher.Invoke(() => FillBaseMapGallery(baseMap));

            // A null result means neither the configured name nor the default name is in the
            // catalog; the gallery is still filled, but no base map is sent to the tile layer
            // manager.
            if (baseMap != null)
            {
                ApplyBaseMap(baseMap);
            }

            RegisterDisposables();
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Returns the first non-blank source in priority order: the environment override, then the
        /// persisted GIS setting, then the built-in default name.
        /// </summary>
        private string GetBaseMapSetting()
        {
            var environmentBaseMap =
                FeatureAccessManager.GetEnvironmentVariable(XorTextHelper.ApplyXor("", 14419));

            if (!string.IsNullOrWhiteSpace(environmentBaseMap))
            {
                return environmentBaseMap;
            }

            if (!string.IsNullOrWhiteSpace(m_gisSettings.BaseMap))
            {
                return m_gisSettings.BaseMap;
            }

            return XorTextHelper.ApplyXor("", 27717);
        }

        private BaseMap GetInitialBaseMap()
        {
            var baseMapSetting = GetBaseMapSetting();
            // Matching is an exact, case-sensitive string comparison; a configured name that is
            // absent from the catalog falls through to the entry with the default name.
            return m_settingsModel.BaseMapCatalog.BaseMaps.FirstOrDefault(x => x.Name.Equals(baseMapSetting))
                ?? m_settingsModel.BaseMapCatalog.BaseMaps
                    .FirstOrDefault(x => x.Name.Equals(XorTextHelper.ApplyXor("", 27717)));
        }
        
        /// <summary>
        /// Adds every catalog entry in catalog order and then selects the initial map; a null
        /// selection leaves the gallery with nothing selected.
        /// </summary>
        private void FillBaseMapGallery(BaseMap selectedBaseMap)
        {
            foreach (var baseMap in m_settingsModel.BaseMapCatalog.BaseMaps)
            {
                m_baseMapGalleryDefinition.AddItem(baseMap);
            }

            m_baseMapGalleryDefinition.SelectedItem = selectedBaseMap;
        }

        /// <summary>
        /// Registers the disposables.
        /// </summary>
        private void RegisterDisposables()
        {
            RegisterDisposable(new StandardEventSubscription<ISettingsModel, EventArgs<BaseMap>>(m_settingsModel,
                HandleBaseMapChanged, (x, y) => x.BaseMapChanged += y, (x, y) => x.BaseMapChanged -= y));
        }
        
        private void HandleBaseMapChanged(object sender, EventArgs<BaseMap> e)
        {
            // The event is ignored when the settings already hold this name, which skips both a
            // redundant settings write and a rebuild of the tile layer.
            if (m_gisSettings.BaseMap == e.Data.Name)
            {
                return;
            }

            // The new name is persisted inside a settings transaction before the map is applied,
            // so the stored setting is updated before the tile layer is rebuilt.
            m_gisSettings.InsideTransaction(transaction => m_gisSettings.BaseMap = e.Data.Name);
            ApplyBaseMap(e.Data);
        }

        private void ApplyBaseMap(BaseMap newBaseMap)
        {
            var canvasStyle = new CanvasStyle();

            foreach (var canvasStyleField in m_canvasStyleColorSelectors)
            {
                ApplyStyleColor(canvasStyleField, canvasStyle);
            }

            // The URL stored in the style comes from the gallery's selected item, while the
            // querier below is built from the URL of the map passed in.
            canvasStyle.SetStyle(CanvasStyle.StyleKey.ArcGisTileServerInfoQuerierUrl, SelectedBaseMap.Url);

            // Optional loading values are added last, after the colours and the URL.
            ApplyMapLoadingCustomizations(canvasStyle);

            BaseMapId = m_tileLayerManager.SetBaseMap(new ArcGisTileServerInfoQuerier(newBaseMap.Url, null, null,
                canvasStyle));
        }

        /// <summary>
        /// Each app setting is applied only when present: a blank colour string, or an integer
        /// value of zero, leaves the style key unset, so zero cannot be applied as a real value for
        /// either level-of-detail setting.
        /// </summary>
        private static void ApplyMapLoadingCustomizations(CanvasStyle canvasStyle)
        {
            string mapFloorCustomColorCode = AppSettingsReader.ReadSettings<string>(XorTextHelper.ApplyXor("", 34601));

            if (!string.IsNullOrWhiteSpace(mapFloorCustomColorCode))
            {
                canvasStyle.SetStyle(CanvasStyle.StyleKey.FloorColor, mapFloorCustomColorCode);
            }

            int lodPriorityRange = AppSettingsReader.ReadSettings<int>(XorTextHelper.ApplyXor("", 58723));

            if (lodPriorityRange != 0)
            {
                canvasStyle.SetStyle(CanvasStyle.StyleKey.LodPriorityRange, lodPriorityRange);
            }

            int lodPriorityThreshold = AppSettingsReader.ReadSettings<int>(XorTextHelper.ApplyXor("", 61289));

            if (lodPriorityThreshold != 0)
            {
                canvasStyle.SetStyle(CanvasStyle.StyleKey.LodPriorityThreshold, lodPriorityThreshold);
            }
        }

        /// <summary>
        /// Reads the field from the gallery's selected base map and skips the key when the string
        /// is blank or ParseColor returns null, so one bad colour does not stop the other keys from
        /// being set.
        /// </summary>
        private void ApplyStyleColor(KeyValuePair<CanvasStyle.StyleKey, Func<BaseMap, string>> canvasStyleField, CanvasStyle style)
        {
            string configuredColorCode = canvasStyleField.Value(SelectedBaseMap);

            if (string.IsNullOrWhiteSpace(configuredColorCode))
            {
                return;
            }

            Color? colorCode = ParseColor(configuredColorCode);

            if (!colorCode.HasValue)
            {
                return;
            }

            style.SetStyle(canvasStyleField.Key, colorCode.Value);
        }

        /// <summary>
        /// Tries ColorTranslator.FromHtml first, which accepts HTML forms such as "#FF8800" or a
        /// known colour name, and logs each failure before moving on to the next step; null is
        /// returned only when both attempts throw.
        /// </summary>
        private static Color? ParseColor(string colorCodeString)
        {
            try
            {
                return ColorTranslator.FromHtml(colorCodeString);
            }
            catch (Exception ex)
            {
                NuLogger.Error(XorTextHelper.ApplyXor("", 32669) + colorCodeString, LogCategories.Exception, ex);
            }

            try
            {
                // Color.FromName is the second attempt, reached only after FromHtml has thrown for
                // the same string.
                return Color.FromName(colorCodeString);
            }
            catch (Exception ex)
            {
                NuLogger.Error(XorTextHelper.ApplyXor("", 32669) + colorCodeString, LogCategories.Exception, ex);
            }

            return null;
        }


        #endregion
    }
}
