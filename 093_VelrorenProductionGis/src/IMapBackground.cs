using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;

using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Map;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis
{
	/// <summary>
    /// MapBackground defines functions that allow loading and switching the background of a map to other base maps, if known.
	/// 
    /// The object is created at map component creation time and is available as a property of the map component.
    /// 
    /// If another background image is required the map control must be closed e.g. the Load function must be called on the control. The map control will reload new resources, in particular images from the bases directory in the map's project directory. The new image is then loaded as the background image for the map. If the frame that is creating the map has specific image that is desired to be used, this image must be added before the map is loaded. To loadd the map, call Map .e.g. invoke map.Open(<filepath>)
	/// 
	/// </summary>
	[ComVisible (false)]
	public interface IMapBackground
	{

        /*===========LIFE CYCLE ACTIONS==============*/
        #region Lifecycle
        /// <summary>
        /// Load the map controls with the default project path and default project file.
        /// 
        /// The default project parth is the path containing the images directory. The default project file is som.map.
        /// </summary>
        string Load();

        /// <summary>
        /// Load the map control with the project path (which contains the images directory) and the default project file named som.map
        /// </summary>
        /// <param name="projectPath">The project directory. It must contain the images directory.</param>
        void Load(string projectPath);

        /// <summary>
        /// Loads the specified map control specified project file named login.map. 
        /// 
        /// The project directory containing login.map must also contain the images directory.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="differedLoad"></param>
        void Load(string filePath, bool differedLoad);

        /// <summary>
        /// Load the map controls with the project path passed and the default project file named som.map
        /// </summary>
        /// <param name="control">The parent control. The path is extracted from this control definition.</param>
        /// <param name="filePath">The project directory. It must contain the images directory.</param>
        void Load(object control, string filePath);

        /// <summary>
        /// Load the map control with the project path extracted from the passed parent control and the project file named by 'filePath'.
        /// </summary>
        /// <param name="parentForm">The parent control.</param>
        /// <param name="filePath"></param>
        void Load(object parentForm, string filePath, bool differedLoad);

        /// <summary>
        /// The path of the project directory that must contain the images directory.
        /// </summary>
        string ProjectPath { get; }
        #endregion

        /// <summary>
        /// Sets the lazy load stategy.
        /// </summary>
        /// <value>The layoutpart.</value>
        MapLazyLoadStategy LazyLoadStategy { get; set; }

        #region Background
        /// <summary>
        /// Determines if a background is required. If the frame provides a specific background or no background is required set this value to false.
        /// </summary>
        bool NeedBackground { get; set; }

        /// <summary>
        /// When using a timer controller for the addBackgroundSucceeded and addBAckgroundFailed, determines the delay until the Failed function is called.
        /// </summary>
        /// <param name="timeOut">The delay in seconds (value can be 10.0 for 10 seconds)</param>
        void BackgroundTimeout(double timeOut);

        /*===========CANVAS ACTIONS=================*/
        /// <summary>
        /// Moves the background IN canvas to add a background layer from file
        /// If the background has been loaded, move will not happen
        /// </summary>
        /// <param name="type"></param>       
        void MoveBackground(MoveLayerPositionType type);

        /// <summary>
        /// Opens a dialog box for the user to navigate to the file system to add a background image to the current map project. 
        /// 
        /// When approved, the background image will be loaded.
        /// The action will notify of acceptance by firing the addBackgroundSucceeded event with the files name. 
        /// On cancellation, the AddBackgroundFailed event is fired with the message "cancelled by user".
        /// </summary>
        void AddBackground();

        /// <summary>
        /// Opens a dialog box for the user to navigate to the file system to add a background image to the current map project. 
        /// </summary>
        /// <param name="callBack"></param>
        void AddBackground(BackgroundStepIncrementedCallBack callBack);

        /// <summary>
        /// On return notification of dailog box acceptance loads the named image file as the background image for the map.
        /// </summary>
        /// <param name="name">The file name and path of the background file</param>
        void AddBackground(string name);

        /// <summary>
        /// On return notification of dailog box acceptance loads the named image file as the background image for the map.
        /// </summary>
        /// <param name="name">The file name and path of the background file</param>
        /// <param name="callBack"></param>
        void AddBackground(string name, BackgroundStepIncrementedCallBack callBack);

        /// <summary>
        /// Sets the named background as the current background map.
        /// </summary>
        /// <param name="name">the file name</param>
		void SetBackground(string name);

        /// <summary>
        /// positions a base map based on its id.
        /// </summary>
        MoveLayerPositionType AddBackgroundType { get; set; }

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
        /// Reports whether a background may be added now. HasBackground differs: it reports whether
        /// one is already present. IMap inherits this interface, so all of these members are
        /// reached through the map itself.
        /// </summary>
        bool CanAddBackground();
        /// <summary>
        /// lists all the backgroupnds in the map .
        /// </summary>
        List<string> BackgroundList { get; }
        #endregion
        #region Events
        /// <summary>
        /// Event which fires the event when AddBAckground call completes successfuly.
        /// </summary>
        event EventHandler<StringEventArgs> OnMapAddBackgroundSucceeded;

        /// <summary>
        /// Event which fires when the AddBackground function call fails (for instance an image can not be found).
        /// </summary>
        event EventHandler<StringEventArgs> OnMapAddBackgroundFailed;
        /// <summary>
        /// Gets the background maximum steps.
        /// </summary>
        /// <value>The background maximum steps.</value>
        int BackgroundMaximumSteps { get; }
        #endregion
    }
}
