/*
 * Names the zoom actions that can be passed as a command parameter: zoom in, zoom out, zoom to
 * fit, and zoom to an area.
 */
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.UI.Grid;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.UI
{
    /// <summary>
    /// The four members take the default values 0 to 3 in declaration order.
    /// </summary>
    public enum WellKnownCommandParameter
    {
        ZoomIn,
        ZoomOut,
        ZoomToFit,
        ZoomArea
    }
}
