/*
 * View-port manager that also serves as a zoom-to-fit strategy and can set the view to a given set
 * of items; disposable.
 */
using System;
using System.Collections.Generic;

using Velroren.Production.Common.Visualization.Integration;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    public interface IViewPortManager : IZoomToFitStrategy, IDisposable
    {
        void SetViewPortToItems( IEnumerable<DurableId> itemIds );
    }
}
