/*
 * Declares HeatTransferWriter, a public class that has no members.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{	
	namespace Writers
	{
		public class HeatTransferWriter
		{
		}
	}
}
