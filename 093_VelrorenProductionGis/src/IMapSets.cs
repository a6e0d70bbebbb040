using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// Defines action and properties that manage sets in the map.
    /// 
    /// A set is an object that represents data that can be visualized in a map.
    /// 
    /// The object is created at map component creation time and is available as a property of the map component.
    /// </summary>
    [ComVisible(false)]
    public interface IMapSets
    {
        #region Sets
        /// <summary>
        /// Adds a data set to the map.
        /// </summary>
        /// <param name="set">data set.</param>
        void AddSet(ShapeRecordSet set);
        /// <summary>
        /// replace a data set to the map.
        /// </summary>
        /// <param name="set">data set.</param>
        void ReplaceSet(ShapeRecordSet set);
        /// <summary>
        /// Removes a shape record set. Each set kind has its own Add, Replace, Remove and Select
        /// overloads. The object overloads further down serve callers that hold an untyped set.
        /// </summary>
        void RemoveSet(ShapeRecordSet set);

        /// <summary>
        /// Adds a data set to the map.
        /// </summary>
        /// <param name="set">data set.</param>
        void AddSet(NetworkSet set);

        /// <summary>
        /// replace a data set to the map.
        /// </summary>
        /// <param name="set">data set.</param>
        void ReplaceSet(NetworkSet set);
        void RemoveSet(NetworkSet set);

        /// <summary>
        /// Adds an animation data set to the map.
        /// </summary>
        /// <param name="set">data set.</param>
        void AddSet(AnimatableShapeRecordSet set);

        /// <summary>
        /// Adds an animation data set to the map.
        /// </summary>
        /// <param name="set">data set.</param>
        void ReplaceSet(AnimatableShapeRecordSet set);
        void RemoveSet(AnimatableShapeRecordSet set);

        /// <summary>
        /// Remove a set by name from the map.
        /// </summary>
        /// <param name="name">name to remove.</param>
        void RemoveSet(string name);
        /// <summary>
        /// Adds a raster set to the map.
        /// </summary>
        /// <param name="set">data set.</param>
        void AddSet(RasterSet set);

        /// <summary>
        /// Adds a raster set to the map.
        /// </summary>
        /// <param name="set">data set.</param>
        void ReplaceSet(RasterSet set);

        void RemoveSet(RasterSet set);
        /// <summary>
        /// Adds an animation data set to the map.
        /// </summary>
        /// <param name="set">data set.</param>
        void AddSet(AnimatableRasterSet set);

        /// <summary>
        /// Adds an animation data set to the map.
        /// </summary>
        /// <param name="set">data set.</param>
        void ReplaceSet(AnimatableRasterSet set);
        void RemoveSet(AnimatableRasterSet set);

        /// <summary>
        /// Selects the set as the currently selected set.
        /// 
        /// After selection, the set will be highlighted in the map content.
        /// </summary>
        /// <param name="name">name of the set to select.</param>
        void SelectSet(string name);

        /// <summary>
        /// Selects the set as the currently selected set.
        /// 
        /// After selection, the set will be highlighted in the map content.
        /// </summary>
        /// <param name="set">the data set to select.</param>
        void SelectSet(ShapeRecordSet set);
        /// <summary>
        /// Typed overloads for the remaining set kinds. A set passed as object goes to
        /// SelectSet(object) instead.
        /// </summary>
        void SelectSet(NetworkSet set);
        void SelectSet(AnimatableShapeRecordSet set);
        void SelectSet(RasterSet set);
        void SelectSet(AnimatableRasterSet set);
        /// <summary>
        /// Get the currently selected set.
        /// 
        /// If no set is selected, null is returned.
        /// </summary>
        object SelectedSet { get; }
        /// <summary>
        /// The name counterpart of SelectedSet.
        /// </summary>
        string SelectedSetName { get; }

        /// <summary>
        /// These object overloads accept a set of any kind. Overloads are picked at compile time,
        /// so a set held as object always lands here, even when a typed overload matches its
        /// runtime type.
        /// </summary>
        void AddSet(object set);
        void ReplaceSet(object set);
        /// <summary>
        /// RemoveSet(null) does not compile, because the string overload and the class overloads
        /// fit equally.
        /// </summary>
        void RemoveSet(object set);
        void SelectSet(object set);
        bool HasSet(object set);
        object GetSet(string id);
        /// <summary>
        /// Removes every set in the map, whereas RemoveSet removes one.
        /// </summary>
        void RemoveSets();
        #endregion

        #region Events
        /// <summary>
        /// Event that is raised when a data set is deleted from the map.
        /// </summary>
        event EventHandler<StringEventArgs> OnMapSetDeleted;

        /// <summary>
        /// Event that is raised when a data set is selected in the map, by name.
        /// </summary>
        event EventHandler<StringEventArgs> OnMapSetSelected;
        #endregion

        #region List of sets
        /// <summary>
        /// Returns all data sets in the map.
        /// 
        /// All kinds of data sets, of any type, are returned.
        /// </summary>
        List<object> GetSets();

        /// <summary>
        /// Returns all sets of a specific subtype from the map.
        /// </summary>
        /// <param name="subType">a SetType(legacy LayerSubType)</param>
        List<object> GetSets(SetType subType);

        /// <summary>
        /// Returns all names of the data sets in the map.
        /// </summary>
        List<string> GetSetNames();

        /// <summary>
        /// Returns all names of sets of a certain type in the map.
        /// </summary>
        /// <param name="subType">subtype specifying various subtype.</param>
        List<string> GetSetNames(SetType subType);
        #endregion

        #region grid
        /// <summary>
        /// Adds reference grid for the map.
        /// </summary>
        void AddGrid();

        /// <summary>
        /// Adds reference grid for the map.
        /// </summary>
        /// <param name="grid">grid</param>
        void AddGrid(CrsGrid grid);

        /// <summary>
        /// Removes reference grid from the map.
        /// </summary>
        void RemoveGrid();
        #endregion

        #region Actions
        /// <summary>
        /// Moves a set within the map control toc.
        /// </summary>
        /// <param name="name">name of the set to move</param>
        /// <param name="type">MoveLayerPositionType</param>
        void MoveSet(string name, MoveLayerPositionType type);

        /// <summary>
        /// renames a set.
        /// 
        /// Note that the set is still identified by its original name until the toc or legend or map system are refreshed. 
        /// </summary>
        /// <param name="oldName">old name of the set to rename</param>
        /// <param name="newName">the new name of the set</param>
		void RenameSet(string oldName, string newName);

        /// <summary>
        /// Deselects the named set.
        /// 
        /// The object can not then be found for management until another set is selected, or
        /// the set of that name is re-selected.
        /// </summary>
        /// <param name="name">name of the set to deselect</param>
        void DeSelectSet(string name);
        #endregion

        #region Properties
        /// <summary>
        /// If true, the map will contain only one shaperecord.
        /// </summary>
        bool SingleNetworkSet { get; set; }
        #endregion

        /// <summary>
        /// Gets the extent of a set.
        /// </summary>
        /// <returns>The set extent.</returns>
        /// <param name="set">The set.</param>
        IExtent GetSetExtent(object set);
    }
}
