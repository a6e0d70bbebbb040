using System.Windows;

using Velroren.Production.Gis.Data;
using Velroren.Production.Gis.ToolBar;
using Velroren.Production.Gis.Map;
using Velroren.Production.Gis.Toc;
using Velroren.Production.Gis.Symbol;

namespace Velroren.Production.Gis
{
    /// <summary>
    /// The Interface ToolBarAction provides actions that must be performed within the toolbar in the map.
    /// 
    /// The object is created at map component creation time and is available as a property of the map component.
    /// </summary>
    /// <seealso cref="Velroren.Production.Gis.IMap"/>
    public interface IToolBarAction
    {
        #region Actions
        /// <summary>
        /// Runs a toolbar control by its command name.
        /// </summary>
        void RunControl(string commandName);
        #endregion
    }
}
