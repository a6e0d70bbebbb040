using System;
using System.Runtime.InteropServices;
using Velroren.Production.Gis.Data;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// OverviewMapBackground defines functions that allow loading and switching the background of a overview map to other base overview maps if known.
    ///
    /// The object is created at map component creation time and is available as a property of the map component.
    /// 
    /// If another background image is required the map control must be closed e.g. the Load function must be called on the control. The map control will reload new resources, in particular images from the bases directory in the map's project directory. The new image is then loaded as the background image for the map. If the frame that is creating the map has specific image that is desired to be used, this image must be added before the map is loaded. To loadd the map, call Map .e.g. invoke map.Open(<filepath>)
    /// </summary>
    [ComVisible (false)]
    public interface IOverviewMapBackground
    {
        #region Life cycle
        /// <summary>
        /// Loads the map with the default project path and default project file.
        /// 
        /// The default project path is the path containing the images directory. The default project file is som.map.
        /// </summary>
        string Load();

        /// <summary>
        /// Loads the map with the project path (which contains the images directory) and the default project file named som.map
        /// </summary>
        /// <param name="projectPath">The project directory. It must contain the images directory.</param>
        void Load(string projectPath);

        /// <summary>
        /// Loads the map control with the project path passed and the default project file named som.map
        /// </summary>
        /// <param name="control">The parent control. The path is extracted from this control definition.</param>
        /// <param name="filePath">The project directory. It must contain the images directory.</param>
        void Load(object control, string filePath);

        /// <summary>
        /// The path of the project directory that must contain the images directory.
        /// </summary>
        string ProjectPath { get; set; }
        #endregion

        #region Properties
        /// <summary>
        /// Determines if a background is required. If the frame provides a specific background or no background is required set this value to false.
        /// </summary>
        bool NeedBackground { get; set; }
        #endregion

        #region Actions
        /// <summary>
        /// Opens a dialog box for the user to navigate to the file system to add a background image to the current map project. 
        /// 
        /// When approved, the background image will be loaded.
        /// The action will notify of acceptance by firing the addBackgroundSucceeded event with the files name. 
        /// On cancellation, the AddBackgroundFailed event is fired with the message "cancelled by user".
        /// </summary>
        void AddBackground();

        /// <summary>
        /// Removes all background map information from the map control.
        /// </summary>
        void RemoveBackground();

        /// <summary>
        /// Determines whether the map currently loaded already has a background.
        /// </summary>
        /// <returns>true if false</returns>
        bool HasBackground();

        /// <summary>
        /// Overview counterpart of IMapBackground.CanAddBackground. It reports whether a background
        /// may be added, while HasBackground reports whether one is loaded. This interface has no
        /// background list, timeout, move or step callback, and it offers only the dialog form of
        /// AddBackground.
        /// </summary>
        bool CanAddBackground();
        #endregion
        #region Events
        /// <summary>
        /// Event which fires the event when AddBAckground call completes successfuly.
        /// </summary>
        event EventHandler<StringEventArgs> OnOverviewMapAddBackgroundSucceeded;

        /// <summary>
        /// Event which fires when the AddBackground function call fails (for instance an image can not be found).
        /// </summary>
        event EventHandler<StringEventArgs> OnOverviewMapAddBackgroundFailed;
        #endregion

    }
}
