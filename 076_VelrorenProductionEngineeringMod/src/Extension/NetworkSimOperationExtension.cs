/*
 * Chooses an operation's boundary conditions and writes their values back into the network model.
 * An INetworkOperation with surface boundary conditions enabled uses only surface pairs, and any
 * other operation uses only reservoir pairs; two more flags decide whether activity states and
 * initial equipment settings are published. UpdateModelFromBoundaryConditions dispatches each pair
 * on the type of its boundary node, locks each object before changing it and commits everything in
 * one transaction. The counting helpers report how many boundary equations active pairs add, and
 * UnitConverterFactory forwards to the model's unit converters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Velroren.Production.Engineering.EngineService.Client;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Model.StandardDomain.Extension
{
    #region Read From Model and Publish Operation  Extensions

    /// <summary>
    /// Operation Extension class
    /// </summary>
    public static class NetworkSimOperationExtension
    {
        #region BoundaryCondition Extensions

        #region Build BoundaryCondition

        /// <summary>
        /// Get Number Of Boundary Conditions Required
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public static int GetRequiredBCCount(BoundaryPair condition)
        {
            // If zone or fluidlink the number of equations c > 1 variable 
            // otherwise all other equipments don't impact numbering Equations
            if (condition == null || !condition.IsActive || condition.BoundaryNode is FluidLink || condition.BoundaryNode is Zone)
            {
                // Null and inactive pairs add nothing, and neither do zone or fluid-link nodes.
                return 0;
            }
            else
            {
                // Any other active boundary node counts as exactly one.
                return 1;
            }
        }

        public static int GetRequiredBCCount(IEnumerable<BoundaryPair> fluidlinks,  WellHead wellHead, BoundaryPair bottomFluidLink)
        {
            // Count all active fluidlinks
            return fluidlinks.Count(x => x.IsActive);
        }

        /// <summary>
        /// Get All BoundaryConditions anyway of surface or reservoir
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>

        public static IEnumerable<BoundaryPair> GetBoundaryConditions(this Operation operation)
        {
            // Each pair falls into exactly one of the two sets by its IsSurfaceCondition flag, and
            // an operation that is not a network operation always gets the reservoir set.
            if (operation.IsSurfaceBoundaryConditionOperation())
            {
                return operation.GetSurfaceConditions();
            }
            else
            {
                return operation.GetReservoirConditions();
            }
        }

        /// <summary>
        /// Get Surface Conditions
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        private static IEnumerable<BoundaryPair> GetSurfaceConditions(this Operation operation)
        {
            // Copies into a new list, so later changes to operation.BoundaryConditions do not
            // alter the returned set.
            List<BoundaryPair> boundaryPairs = new List<BoundaryPair>();
            foreach (BoundaryPair boundaryPair in operation.BoundaryConditions)
            {
                if (boundaryPair.IsSurfaceCondition)
                {
                    boundaryPairs.Add(boundaryPair);
                }
            }
            return boundaryPairs;
        }

        /// <summary>
        /// Get Reservoir Conditions
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        private static IEnumerable<BoundaryPair> GetReservoirConditions(this Operation operation)
        {
            List<BoundaryPair> boundaryPairs = new List<BoundaryPair>();
            foreach (BoundaryPair boundaryPair in operation.BoundaryConditions)
            {
                if (!boundaryPair.IsSurfaceCondition)
                {
                    boundaryPairs.Add(boundaryPair);
                }
            }
            return boundaryPairs;
        }

        /// <summary>
        /// Has Surface Boundary Condition
        /// </summary>
        /// <param name="operation"></param>
        /// <returns></returns>
        private static bool IsSurfaceBoundaryConditionOperation(this Operation operation)
        {
            INetworkOperation networkOperation = operation as INetworkOperation;

            // Only operations implementing INetworkOperation can opt into surface conditions;
            // every other operation type yields false.
            if (networkOperation != null && networkOperation.UseSurfaceBoundaryConditions)
            {
                return true;
            }

            return false;
        }

        private static bool UseBoundaryActivesForOperation(this Operation operation)
        {
            INetworkOperation networkOperation = operation as INetworkOperation;

            // Unlike the surface check, this defaults to true: an operation that is not an
            // INetworkOperation always publishes activity states.
            if (networkOperation == null || networkOperation.CanPublishBoundaryActiveStatus)
            {
                return true;
            }

            return false;
        }

        private static bool PublishInitialConditionsForOperation(this Operation operation)
        {
            INetworkOperation networkOperation = operation as INetworkOperation;

            // Same default as the activity check: operations that are not network operations
            // always publish initial conditions.
            if (networkOperation == null || networkOperation.CanPublishInitialConditions)
            {
                return true;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Update Model From Operation Boundary Conditions
        /// </summary>
        /// <param name="operation"></param>
        public static void UpdateModelFromBoundaryConditions(this Operation operation)
        {
            // Commit is the final step, so changes are committed only after every pair has been
            // processed.
            using (INuTransaction transaction = NuDataManager.NewTransaction())
            {
                // Holds the durable instance ids of wells whose flow rates were already set from a
                // fluid link, so a well with several links takes its rates from the first one
                // processed.
                List<string> tmpWells = new List<string>();
                foreach (BoundaryPair boundaryPair in operation.GetBoundaryConditions())
                {
                    WellHead wellHead = boundaryPair.BoundaryNode as WellHead;
                    if (wellHead != null)
                    {
                        // Well head activity and the well stream outlet are written only in
                        // surface mode, and only when the well head has an outlet.
                        if (operation.IsSurfaceBoundaryConditionOperation() && wellHead.WellStreamOutlet != null)
                        {
                            transaction.Lock(wellHead);
                            wellHead.IsActive = boundaryPair.IsActive;
                            transaction.Lock(wellHead.WellStreamOutlet);
                            boundaryPair.UpdateSourceFromBoundaryCondition(wellHead.WellStreamOutlet);
                        }

                        if (operation.PublishInitialConditionsForOperation())
                        {
                            //update equipment operating conditions at wellhead surface node
                            if (!double.IsNaN(boundaryPair.InjectionRate))
                            {
                                GasLiftInjection gasLift = wellHead.SinglePort;
                                if (gasLift != null)
                                {
                                    transaction.Lock(gasLift);
                                    gasLift.GasRate = boundaryPair.InjectionRate;
                                }
                            }
                            //OperatingFrequency
                            if (!double.IsNaN(boundaryPair.ESPOperatingFrequency))
                            {
                                ESP esp = wellHead.SingleEsp;
                                if (esp != null)
                                {
                                    transaction.Lock(esp);
                                    esp.OperatingFrequency = boundaryPair.ESPOperatingFrequency;
                                }
                            }
                            
                            // PCP Speed
                            if (!double.IsNaN(boundaryPair.PCPOperatingSpeed))
                            {
                                PCP pcp = wellHead.SinglePcp;
                                if (pcp != null)
                                {
                                    transaction.Lock(pcp);
                                    pcp.OperatingSpeed = boundaryPair.PCPOperatingSpeed;
                                }
                            }
                            //bean size
                            if (!double.IsNaN(boundaryPair.BeanSize))
                            {
                                Choke choke = wellHead.SingleChoke;
                                if (choke != null)
                                {
                                    transaction.Lock(choke);
                                    choke.BeanSize = boundaryPair.BeanSize;
                                }
                            }
                        }
                    }
                    else
                    {
                        Source source = boundaryPair.BoundaryNode as Source;
                        if (source != null)
                        {
                            transaction.Lock(source);
                            // The whole source is passed to UpdateSourceFromBoundaryCondition, and
                            // unlike sinks and injectors, no activity is set on it here directly.
                            boundaryPair.UpdateSourceFromBoundaryCondition(source);
                        }
                        else
                        {
                            Sink sink = boundaryPair.BoundaryNode as Sink;
                            if (sink != null)
                            {
                                transaction.Lock(sink);
                                // Sinks take activity, pressure, all three rates and the flow-rate
                                // type directly from the pair.
                                sink.IsActive = boundaryPair.IsActive;
                                sink.Pressure = boundaryPair.Pressure;
                                sink.GasFlowRate = boundaryPair.GasFlowRate;
                                sink.LiquidFlowRate = boundaryPair.LiquidFlowRate;
                                sink.MassFlowRate = boundaryPair.MassFlowRate;
                                sink.FlowrateType = boundaryPair.FlowRateType;
                            }
                            else
                            {
                                Injector injector = boundaryPair.BoundaryNode as Injector;
                                if (injector != null)
                                {
                                    transaction.Lock(injector);
                                    injector.IsActive = boundaryPair.IsActive;
                                    // Injectors take temperature instead of pressure, and their
                                    // fluid is refreshed from the pair after the scalar values.
                                    injector.Temperature = boundaryPair.Temperature;
                                    injector.GasFlowRate = boundaryPair.GasFlowRate;
                                    injector.LiquidFlowRate = boundaryPair.LiquidFlowRate;
                                    injector.MassFlowRate = boundaryPair.MassFlowRate;
                                    injector.FlowrateType = boundaryPair.FlowRateType;
                                    boundaryPair.UpdateModelFluid(injector);
                                }
                                else
                                {
                                    Zone zone = boundaryPair.BoundaryNode as Zone;

                                    if (zone != null)
                                    {
                                        transaction.Lock(zone);
                                        // Zones receive only temperature and pressure; their
                                        // activity is not changed here.
                                        zone.Temperature = boundaryPair.Temperature;
                                        zone.Pressure = boundaryPair.Pressure;
                                    }
                                    else
                                    {
                                        FluidLink fluidLink = boundaryPair.BoundaryNode as FluidLink;
                                        // Fluid links are applied only when the operation uses
                                        // reservoir boundary conditions.
                                        if (fluidLink != null && !operation.IsSurfaceBoundaryConditionOperation())
                                        {
                                            transaction.Lock(fluidLink);

                                            if (operation.UseBoundaryActivesForOperation())
                                            {
                                                // The link's new activity is assigned before
                                                // DeactivateIfNeeded runs on its well head, and a
                                                // true result is logged under the operation's name.
                                                fluidLink.IsActive = boundaryPair.IsActive;
                                                if (fluidLink.WellString.Borehole.WellHead.DeactivateIfNeeded())
                                                {
                                                    ContextCoreLogger.Info("Well " +
                                                                           fluidLink.WellString.Borehole.WellHead.Name +
                                                                           " status is set as Inactive.", operation.Name);
                                                }
                                            }
                                            // Reservoir pressure and temperature are written
                                            // whether or not activity publishing is enabled.
                                            fluidLink.ReservoirPressure = boundaryPair.Pressure;
                                            fluidLink.ReservoirTemperature = boundaryPair.Temperature;

                                            var owningWellHead = fluidLink.WellString.Borehole.WellHead;
                                            if (owningWellHead != null && !tmpWells.Contains(owningWellHead.DurableId.Instance))
                                            {
                                                tmpWells.Add(owningWellHead.DurableId.Instance);
                                                // We can update it from operation from well reservoir conditions for now.
                                                transaction.Lock(owningWellHead);
                                                owningWellHead.GasFlowRate = boundaryPair.GasFlowRate;
                                                owningWellHead.LiquidFlowRate = boundaryPair.LiquidFlowRate;
                                                owningWellHead.MassFlowRate = boundaryPair.MassFlowRate;
                                                owningWellHead.FlowRateType = boundaryPair.FlowRateType;
                                            }
                                            // The fluid update runs for every link, including
                                            // links whose well is already in tmpWells.
                                            boundaryPair.UpdateModelFluid(fluidLink);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                transaction.Commit();
            }
        }

        #endregion
    }

    public class UnitConverterFactory
    {
        /// <summary>
        /// Returns the delegate from ModelUnitConverterFactory for the named measurement as is,
        /// without wrapping it.
        /// </summary>
        public static Func<double, double> GetEngineToSI(string measurement)
        {
            return ModelUnitConverterFactory.ToSIConverter(measurement);
                 
        }

        public static Func<double, double> GetSIToEngine(string measurement)
        {
            return ModelUnitConverterFactory.ToEngineConverter(measurement);

        }
    }
    #endregion
}
