/*
 * Builds a read-only simulation message from a JSON map, copying its sequence number, message
 * type, time and text. A null map is reported as an error through the status object rather than
 * thrown, and every property keeps its default.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    public class SimulationMessageInfo : ISimulationMessageInfo
    {
        public SimulationMessageInfo(IJsonMapFacade jsonMapFacade, IStatus status)
        {
            Initialize(jsonMapFacade, status);
        }

        private void Initialize(IJsonMapFacade jsonMapFacade, IStatus status)
        {
            if (jsonMapFacade != null)
            {
                // Each token is read only if it exists, so a missing one leaves the default (0 or
                // null) instead of failing the Get call.
                if (jsonMapFacade.TokenExists("SequenceNumber"))
                {
                    SequenceNumber = jsonMapFacade.Get<int>("SequenceNumber");
                }

                if (jsonMapFacade.TokenExists("MessageType"))
                {
                    MessageType = jsonMapFacade.Get<string>("MessageType");
                }

                if (jsonMapFacade.TokenExists("Time"))
                {
                    // Time stays the raw JSON string; it is not parsed.
                    Time = jsonMapFacade.Get<string>("Time");
                }

                if (jsonMapFacade.TokenExists("Message"))
                {
                    Message = jsonMapFacade.Get<string>("Message");
                }
            }
            else
            {
                status.SignalError("Simulation messages not found");
            }
        }

        /// <summary>
        /// Private setters fix all values once construction ends.
        /// </summary>
        public int SequenceNumber { get; private set; }

        public string MessageType { get; private set; }

        public string Time { get; private set; }

        public string Message { get; private set; }
    }
}
