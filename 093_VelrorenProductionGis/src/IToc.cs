using System;
using System.Runtime.InteropServices;
using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.Toc;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// Defines action and properties that enable the creation and management of a toc in the map container.
    /// 
    /// The object is created at map component creation time and is available as a property of the map component.
    /// </summary>
    [ComVisible(false)]
    public interface IToc
    {
        #region Properties (set by the embedding container)

        /// <summary>
        /// When true (default), the toc is visible.
        /// </summary>
        /// <remarks>
        /// The Toc should probably not be visible until data has been added.
        /// </remarks>
        bool Visible { get; set; }
        #endregion

		#region Event Handler
		/// <summary>
		/// Event that is raised when a map in the toc is selected by the users.
		/// </summary>
		event EventHandler<TocMapSelectedEventArgs> OnTocMapSelected;

		/// <summary>
		/// Event that is raised when a layer in the toc is selected by the users.
		/// </summary>
		event EventHandler<TocLayerSelectedEventArgs> OnTocLayerSelected;
		#endregion

		/// <summary>
		/// Selects the layer in the toc.
		/// </summary>
		/// <param name="layer">the layer to select</param>
		void SelectLayer(object layer);

        /// <summary>
        /// Gets or sets a value indicating whether allow delete legend item.
        /// </summary>
        /// <value><c>true</c> if allow delete; otherwise, <c>false</c>.</value>
        bool AllowDelete { get; set; }

        /// <summary>
        ///  Specify if delete action is allowed on the specific layer in the legend.
        /// </summary>
        /// <param name="layerName">The layer name.</param>
        /// <param name="allow">True if allowed.</param>
        void SetAllowDelete(string layerName, bool allow);

		/// <summary>
		/// Gets or sets a value indicating whether enable player.
		/// </summary>
		/// <value><c>true</c> if enable player; otherwise, <c>false</c>.</value>
		bool EnablePlayer { get; set; }

        /// <summary>
        /// Sets the enable export.
        /// </summary>
        /// <param name="layerExportType">Layer export type.</param>
        /// <param name="allow">If set to <c>true</c> allow.</param>
        void SetEnableExport(LayerExportType layerExportType, bool allow);

        /// <summary>
        /// UpdateAllowed:
        /// Gets or sets a value indicating whether legend can be updated.
        /// </summary>
        /// <value><c>true</c> if update is allowed; otherwise, <c>false</c>.</value>
        bool UpdateAllowed{ get; set; }
    }
}
