/*
 * Exposes heat-exchanger equipment results through GenericEquipmentResult unchanged, adding no
 * members, so its behavior and data come entirely from that base class.
 */
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Units;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;


namespace Velroren.Production.Engineering.Common.Results
{
	/// <summary>
	/// Exposes HeatExchanger equipment results.
	/// </summary>
	public class HeatExchangerResult : GenericEquipmentResult
	{
        /// <summary>
        /// The constructor body is empty; it only runs the base constructor.
        /// </summary>
        public HeatExchangerResult()
        {
        }
    }
}
