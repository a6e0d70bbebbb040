/*
 * A list of simulation messages that also tracks the largest SequenceNumber seen. It starts from
 * int.MinValue, so an empty list reports that value.
 */
using System.Collections.Generic;

// ReSharper disable CheckNamespace

namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public
// ReSharper restore CheckNamespace
{
	internal class SimulationMessageInfoList : List<ISimulationMessageInfo>, ISimulationMessageInfoList
    {
        internal SimulationMessageInfoList()
        {
            HighestSequenceNumber = int.MinValue;
        }

        /// <summary>
        /// Hides List.Add, so only items added through this method update HighestSequenceNumber.
        /// For example, adding 3, 7 and 5 leaves it at 7.
        /// </summary>
        public void Add(ISimulationMessageInfo simulationMessageInfo)
        {
            if (simulationMessageInfo.SequenceNumber > HighestSequenceNumber)
            {
                HighestSequenceNumber = simulationMessageInfo.SequenceNumber;
            }
            base.Add(simulationMessageInfo);
        }
        
        public int HighestSequenceNumber { get; set; }

        public static ISimulationMessageInfoList Empty = new SimulationMessageInfoList();
	}
}
