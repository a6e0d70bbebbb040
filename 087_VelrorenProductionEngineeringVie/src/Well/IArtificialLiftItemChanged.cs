using System;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well
{
    /// <summary>
    /// Notifies changes of artificial lift items
    /// </summary>
    public interface IArtificialLiftItemChanged
    {
        /// <summary>
        /// Gets the action invoked for a new item.
        /// </summary>
        Action<BoreholeArtificialLiftEquipmentViewModel, WellString, double> NewItemAction { get; }

        /// <summary>
        /// Gets the action invoked when a location changes.
        /// </summary>
        Action LocationChangedAction { get; }

        /// <summary>
        /// Suspends the downhole collection changed handling until disposed.
        /// </summary>
        IDisposable SuspendDownholeCollectionChanged();
    }
}
