using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;

namespace Velroren.Production.Engineering.Simulation.Controls
{
    /// <summary>
    /// Provides static helpers for Boundary Conditions
    /// </summary>
    public static class BoundaryConditionsHelper
    {
        /// <summary>
        /// Keys are exact runtime types; a subclass of one of these operations finds no entry and
        /// falls back to accepting everything.
        /// </summary>
        private static readonly Dictionary<Type, Func<Equipment, bool>> _canAcceptEquipmentMap = new Dictionary<Type, Func<Equipment, bool>>
        {
            { typeof(NetworkSimOperation), NetSimCanAcceptEquipment },
            { typeof(WellOptimizerOperation), OptimizerCanAcceptEquipment },
            { typeof(SystemPerformanceOperation), SystemPerformanceCanAcceptEquipment },
        };

        /// <summary>
        /// Checks if Equipment can be accepted by the Operation, for consideration in simulation or not.
        /// </summary>
        /// <param name="op">The Operation to check</param>
        /// <param name="equipment">The Equipment to check for inclusion in Simulation</param>
        public static bool CanAcceptEquipmentForSimulation(Operation op, Equipment equipment)
        {
            // Operations with no entry in the map accept every piece of equipment.
            return !_canAcceptEquipmentMap.ContainsKey(op.GetType()) || _canAcceptEquipmentMap[op.GetType()](equipment);
        }

        private static bool NetSimCanAcceptEquipment(Equipment equipment) => NetworkSimOperationGroupValidationScopeProvider.CanIncludeEquipmentInNetworkSimulation(equipment);

        // Check if it is well head, active well head and has conenctions, or it is a Network item
        private static bool OptimizerCanAcceptEquipment(Equipment equipment)
        {
            // A null equipment is accepted, not rejected.
            if (equipment == null)
                return true;

            // Equipment on a network is always accepted; only equipment outside any network is
            // checked against its well head.
            if (equipment.Network == null)
            {
                // Equipment that cannot reach a well head through its well string and borehole is
                // accepted.
                if (equipment.WellString?.Borehole?.WellHead == null)
                {
                    return true;
                }

                var wellHead = equipment.WellString.Borehole.WellHead;
                // An inactive well head excludes all equipment in its well.
                if (!wellHead.IsActive)
                {
                    return false;
                }

                // A well head with no connections is also excluded, so an isolated well is left
                // out of the optimization.
                if (!wellHead.GetConnections().Any())
                {
                    return false;
                }
            }

            return true;
        }

        private static bool SystemPerformanceCanAcceptEquipment(Equipment equipment) => SystemPerformanceOperationGroupValidationScopeProvider.CanIncludeEquipmentInSimulation(equipment);
    }
}
