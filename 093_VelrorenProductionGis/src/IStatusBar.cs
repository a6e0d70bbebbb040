using System;
using System.Runtime.InteropServices;
using System.Windows;

using Velroren.Production.Gis.StatusBar;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// Defines action and properties that enable the creation and management of a status bar in the map container.
    /// 
    /// The object is created at map component creation time and is available as a property of the map component.
    /// </summary>
    /// <seealso cref="Velroren.Production.Gis.IMap"/>
    [ComVisible(false)]
    public interface IStatusBar
    {
        #region Properties ( set by embeding container)
        /// <summary>
        /// When true, the status bar is visible.
        /// </summary>
        /// <remarks>
        /// The status bar should not be modified by the user.
        /// </remarks>
        bool Visible { get; set; }
        #endregion
        /// <summary>
        /// Event that is raised when the client should update it's status bar.
        /// </summary>
        event EventHandler<StatusBarEventArgs> OnStatusBarUpdated;
    }
}
