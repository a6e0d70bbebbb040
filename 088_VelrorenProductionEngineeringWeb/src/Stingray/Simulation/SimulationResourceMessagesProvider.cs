using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation
{
    /// <summary>
    /// The messages of a simulation run as resources, in the order they were reported; times in
    /// the round-trip (ISO 8601) form.
    /// </summary>
    public class SimulationResourceMessagesProvider : ISimulationResourceMessagesProvider
    {
        public IEnumerable<SimulationMessageResource> GetSimulationMessages(IEnumerable<SimulationMessageInfo> messages)
        {
            return (messages ?? Enumerable.Empty<SimulationMessageInfo>())
                .OrderBy(message => message.SequenceNumber)
                .Select(message => new SimulationMessageResource(message.SequenceNumber, message.MessageType.ToString(),
                    message.Time.ToString("o", CultureInfo.InvariantCulture), message.Message))
                .ToList();
        }
    }
}
