/*
 * Maps a view's runtime type to a ViewType: the two network views get the geographic and logical
 * values, and any other type yields null.
 */
using Velroren.Production.Engineering.GISNetwork;
using Velroren.Production.Engineering.LogicalNetwork;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Views;
using System;

namespace Velroren.Production.Engineering.Desktop.Services
{
    public class ViewTypeProvider : IViewTypeProvider
    {
        public ViewType? GetViewType(Type type)
        {
            // Exact type equality, so a subclass of either view, or a null argument, also ends at
            // null.
            if (type == typeof(GISNetworkView))
            {
                return ViewType.GeographicView;
            }
            if (type == typeof(LogicalNetworkView))
            {
                return ViewType.LogicalView;
            }
            return null;
        }
    }
}
