/*
 * Implements the label-styling and layer-selection members of IMap on the Map class. Each label
 * method takes an untyped layer, tests it against ShapeRecordSetGraphicLayer,
 * SpatialFileGraphicLayer and WrapperSetGraphicLayer in that order, and hands the matching layer's
 * LabelRenderer to a RendererHelper getter or setter. Setters then assign LabelRenderer back to
 * itself after the helper has changed it. A null or unsupported layer skips every branch and gets
 * the method's starting value. Field-name methods use the layer's data set, and the selection
 * members read and write ActiveLayer and the backing fields for edited layer, selectable names and
 * the selected-equals-edited flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Controls.Primitives;
using ESRI.ArcGIS.Client.Bing;
using ESRI.ArcGIS.Client.Symbols;
using ESRI.ArcGIS.Client.Toolkit;
using ESRI.ArcGIS.Client.Toolkit.DataSources;
using ESRI.ArcGIS.Client.Tasks;
using Velroren.Production.Gis.ArcGisWpf.Layer;
using Velroren.Production.Gis.ArcGisWpf.Utilities;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Map;
using Velroren.Production.Gis.Renderer;
using Point = System.Windows.Point;

namespace Velroren.Production.Gis.ArcGisWpf.Map
{
    internal partial class Map : IMap
    {
        #region label
        /// <summary>
        /// Returns what RendererHelper.SetLabelColor reports, or false when the layer is null or
        /// none of the three types. The renderer is passed without a null check, so a layer with no
        /// LabelRenderer is handled by RendererHelper, not here.
        /// </summary>
        public bool SetLabelColor(object layer, System.Drawing.Color color)
        {
            bool result = false;
           
            // The branches differ only in the cast. A new labelable layer type must be added to
            // every method in this region, or it gets silent defaults.
            if (layer is ShapeRecordSetGraphicLayer)
            {
                var l = (layer as ShapeRecordSetGraphicLayer);
                result = RendererHelper.SetLabelColor(l.LabelRenderer, color);
                // This runs after the helper call, so any repaint it triggers sees the new colour.
                // Moving it above the helper call would redraw with the old values.
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            else if (layer is SpatialFileGraphicLayer)
            {
                var l = (layer as SpatialFileGraphicLayer);
                result = RendererHelper.SetLabelColor(l.LabelRenderer, color);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            else if (layer is WrapperSetGraphicLayer)
            {
                var l = (layer as WrapperSetGraphicLayer);
                result = RendererHelper.SetLabelColor(l.LabelRenderer, color);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            return result;
        }

        /// <summary>
        /// Same dispatch as SetLabelColor, using RendererHelper.SetLabelHaloColor. It returns false
        /// for null or unsupported layers.
        /// </summary>
        public bool SetLabelHaloColor(object layer, System.Drawing.Color color)
        {
            bool result = false;

            if (layer is ShapeRecordSetGraphicLayer)
            {
                var l = (layer as ShapeRecordSetGraphicLayer);
                result = RendererHelper.SetLabelHaloColor(l.LabelRenderer, color);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            else if (layer is SpatialFileGraphicLayer)
            {
                var l = (layer as SpatialFileGraphicLayer);
                result = RendererHelper.SetLabelHaloColor(l.LabelRenderer, color);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            else if (layer is WrapperSetGraphicLayer)
            {
                var l = (layer as WrapperSetGraphicLayer);
                result = RendererHelper.SetLabelHaloColor(l.LabelRenderer, color);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            return result;
        }

        /// <summary>
        /// This is the only label getter that checks LabelRenderer for null before calling
        /// RendererHelper. A supported layer with no renderer reports false, the same as an
        /// unsupported layer.
        /// </summary>
        public bool GetLabelHalo(object layer)
        {
            bool result = false;

            if (layer is ShapeRecordSetGraphicLayer)
            {
                var l = (layer as ShapeRecordSetGraphicLayer);
                if (l.LabelRenderer != null)
                {
                    result = RendererHelper.GetLabelHalo(l.LabelRenderer);
                }
            }
            else if (layer is SpatialFileGraphicLayer)
            {
                var l = (layer as SpatialFileGraphicLayer);
                if (l.LabelRenderer != null)
                {
                    result = RendererHelper.GetLabelHalo(l.LabelRenderer);
                }
            }
            else if (layer is WrapperSetGraphicLayer)
            {
                var l = (layer as WrapperSetGraphicLayer);
                if (l.LabelRenderer != null)
                {
                    result = RendererHelper.GetLabelHalo(l.LabelRenderer);
                }
            }
            return result;
        }

        /// <summary>
        /// The result reports whether RendererHelper applied the halo flag. It stays false for null
        /// or unsupported layers, and the layer is not reassigned in that case.
        /// </summary>
        public bool SetLabelHalo(object layer, bool halo)
        {
            bool result = false;

            if (layer is ShapeRecordSetGraphicLayer)
            {
                var l = (layer as ShapeRecordSetGraphicLayer);
                result = RendererHelper.SetLabelHalo(l.LabelRenderer, halo);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            else if (layer is SpatialFileGraphicLayer)
            {
                var l = (layer as SpatialFileGraphicLayer);
                result = RendererHelper.SetLabelHalo(l.LabelRenderer, halo);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            else if (layer is WrapperSetGraphicLayer)
            {
                var l = (layer as WrapperSetGraphicLayer);
                result = RendererHelper.SetLabelHalo(l.LabelRenderer, halo);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            return result;
        }

        /// <summary>
        /// An unsupported or null layer returns the ResourceEnumConverter text for
        /// LabelFontStyle.Normal, not the enum name. A supported layer returns whatever string
        /// RendererHelper.GetLabelFontStyle produces, with no null check on the renderer.
        /// </summary>
        public string GetLabelFontStyle(object layer)
        {
            string result = ResourceEnumConverter.GetLocalizedEnumValueText(LabelFontStyle.Normal);

            if (layer is ShapeRecordSetGraphicLayer)
            {
                var l = (layer as ShapeRecordSetGraphicLayer);
                result = RendererHelper.GetLabelFontStyle(l.LabelRenderer);
            }
            else if (layer is SpatialFileGraphicLayer)
            {
                var l = (layer as SpatialFileGraphicLayer);
                result = RendererHelper.GetLabelFontStyle(l.LabelRenderer);
            }
            else if (layer is WrapperSetGraphicLayer)
            {
                var l = (layer as WrapperSetGraphicLayer);
                result = RendererHelper.GetLabelFontStyle(l.LabelRenderer);
            }
            return result;
        }

        /// <summary>
        /// The getter returns a string but this setter takes the LabelFontStyle enum. To round-trip
        /// a value read from GetLabelFontStyle, the caller must map the text back to the enum
        /// first.
        /// </summary>
        public bool SetLabelFontStyle(object layer, LabelFontStyle fontStyle)
        {
            bool result = false;

            if (layer is ShapeRecordSetGraphicLayer)
            {
                var l = (layer as ShapeRecordSetGraphicLayer);
                result = RendererHelper.SetLabelFontStyle(l.LabelRenderer, fontStyle);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            else if (layer is SpatialFileGraphicLayer)
            {
                var l = (layer as SpatialFileGraphicLayer);
                result = RendererHelper.SetLabelFontStyle(l.LabelRenderer, fontStyle);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            else if (layer is WrapperSetGraphicLayer)
            {
                var l = (layer as WrapperSetGraphicLayer);
                result = RendererHelper.SetLabelFontStyle(l.LabelRenderer, fontStyle);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            return result;
        }

        /// <summary>
        /// Unlike the style and placement getters, this starts from null. An unsupported layer
        /// therefore gives null, not a default font name.
        /// </summary>
        public string GetLabelFontName(object layer)
        {
            string result = null;

            if (layer is ShapeRecordSetGraphicLayer)
            {
                var l = (layer as ShapeRecordSetGraphicLayer);
                result = RendererHelper.GetLabelFontName(l.LabelRenderer);
            }
            else if (layer is SpatialFileGraphicLayer)
            {
                var l = (layer as SpatialFileGraphicLayer);
                result = RendererHelper.GetLabelFontName(l.LabelRenderer);
            }
            else if (layer is WrapperSetGraphicLayer)
            {
                var l = (layer as WrapperSetGraphicLayer);
                result = RendererHelper.GetLabelFontName(l.LabelRenderer);
            }
            return result;
        }

        public bool SetLabelFontName(object layer, string name)
        {
            bool result = false;

            if (layer is ShapeRecordSetGraphicLayer)
            {
                var l = (layer as ShapeRecordSetGraphicLayer);
                result = RendererHelper.SetLabelFontName(l.LabelRenderer, name);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            else if (layer is SpatialFileGraphicLayer)
            {
                var l = (layer as SpatialFileGraphicLayer);
                result = RendererHelper.SetLabelFontName(l.LabelRenderer, name);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            else if (layer is WrapperSetGraphicLayer)
            {
                var l = (layer as WrapperSetGraphicLayer);
                result = RendererHelper.SetLabelFontName(l.LabelRenderer, name);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            return result;
        }

        /// <summary>
        /// Reads ShapeType from the layer itself rather than its renderer, so it works even when no
        /// label renderer is set. Null or unsupported layers give ShapeType.Null.
        /// </summary>
        public Velroren.Production.Gis.Data.ShapeType GetLayerShapeType(object layer)
        {
            var result = Velroren.Production.Gis.Data.ShapeType.Null;
            if (layer != null)
            {
                if (layer is ShapeRecordSetGraphicLayer)
                {
                    var l = (layer as ShapeRecordSetGraphicLayer);
                    result = l.ShapeType;
                }
                else if (layer is SpatialFileGraphicLayer)
                {
                    var l = (layer as SpatialFileGraphicLayer);
                    result = l.ShapeType;
                }
                else if (layer is WrapperSetGraphicLayer)
                {
                    var l = (layer as WrapperSetGraphicLayer);
                    result = l.ShapeType;
                }
            }
            return result;
        }

        /// <summary>
        /// The fallback is PointPlacement.Center.ToString(), which is "Center". It is used only
        /// when the layer matches none of the three types.
        /// </summary>
        public string GetLabelPlacement(object layer)
        {
            string result = PointPlacement.Center.ToString();

            if (layer is ShapeRecordSetGraphicLayer)
            {
                var l = (layer as ShapeRecordSetGraphicLayer);
                result = RendererHelper.GetLabelPlacement(l.LabelRenderer);
            }
            else if (layer is SpatialFileGraphicLayer)
            {
                var l = (layer as SpatialFileGraphicLayer);
                result = RendererHelper.GetLabelPlacement(l.LabelRenderer);
            }
            else if (layer is WrapperSetGraphicLayer)
            {
                var l = (layer as WrapperSetGraphicLayer);
                result = RendererHelper.GetLabelPlacement(l.LabelRenderer);
            }
            return result;
        }

        /// <summary>
        /// The placement string goes to RendererHelper unchanged, so any parsing or rejection of
        /// unknown text happens there. The boolean result carries that outcome.
        /// </summary>
        public bool SetLabelPlacement(object layer, string placement)
        {
            bool result = false;

            if (layer is ShapeRecordSetGraphicLayer)
            {
                var l = (layer as ShapeRecordSetGraphicLayer);
                result = RendererHelper.SetLabelPlacement(l.LabelRenderer, placement);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            else if (layer is SpatialFileGraphicLayer)
            {
                var l = (layer as SpatialFileGraphicLayer);
                result = RendererHelper.SetLabelPlacement(l.LabelRenderer, placement);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            else if (layer is WrapperSetGraphicLayer)
            {
                var l = (layer as WrapperSetGraphicLayer);
                result = RendererHelper.SetLabelPlacement(l.LabelRenderer, placement);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            return result;
        }

        /// <summary>
        /// Unsupported layers give 0.0, which a caller cannot tell apart from a supported layer
        /// whose offset really is zero.
        /// </summary>
        public double GetLabelOffset(object layer)
        {
            double result = 0.0;

            if (layer is ShapeRecordSetGraphicLayer)
            {
                var l = (layer as ShapeRecordSetGraphicLayer);
                result = RendererHelper.GetLabelOffset(l.LabelRenderer);
            }
            else if (layer is SpatialFileGraphicLayer)
            {
                var l = (layer as SpatialFileGraphicLayer);
                result = RendererHelper.GetLabelOffset(l.LabelRenderer);
            }
            else if (layer is WrapperSetGraphicLayer)
            {
                var l = (layer as WrapperSetGraphicLayer);
                result = RendererHelper.GetLabelOffset(l.LabelRenderer);
            }
            return result;
        }

        /// <summary>
        /// Same pattern as the other setters. The offset is forwarded as-is with no range check
        /// here, and the layer is reassigned to itself afterwards.
        /// </summary>
        public bool SetLabelOffset(object layer, double offset)
        {
            bool result = false;

            if (layer is ShapeRecordSetGraphicLayer)
            {
                var l = (layer as ShapeRecordSetGraphicLayer);
                result = RendererHelper.SetLabelOffset(l.LabelRenderer, offset);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            else if (layer is SpatialFileGraphicLayer)
            {
                var l = (layer as SpatialFileGraphicLayer);
                result = RendererHelper.SetLabelOffset(l.LabelRenderer, offset);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            else if (layer is WrapperSetGraphicLayer)
            {
                var l = (layer as WrapperSetGraphicLayer);
                result = RendererHelper.SetLabelOffset(l.LabelRenderer, offset);
                l.LabelRenderer = l.LabelRenderer; // force repaint
            }
            return result;
        }

        public void SetMinScale(object layer, string scale)
        {
        }

        public void SetMaxScale(object layer, string scale)
        {
        }

        public void RemoveMinMaxScale(object olayer)
        {
        }

        /// <summary>
        /// For a ShapeRecordSet layer, the list from GetStandardFieldNames replaces the fresh empty
        /// list. The other two types fill the fresh list from their Fields collections.
        /// </summary>
        public List<string> GetStandardFieldNames(object olayer)
        {
            var result = new List<string>();
            if (olayer is ShapeRecordSetGraphicLayer)
            {
                var l = olayer as ShapeRecordSetGraphicLayer;
                result = l.ShapeRecordSet.GetStandardFieldNames();
            }
            else if (olayer is SpatialFileGraphicLayer)
            {

                var l = olayer as SpatialFileGraphicLayer;
                // A SpatialFile layer with no SpatialFileSet yields an empty list rather than
                // null.
                if (l.SpatialFileSet != null)
                {

                    // Names are added in the order Fields enumerates them, and duplicates are
                    // kept.
                    foreach (var f in l.SpatialFileSet.Fields)
                    {
                        result.Add(f.Name);
                    }
                }
            }
            else if (olayer is WrapperSetGraphicLayer)
            {
                var l = olayer as WrapperSetGraphicLayer;
                // Unlike the SpatialFile branch, WrapperSet is read without a null check.
                foreach (var f in l.WrapperSet.Fields)
                {
                    result.Add(f.Name);
                }
            }
            return result;
        }

        /// <summary>
        /// Each branch returns the data set's own labeled-field list. An empty list comes back only
        /// for unsupported layers or a SpatialFile layer without a SpatialFileSet.
        /// </summary>
        public List<string> GetLabeledFieldNames(object olayer)
        {
            var result = new List<string>();
            if (olayer is ShapeRecordSetGraphicLayer)
            {
                var l = olayer as ShapeRecordSetGraphicLayer;
                result = l.ShapeRecordSet.GetLabeledFieldNames();
            }
            else if (olayer is SpatialFileGraphicLayer)
            {
                var l = olayer as SpatialFileGraphicLayer;
                if (l.SpatialFileSet != null)
                {
                    result = l.SpatialFileSet.GetLabeledFieldNames();
                }
            }
            else if (olayer is WrapperSetGraphicLayer)
            {
                var l = olayer as WrapperSetGraphicLayer;
                result = l.WrapperSet.GetLabeledFieldNames();
            }
            return result;
        }

        /// <summary>
        /// Like the getters, this ignores a missing SpatialFileSet. Unsupported layer
        /// types are ignored silently.
        /// </summary>
        public void SetLabeledFieldNames(object olayer, List<string> labeledFieldNames)
        {
            if (olayer is ShapeRecordSetGraphicLayer)
            {
                var l = olayer as ShapeRecordSetGraphicLayer;
                // The caller's list is handed over directly with no copy made here. Each branch
                // returns at once, so at most one data set is updated.
                l.ShapeRecordSet.SetLabeledFieldNames(labeledFieldNames);
                return;
            }
            if (olayer is SpatialFileGraphicLayer)
            {
                var l = olayer as SpatialFileGraphicLayer;
                if (l.SpatialFileSet != null)
                {
                    l.SpatialFileSet.SetLabeledFieldNames(labeledFieldNames);
                }
                return;
            }
            if (olayer is WrapperSetGraphicLayer)
            {
                var l = olayer as WrapperSetGraphicLayer;
                l.WrapperSet.SetLabeledFieldNames(labeledFieldNames);
                return;
            }
        }
        #endregion

        #region IMap

        public void SelectLayer(string name)
        {
            // MapUtilities.GetLayer resolves the name against _esriMap. Whatever it returns is
            // routed through the object overload below.
            var layer = MapUtilities.GetLayer(_esriMap, name);
            // The cast to object makes the call go to the object overload rather than back into
            // this string overload.
            this.SelectLayer((object)layer);
        }

        /// <summary>
        /// Anything that is not an ESRI Layer, including null, leaves ActiveLayer as it was. No
        /// selection event is raised here.
        /// </summary>
        public void SelectLayer(object layer)
        {
            var l = layer as ESRI.ArcGIS.Client.Layer;
            if (l != null)
            {
                ActiveLayer = l;
            }
        }

        /// <summary>
        /// Exposes ActiveLayer typed as object, so callers must cast to an ESRI Layer to use it.
        /// </summary>
        public object SelectedLayer 
        { 
            get { return ActiveLayer; }
        }

        /// <summary>
        /// Only code in this assembly can assign the edited layer. Other callers see it read-only
        /// through IMap.
        /// </summary>
        public object EditedLayer
        {
            get { return _editedLayer; }
            internal set { _editedLayer = value; }
        }

        /// <summary>
        /// Returns the active layer's ID, or null when no layer is selected.
        /// </summary>
        public string SelectedLayerName
        {
            get
            {
                string result = null;
                if (ActiveLayer != null)
                {
                    result = ActiveLayer.ID;
                }
                return result;
            }
        }

        /// <summary>
        /// A null assignment is ignored, so once a list is stored this property cannot be reset to
        /// null. The list is stored by reference, so later changes to the caller's list show
        /// through here.
        /// </summary>
        public List<string> SelectableLayerNames
        {
            get { return _selectableLayerNames; }
            set
            {
                if (value != null)
                {
                    _selectableLayerNames = value;
                }
            }
        }

        /// <summary>
        /// A plain flag with no side effects. Setting it does not change ActiveLayer or
        /// EditedLayer.
        /// </summary>
        public bool SelectedEqualsEdited
        {
            get { return _selectedEqualsEdited; }
            set { _selectedEqualsEdited = value; }
        }

        /// <summary>
        /// Each of these events carries its data in StringEventArgs. SelectLayer above changes
        /// ActiveLayer without raising OnMapLayerSelected.
        /// </summary>
        public event EventHandler<StringEventArgs> OnMapLayerSelected;

        public event EventHandler<StringEventArgs> OnMapLayerMoved;

        public event EventHandler<StringEventArgs> OnMapLayerUnSelected;

        public event EventHandler<StringEventArgs> OnMapLayerAdded;

        #endregion
    }
}
