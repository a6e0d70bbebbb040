using System;
using System.Collections.Specialized;
using Velroren.Ocean.Units;
using Velroren.Ocean.Units.Extensible;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// The desktop's unit system service; the shell removes it when it is disintegrated.
    /// </summary>
    public interface IUnitSystemService
    {
        /// <summary>The unit system the open workspace shows its values in.</summary>
        IUnitSystem CurrentWorkspaceUnitSystem { get; }

        /// <summary>Raised when unit systems are added, removed or read again.</summary>
        event EventHandler<NotifyCollectionChangedEventArgs> UnitSystemsChanged;

        /// <summary>Raised when the open workspace's unit system changes.</summary>
        event EventHandler<EventArgs> CurrentWorkspaceUnitSystemChanged;

        bool IsBuiltInUnitSystem(IUnitSystem unitSystem);

        void FireUnitSettingsChangedEvent();

        void SaveUnitSystem(IUnitSystem unitSystem, bool unitChanged);

        bool UpdateDescriptionOfCustomUnitSystem(string newDescription, IExtensibleUnitSystem unitSystem);
    }
}
