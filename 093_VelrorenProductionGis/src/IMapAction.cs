using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Linq;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;

using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Map;
using Velroren.Production.Gis.Animation;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// Actions implemented by map control.
    /// 
    /// The object is created at map component creation time and is available as a property of the map component.
    /// </summary>
    [ComVisible(false)]
    public interface IMapAction
    {
        /*===========ZOOMTO ACTIONS=================*/
        #region ZOOMTO
        #region data set
        /// <summary>
        /// Zooms to a shaperecordset.
        /// </summary>
        /// <param name="shapeRecordSet">shape record set</param>
		void ZoomToSet(IShapeRecordSet shapeRecordSet);

        /// <summary>
        /// Zooms to a named set.
        /// </summary>
        /// <param name="name">data set</param>
        void ZoomToSet(string name);

        /// <summary>
        /// Zooms to a shapereset at a specified rate.
        /// 
        /// The rate must be between 1.0 (no zoom) and 2.0.
        /// </summary>
        /// <param name="name">shape record set</param>
        /// <param name="rate">zoom rate</param>
        void ZoomToSet(string name, double rate);
        
        /// <summary>
        /// Zooms to a networkset.
        /// </summary>
        /// <param name="network">network set</param>
        void ZoomToNetwork(INetworkSet network);
        
        /// <summary>
        /// Zooms to an animation set.
        /// </summary>
        /// <param name="animationSet">animation record set</param>
        void ZoomToSet(IAnimatableShapeRecordSet animationSet);

        /// <summary>
        /// Zooms to an animatable raster set. Overloads are chosen at compile time, so a set held
        /// in a variable typed as object reaches ZoomToSet(object), not this overload, even when
        /// its runtime type implements IAnimatableRasterSet. A bare null argument does not compile,
        /// because the string overload and the interface overloads fit equally.
        /// </summary>
        void ZoomToSet(IAnimatableRasterSet animationSet);

        /// <summary>
        /// Zooms to a raster set.
        /// </summary>
        /// <param name="rasterSet">raster set</param>
        void ZoomToSet(IRasterSet rasterSet);
        
        /// <summary>
        /// Zooms to a set of any type.
        /// </summary>
        /// <param name="set">set</param>
        void ZoomToSet(object set);
        
        #endregion
               
        #region Extent related
        
        /// <summary>
        /// Zooms to the full extent.
        /// </summary>
		void ZoomToFullExtent();
        
        /// <summary>
        /// Zooms to the shape's extent.
        /// </summary>
        /// <param name="extent">extent</param>
        void ZoomToExtent(IExtent extent);
        
        /// <summary>
        /// Zooms to a layer.
        /// </summary>
        /// <param name="name">layer name</param>
        void ZoomToLayer(string name);

        /// <summary>
        /// Zooms to a name layer at a specified rate.
        /// 
        /// The rate must be between 1.0 (no zoom) and 2.0.
        /// </summary>
        /// <param name="name">layer name</param>
        /// <param name="rate">zoom rate</param>
        void ZoomToLayer(string name, double rate);
        #endregion
        #endregion
        /*===========IDENTIFY ACTIONS=================*/
        #region Identify records
        /// <summary>
        /// Selects on the map all currently selected shaperecords.
        /// </summary>
        void Select();

        /// <summary>
        /// Retrieves the selected shaperecords from objects with data of any type and sets them as the selected shaperecords.
        /// </summary>
        void UnSelect();

        /// <summary>
        /// Selects from the map the current extent. After selection , clears the extent.
        /// </summary>
	    void SelectFromCurrentExtent();

        /// <summary>
        /// Selects from the current extent of the map and clears the extent after selection.
        /// </summary>
        /// <param name="extent">The extent.</param>
		void SelectFromExtent(IExtent extent);

        /// <summary>
        /// Identifies a shaperecord in the map.
        /// </summary>
        /// <param name="shapeRecordSet">The shape record set.</param>
        /// <param name="shapeRecord">The shape record.</param>
        /// <param name="flash">if set to <c>true</c> [flash].</param>
        void Select(IShapeRecordSet shapeRecordSet, IShapeRecord shapeRecord, bool flash);

        /// <summary>
        /// Identifies the currently selected shaperecords in the map.
        /// </summary>
        /// <param name="shapeRecordSet">The shape record set.</param>
        void Select(IShapeRecordSet shapeRecordSet);

        /// <summary>
        /// Selects the by query.
        /// </summary>
        /// <param name="shapeRecordSet">The shape record set.</param>
        /// <param name="queryValue">The query value.</param>
		void SelectByQuery(IShapeRecordSet shapeRecordSet, FieldValue queryValue);
        /// <summary>
        /// Identifies the currently selected shaperecords in the map in a specific shaperecordset and fieldvalue.
        /// </summary>
        /// <param name="fieldSet">The shape record set.</param>
        /// <param name="fieldValue">The shape record.</param>
        /// <param name="flash">if set to <c>true</c> [flash].</param>
        void SelectByFieldValue(IFieldSelectableSet fieldSet, FieldValue fieldValue, bool flash);
 

        /// <summary>
        /// Undoes a selection made with SelectByFieldValue for the same set and field value. Unlike
        /// SelectByFieldValue, it takes no flash flag.
        /// </summary>
        void UnSelectByFieldValue(IFieldSelectableSet fieldSet, FieldValue fieldValue);

        /// <summary>
        /// Identifies the currently selected shaperecords in the map.
        /// </summary>
        /// <param name="fieldSet">The set.</param>
        void Select(ISelectableSet fieldSet);
        /// <summary>
        /// Identifies the currently selected shaperecords in the map .
        /// </summary>
        /// <param name="fieldSet">The set.</param>

        void UnSelect(ISelectableSet fieldSet);
        /// <summary>
        /// Removes the previously identifies shaperecord in the map .
        /// </summary>
        /// <param name="shapeRecordSet">The set.</param>
        /// <param name="shapeRecord">The shape record.</param>
        void UnSelect(IShapeRecordSet shapeRecordSet, IShapeRecord shapeRecord);

        /// <summary>
        /// Removes the previously identifies  shaperecordset in the map .
        /// </summary>
        /// <param name="shapeRecordSet">The set.</param>
        void UnSelect(IShapeRecordSet shapeRecordSet);

        /// <summary>
        /// Unselects the by query.
        /// </summary>
        /// <param name="shapeRecordSet">The shape record set.</param>
        /// <param name="queryValue">The query value.</param>
        void UnSelectByQuery(IShapeRecordSet shapeRecordSet, FieldValue queryValue);
        /// <summary>
        /// Flashes the specified shape record set.
        /// </summary>
        /// <param name="shapeRecordSet">The shape record set.</param>
        /// <param name="shapeRecord">The shape record.</param>
        void Flash(IShapeRecordSet shapeRecordSet, IShapeRecord shapeRecord);
        /// <summary>
        /// Flashes the specified set.
        /// </summary>
        /// <param name="set">The set.</param>
        /// <param name="item">The item.</param>
        /// <param name="flag">if set to <c>true</c> [flag].</param>
        void Flash(ISet set, object item, bool flag);
        /// <summary>
        /// Identifies the currently selected edges, junctions and multiedges in a network map.
        /// </summary>
        /// <param name="networkSet">The network set.</param>
        void Select(INetworkSet networkSet);

        /// <summary>
        /// Identifies an edge in a network map.
        /// </summary>
        /// <param name="networkSet">The network set.</param>
        /// <param name="edge">The edge to identify.</param>
        /// <param name="flash">if set to <c>true</c> [flash].</param>
        void Select(INetworkSet networkSet, IEdge edge, bool flash);

        /// <summary>
        /// Identifies a junction in a network map.
        /// </summary>
        /// <param name="networkSet">The network set.</param>
        /// <param name="junction">The junction to identify.</param>
        /// <param name="flash">if set to <c>true</c> [flash].</param>
        void Select(INetworkSet networkSet, IJunction junction, bool flash);

        /// <summary>
        /// Identifies a multiedge  in a network map. Flashes are done in random location of the multiedge.
        /// </summary>
        /// <param name="networkSet">The network set.</param>
        /// <param name="list">The list of edges that form a multiedge and flash if required.</param>
        /// <param name="flash">if set to <c>true</c> [flash].</param>
        void Select(INetworkSet networkSet, ArrayList list, bool flash);

        /// <summary>
        /// Removes the previously identifies networkset in the map .
        /// </summary>
        /// <param name="networkSet">The network set.</param>
        void UnSelect(INetworkSet networkSet);

        /// <summary>
        /// Removes the previously identifies edge in the map .
        /// </summary>
        /// <param name="networkSet">The network set.</param>
        /// <param name="edge">The edge to remove.</param>
        void UnSelect(INetworkSet networkSet, IEdge edge);

        /// <summary>
        /// Removes the previously identifies junction in the map .
        /// </summary>
        /// <param name="networkSet">The network set.</param>
        /// <param name="junction">The junction to remove.</param>
        void UnSelect(INetworkSet networkSet, IJunction junction);

        /// <summary>
        /// Removes the previously identifies multiedge in the map .
        /// </summary>
        /// <param name="networkSet">The network set.</param>
        /// <param name="list">The list of edges that form a multiedge to remove.</param>
        void UnSelect(INetworkSet networkSet, ArrayList list);

        #endregion
        /// <summary>
        /// Selects features in add mode. If true new selections add to the pre-existing selection features.
        /// </summary>
        bool SelectAddMode { get; set; }

        /// <summary>
        /// Performs an bounding box filter on a ISpatialSet.
        /// </summary>
        /// <param name="spatialSet">The spatial set.</param>
        /// <param name="extent">The extent.</param>
        /// <returns>a subset of spatialset</returns>
        ISpatialSet Query(ISpatialSet spatialSet, IExtent extent);

        /// <summary>
        /// Performs an bounding box filter on a ISpatialSet. Probably returns all feautures of the spatialset unless the spatialset constains geometries that are partially between -180 to 180 degress on the map
        /// </summary>
        /// <param name="spatialSet">The spatial set.</param>
        /// <returns>a subset of spatialset</returns>
        ISpatialSet Query(ISpatialSet spatialSet);

        #region other actions
        /// <summary>
        /// Converts the shape from the current cordinate system of a map into another coordinate system.
        /// </summary>
        /// <param name="shape">The shape to convert.</param>
        /// <param name="crs">The target coordinate system.</param>
        /// <returns></returns>
        IShape ConvertShape(IShape shape, CoordinateSystem crs);

        /// <summary>
        /// Fetches a location that uses geocoders.
        /// </summary>
        /// <param name="serviceProviderName">Name of the service provider.</param>
        /// <param name="inputLocation">The input location.</param>
        /// <param name="geocodeDataCallBack">The geocode data call back function.</param>
        void Geocode(string serviceProviderName, string inputLocation, GeocodeLocationCallBack geocodeDataCallBack);

        /// <summary>
        /// Fetches a location that uses geocoders.
        /// </summary>
        /// <param name="serviceProviderName">Name of the service provider.</param>
        /// <param name="shapeLocation">The input location.</param>
        /// <param name="geocodeDataCallBack">The geocode data call back function.</param>
        void ReverseGeocode(string serviceProviderName, IShape shapeLocation, ReverseGeocodeLocationCallBack geocodeDataCallBack);

        /// <summary>
        /// Configures the map operation.
        /// </summary>
        /// <param name="operationType">Type of operation.</param>
        /// <param name="operationCallBack">The operation call back.</param>
        void ConfigureOperation(OperationType operationType, OperationCallBack operationCallBack);
        /// <summary>
        /// Configures the map operation.
		/// </summary>
        /// <param name="operationType">Type of operation.</param>
        /// <param name="key">Specific key for the operation (if any).</param>
        /// <param name="operationSubType">Identifies how the map is being operated on. SATELLITE - operates on the world, SATELLITEBACKGROUND - operates on the backmap.</param>
        /// <param name="operationCallBack">The operation call back.</param>
        /// <param name="repeat">true if repeatable. false if not. Repeatable occurs when the operation is executed, for instance, when the mouse is moved or a key pressed.</param>
        /// <param name="primary">true if this is the primary operation. Primary operations are those operations that usually take precidence over other operations. PAN and ZOOM are examples of primary operations. Non primary operations include those example operations that may or may not have special primary characteristics, a CUSTOM operation is an example.</param>
        /// <param name="mouseCursor">The cursor for the operation.</param>
        void ConfigureOperation(OperationType operationType, Key key, OperationSubType operationSubType, OperationCallBack operationCallBack, bool repeat, bool primary, object mouseCursor);
        /// <summary>
        /// Executes the operation.
        /// </summary>
        /// <param name="operationType">Type of operation.</param>
        /// <param name="parameters">The parameters.</param>
        void ExecuteOperation(OperationType operationType, Dictionary<string, object> parameters);
        /// <summary>
        /// Gets the operation information.
		/// </summary>
        /// <param name="operationType">Type of operation.</param>
        /// <param name="mapActionInfoType">Type of information.</param>
        /// <param name="key">The specific key (if any).</param>
        object GetOperationInfo(OperationType operationType, OperationInfoType mapActionInfoType, string key);

        /// <summary>
        /// Pans to a shape.
        /// </summary>
        /// <param name="shape">The shape.</param>
        void PanTo(IShape shape);

        /// <summary>
        /// Loads data from a file.
        /// 
        /// The file should be in Shape, Tab, bna, csv or SOM data file format.
        /// Once loaded, the data will be added to the map extent and will be available
        /// to the map and toc.
        /// </summary>
        /// <param name="fileInfo">a coma delimited string of file name and the path of the file from which the Set can be loaded</param>
        void LoadData(string fileInfo);
        /// <summary>
        /// Show Popup Dialog the specified pointFeature and properties.
        /// </summary>
        /// <param name="pointFeature">Point feature.</param>
        /// <param name="properties">Properties.</param>
        /// <returns></returns>
        bool ShowPopup(PointFeature pointFeature, RelatedProperties properties);
        /// <summary>
        /// Identifies the features from the given shape and tolerance.
        /// </summary>
        /// <returns>The features.</returns>
        /// <param name="shape">Shape.</param>
        /// <param name="tolerance">Tolerance.</param>
        IList<IShapeFeature> Identify(IShape shape, double tolerance);

        /// <summary>
        /// Prints the map.
        /// </summary>
        void Print();
        #endregion

        /// <summary>
        /// Cancel the data load
        /// </summary>
        /// <returns></returns>
        bool CancelDataLoad();

        /// <summary>
        /// Sets data load
        /// </summary>
        /// <param name="keyValuePair">The update intial and total count for loading data.</param>
        void SetDataLoad(KeyValuePair<int, int> keyValuePair);
    }
}
