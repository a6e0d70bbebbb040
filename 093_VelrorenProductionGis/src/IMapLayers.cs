using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Linq;
using System.Windows.Documents;
using System.Windows.Controls;
using System.IO;
using System.Windows.Threading;

using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Map;
using Velroren.Production.Gis.Toc;



using System.Drawing;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// MapLayers Interface defines functions that manage the main tasks related to layers.
    ///
    /// The object is created at map component creation time and is available as a property of the map component.
    /// </summary>
    [ComVisible(false)]
    public interface IMapLayers
    {
        #region Layers Main
        /// <summary>
        /// Adds a layer to the map.
        /// 
        /// The file parameter should contain the file path of a File Base data set format file.
        /// 
        /// Supported File Base formats include OFF, Log ASCII and Values format. This may be suffixed with a geometry type if required.
        /// </summary>
        /// <param name="filePath">a file, in File Base data format..</param>
        bool AddLayer(string filePath);

        /// <summary>
        /// Move the given layer in the given direction.
        /// 
        /// The direction of movement is defined in addition to a destination layer.
        /// The destination layer defines the layer over which the said layer is to be moved.
        /// </summary>
        /// <param name="layer">layer to be moved.</param>
        /// <param name="type">enum to define the position to which the layer to be moved.</param>
        bool MoveLayer(object layer, MoveLayerPositionType type);

        /// <summary>
        /// Moves the layer to a specific spot in the list of layers.
        /// 
        /// The top of the list of layers is the index 1.
        /// </summary>
        /// <param name="layer">layer to move.</param>
        /// <param name="index">index number</param>
        /// <returns>returns true id moved.</returns>
        bool MoveLayer(object layer, int index);

        /// <summary>
        /// Deletes a layer from the map.
        /// 
        /// The layer is specified by name.
        /// </summary>
        /// <param name="layerName">layer name.</param>
        bool DeleteLayer(string layerName);

        /// <summary>
        /// Deletes a layer from the map.
        /// 
        /// The layer is specified by object.
        /// </summary>
        /// <param name="layer">layer name.</param>
        bool DeleteLayer(object layer);

        /// <summary>
        /// Gets the transparency value for a layer.
        /// 
        /// Transparency is a value in the range 0 to 1. e.g, 75% transparency is 0.75.
        /// </summary>
        /// <param name="layer">a layer.</param>
        double GetTransparency(object layer);

        /// <summary>
        /// Sets the transparency for a layer.
        /// 
        /// Transparency is a value in the range 0 to 1. e.g, 75% transparency is 0.75.
        /// </summary>
        /// <param name="layer">a layer.</param>
        void SetTransparency(object layer, double transparency);

        /// <summary>
        /// Determines if a layer has defined labels.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <returns>true if layer has labels.</returns>
        bool CanLabel(object layer);

        /// <summary>
        /// Determines if a layer's labels are displayed.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <returns>true if layer labels are displayed.</returns>
        bool GetLabelDisplayed(object layer);

        /// <summary>
        /// Sets if a layer's labels are displayed.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="displayed">true if layer labels are displayed.</param>
        bool SetLabelDisplayed(object layer, bool displayed);

        /// <summary>
        /// Gets the layer's symbol size.
        /// </summary>
        /// <param name="layer">a layer.</param>
        int GetSymbolSize(object layer);

        /// <summary>
        /// Gets the layer's symbol outline size.
        /// </summary>
        /// <param name="layer">a layer.</param>
        int GetSymbolOutlineSize(object layer);

        /// <summary>
        /// Gets the layer's label halo size.
        /// </summary>
        /// <param name="layer">a layer.</param>
        double GetLabelHaloSize(object layer);

        /// <summary>
        /// Gets the layer's label  size.
        /// </summary>
        /// <param name="layer">a layer.</param>
        int GetLabelSize(object layer);

        /// <summary>
        /// Sets the layer's label size.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="size">label size size.</param>
        bool SetLabelSize(object layer, int size);

        /// <summary>
        /// Sets the layer's symbol size.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="size">symbol size.</param>
        bool SetSymbolSize(object layer, int size);

        /// <summary>
        /// Sets the layer's symbol outline size.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="size">symbol outline size.</param>
        bool SetSymbolOutlineSize(object layer, int size);

        /// <summary>
        /// Sets the layer's label halo size.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="size">label halo size.</param>
        bool SetLabelHaloSize(object layer, double size);

        /// <summary>
        /// Gets the layer's label color.
        /// </summary>
        /// <param name="layer">a layer.</param>
        System.Drawing.Color GetLabelColor(object layer);

        /// <summary>
        /// Gets the layer's label halo color.
        /// </summary>
        /// <param name="layer">a layer.</param>
        System.Drawing.Color GetLabelHaloColor(object layer);

        /// <summary>
        /// Gets the layer's symbol color.
        /// </summary>
        /// <param name="layer">a layer.</param>
        System.Drawing.Color GetSymbolColor(object layer);

        /// <summary>
        /// Gets the layer's symbol outline color.
        /// </summary>
        /// <param name="layer">a layer.</param>
        System.Drawing.Color GetSymbolOutlineColor(object layer);

        /// <summary>
        /// Sets the layer's label color.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="color">color.</param>
        bool SetLabelColor(object layer, System.Drawing.Color color);

        /// <summary>
        /// Sets the layer's label halo color.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="color">halo color.</param>
        bool SetLabelHaloColor(object layer, System.Drawing.Color color);

        /// <summary>
        /// Sets the layer's symbol color.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="color">color.</param>
        bool SetSymbolColor(object layer, System.Drawing.Color color);

        /// <summary>
        /// Sets the layer's symbol outline color.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="color">symbol outline color.</param>
        bool SetSymbolOutlineColor(object layer, System.Drawing.Color color);

        /// <summary>
        /// Gets the specified layer's label halo status.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <returns>boolean true or false indicatong status.</returns>
        bool GetLabelHalo(object layer);

        /// <summary>
        /// Sets the specified layer's label halo status.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="halo">status.</param>
        bool SetLabelHalo(object layer, bool halo);

        /// <summary>
        /// Gets the layer label style.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <returns>style (Regular, Bold, Underline, Italic, Strikeout).</returns>
        string GetLabelFontStyle(object layer);

        /// <summary>
        /// Gets the layer label font.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <returns>string font name.</returns>
        string GetLabelFontName(object layer);

        /// <summary>
        /// Set the layer label style.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="style">LabelFontStyle.</param>
        /// <returns>bool to indicate if font was set.</returns>
        bool SetLabelFontStyle(object layer, LabelFontStyle style);

        /// <summary>
        /// Sets the layer label font.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="name">string font name which is used to set for the layer.</param>
        /// <returns>boolean value which indicates True/False.</returns>
        bool SetLabelFontName(object layer, string name);

        /// <summary>
        /// Sets the layer.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="scale">scale.</param>
        void SetMinScale(object layer, string scale);

        /// <summary>
        /// Sets the layer.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="scale">scale.</param>
        void SetMaxScale(object layer, string scale);

        /// <summary>
        /// Removes the minimum/maximum scale range.
        /// </summary>
        /// <param name="olayer">a layer.</param>
        void RemoveMinMaxScale(object olayer);

        /// <summary>
        /// Gets the currently selected layer's names.
        /// </summary>
        /// <returns>string list of the file names.</returns>
        List<string> GetFieldNames(object olayer);

        /// <summary>
        /// Gets the standard field names.
        /// </summary>
        /// <returns>The standard field names.</returns>
        /// <param name="olayer">Olayer.</param>
        List<string> GetStandardFieldNames(object olayer);
        /// <summary>
        /// Gets the labeled field names.
        /// </summary>
        /// <returns>The labeled field names.</returns>
        /// <param name="olayer">Olayer.</param>
        List<string> GetLabeledFieldNames(object olayer);

        /// <summary>
        /// Sets the labeled field names.
        /// </summary>
        /// <param name="olayer">Olayer.</param>
        /// <param name="labeledFieldNames">Labeled field names.</param>
        void SetLabeledFieldNames(object olayer, List<string> labeledFieldNames);

        /// <summary>
        /// Selects the layer which allows further operations on the layer.
        /// </summary>
        /// <param name="name">layer name.</param>
        void SelectLayer(string name);

        /// <summary>
        /// Selects the layer which allows further operations on the layer.
        /// </summary>
        /// <param name="layer">layer.</param>
        void SelectLayer(object layer);

        /// <summary>
        /// Gets the currently selected layer.
        /// </summary>
        object SelectedLayer { get; }
        /// <summary>
        /// Gets the currently selected layer's names.
        /// </summary>
        string SelectedLayerName { get; }

        /// <summary>
        /// Gets or sets the selectable layer names.
        /// </summary>
        /// <value>The selectable layer names.</value>
        List<string> SelectableLayerNames { get; set; }
        /// <summary>
        /// Gets the edited layer.
        /// </summary>
        object EditedLayer { get; }
        /// <summary>
        /// Gets or sets a value indicating whether [selected equals edited].
        /// </summary>
        /// <value><c>true</c> if [selected equals edited]; otherwise, <c>false</c>.</value>
        bool SelectedEqualsEdited { get; set; }

        /// <summary>
        /// Event which is fired when a layer, identified by name, is selected.
        /// </summary>
        event EventHandler<StringEventArgs> OnMapLayerSelected;

        /// <summary>
        /// Event which is fired when a layer, identified by name, is unselected.
        ///
        /// Choosing a layer current selects another layer, if available. This event will accompany the onMapLayerSelected event.
        /// If only one layer is in the map, or no more other layers can be selected, then this will be the only event.
        /// 
        /// After successful selection, the layer will be removed from the extent.
        /// </summary>
        event EventHandler<StringEventArgs> OnMapLayerUnSelected;

        /// <summary>
        /// Event which is fired when a layer is successfuly added to the map.
        /// </summary>
        event EventHandler<StringEventArgs> OnMapLayerAdded;

        /// <summary>
        /// Event which is fired when a layer is not added to the map.
        /// </summary>
        event EventHandler<StringEventArgs> OnMapLayerAddedFailed;

        /// <summary>
        /// Event which is fired when a layer, identified by name, is deleted.
        /// </summary>
        event EventHandler<StringEventArgs> OnMapLayerDeleted;

        /// <summary>
        /// Event which is fired when a layer, identified by name, is moved in the map.
        /// </summary>
        event EventHandler<StringEventArgs> OnMapLayerMoved;

        /// <summary>
        /// Event which is fired when the selected layer visibility is changed in the map.
        /// </summary>
        event EventHandler<ValueEventArgs<Data.Tuple>> OnMapLayerVisibilityChanged;

        /// <summary>
        /// Event which is fired when we change the position of legend item in the map.
        /// </summary>
        event EventHandler<ValueEventArgs<Data.Tuple>> OnMapLayerChanged;

        #endregion

        #region List of layer

        /// <summary>
        /// Returns alist of all devices in the map.
        /// 
        /// All data sets in Shape, File Base or  NetCDF format are returned.
        /// </summary>
        List<object> GetLayers();

        /// <summary>
        /// Returns a list of layers within the map of a specified subtype.
        /// </summary>
        /// <param name="subType">layer subtype to get.</param>
        List<object> GetLayers(LayerSubType subType);

        /// <summary>
        /// Returns a list of names in the current map.
        /// 
        /// All data sets in Shape, File Base or  NetCDF format are returned.
        /// </summary>
        List<string> GetLayerNames();

        /// <summary>
        /// Returns a list of names in the current map.
        /// 
        /// Returns the background of base layer names in the current map.
        /// </summary>
        List<string> GetBaseMapLayerNames();

        /// <summary>
        /// Returns a list of names in the current map.
        /// 
        /// Sets the background of base layer names in the current map.
        /// </summary>
        void SetBaseMapLayerNames(string baseMapName, List<string> layerNames);

        /// <summary>
        /// Returns a list of names of layers within the map of a specified subtype.
        /// </summary>
        /// <param name="subType">layer subtype to get.</param>
        List<string> GetLayerNames(LayerSubType subType);

        /// <summary>
        /// Returns the identified layer.
        /// </summary>
        /// <param name="name">name of the data set to retrieve.</param>
        object GetLayer(string name);

        /// <summary>
        /// Returns if a layer  exists.
        /// </summary>
        /// <param name="name">name of the data set to retrieve.</param>
        bool HasLayer(string name);
        #endregion

        #region Legend
        /// <summary>
        /// Gets layer visibility.
        /// </summary>
        /// <param name="layer">a layer.</param>
        bool GetLayerVisibility(object layer);

        /// <summary>
        /// Sets the layer visibility.
        /// </summary>
        /// <param name="layer">a layer.</param>
        /// <param name="visibility">the visibility setting.</param>
        void SetLayerVisibility(object layer, bool visibility);

        /// <summary>
        /// Gets the MapTip pop visibility.
        /// </summary>
        /// <param name="layer">a layer.</param>
        bool GetLayerMapTipVisibility(object layer);

        /// <summary>
        /// Sets the MapTip pop visibility.
        /// </summary>
        /// <param name="layer">a layer.</param>
        void SetLayerMapTipVisibility(object layer, bool visibility);

        /// <summary>
        /// Returns the legend item symbols for a layer.
        /// 
        /// Each item includes a Base64 encoded bitmap that can be inserted into a channel to define the legend.
        /// </summary>
        /// <param name="layer">a layer.</param>
        LegendItemCollection GetLayerLegend(object layer);

        #endregion

        #region Layer Info
        /// <summary>
        /// Returns the name of a given layer.
        /// </summary>
        /// <param name="layer">a layer.</param>
        string GetLayerName(object layer);

        /// <summary>
        /// gets layer extent.
        /// </summary>
        /// <returns>The layer extent.</returns>
        /// <param name="set">Set.</param>
        IExtent GetLayerExtent(object set);

        /// <summary>
        /// gets layer count.
        /// </summary>
        /// <param name="layer">Layer.</param>
        /// <param name="extent">Extent.</param>
        int GetLayerCount(object layer, IExtent extent);

        /// <summary>
        /// Gets the index of the given layer.
        /// </summary>
        /// <returns>The layer index.</returns>
        /// <param name="layer">layer in case.</param>
        /// <param name="maxIndex">maximum index of the layer.</param>
        int GetLayerIndex(object layer, out int maxIndex);
        #endregion

        #region Layer Actions
        /// <summary>
        /// Determines whethe a operation can be executed.
        /// </summary>
        /// <param name="operationType">type of the operation.</param>
        /// <param name="layer">layer in case .</param>
        bool CanExecuteOperation(OperationType operationType, object layer);

        /// <summary>
        /// Allows or dis-allows the specified operation against a specified layer.
        /// </summary>
        /// <param name="operationType">type of the operation.</param>
        /// <param name="layer">layer in case.</param>
        /// <param name="allow">whether to allow the operation</param>
        void AllowExecuteOperation(OperationType operationType, object layer, bool allow);
        #endregion

        #region  ShpeType & Label placement
        /// <summary>
        /// Gets the type of the layer shape.
        /// </summary>
        /// <param name="layer">layer in case.</param>
        /// <returns>shape type of the layer.</returns>
        ShapeType GetLayerShapeType(object layer);

        /// <summary>
        /// Gets the label placement for layer.
        /// </summary>
        /// <param name="layer">Layer.</param>
        /// <returns>label placement name.</returns>
        string GetLabelPlacement(object layer);

        /// <summary>
        /// Sets the label placement for layer.
        /// </summary>
        /// <param name="layer">Layer.</param>
        /// <param name="placement">Placement string about which direction the label will be put</param>
        /// <returns>true if set sucessfully.</returns>
        /// 
        bool SetLabelPlacement(object layer, string placement);
        /// <summary>
        /// Gets the label offset for layer.
        /// </summary>
        /// <param name="layer">Layer.</param>
        /// <returns>label offset value from feature location.</returns>
        double GetLabelOffset(object layer);

        /// <summary>
        /// Sets the label offset for layer.
        /// </summary>
        /// <param name="layer">Layer.</param>
        /// <param name="offset">Offset value about the distance from feature location to label.</param>
        /// <returns>true if set sucessfully.</returns>
        bool SetLabelOffset(object layer, double offset);
        #endregion

    }
}
