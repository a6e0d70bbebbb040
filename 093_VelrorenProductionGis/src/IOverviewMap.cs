using System;
using System.Runtime.InteropServices;
using System.Windows;

using Velroren.Production.Gis.Shape;
using Velroren.Production.Gis.Data;


namespace Velroren.Production.Gis
{
    /// <summary>
    /// OverviewMap defines functions that manage the overview map component.
    ///
    /// The object is created at map component creation time and is available as a property of the map component.
    /// </summary>
    /// <seealso cref="Velroren.Production.Gis.IMap"/>
    [ComVisible(false)]
    public interface IOverviewMap: IOverviewMapBackground
	{
		#region Properties
        /// <summary>
        /// Determines if the overview map can use the same zoom level as the main map .
        /// </summary>
        /// <remarks>
        /// When true, the scale of the overview map is dependant on the map.
        /// When false, scale will be relative to its own scale setting.
        /// </remarks>
        bool ZoomByRatio { get; set; }
        /// <summary>
        /// Gets or sets the crs.
        /// </summary>
        /// <value>The crs.</value>
        CoordinateSystem Crs { get; set; }
        /// <summary>
        /// When true, displays the overview map.
        /// </summary>
        /// <remarks>
        ///Visible property is for the main map. 
        ///Display property is for the overview map.
        ///Both have to be true to see the overview map.
        /// </remarks>
        bool Visible { get; set; }

        /// <summary>
        /// Get or sets whether to display the overview map.
        /// </summary>
        /// <remarks>
        ///Visible property is for the main map. 
        ///Display property is for the overview map.
        ///Both have to be true to see the overview map.
        /// </remarks>
        bool Displayed { get; set; }
        /// <summary>
        /// The smallest rectangle that encompasses all the shapes in the overview map.
        /// </summary>
        IExtent FullExtent { get; }
        /// <summary>
        /// The currently visible portion of the overview map.
        /// </summary>
        /// <returns>The current.</returns>
        IExtent CurrentExtent { get; }
        /// <summary>
        /// The extent of all of the shapes in the overview map.
        /// </summary>
        /// <returns>The data.</returns>
        IExtent DataExtent { get; }
        #endregion

        #region Event Handler
        /// <summary>
        /// Event that is raised when the coordinate system of the overview map is changed.
        /// </summary>
        event EventHandler<EventArgs> OnOverviewMapCrsChanged;
		#endregion
	}
}
