using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    /// <summary>
    /// Used to track when user equipment is added or removed from the given network.
    /// </summary>
    /// <remarks>
    /// The reason for certain filtering is that user equipment can be made up of multiple individual point equipment.
    /// We created this class to add a filter based on the super user equipment object (network).
    /// </remarks>
    internal class UserEquipmentEventSource : GenericEventSource<UserEquipment>
    {
        //
        // Constructor(s).
        //

        public UserEquipmentEventSource(IPresentationQueue eventSink, IEnumerable<UserEquipment> items) : 
            base(eventSink, items, x => x.Network != null)
        {
        }
    }
}
