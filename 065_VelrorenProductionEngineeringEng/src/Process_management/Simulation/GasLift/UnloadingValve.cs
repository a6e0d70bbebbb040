/*
 * Client-side copy of one unloading valve from the engine's gas lift design response;
 * GasLiftResult builds one per engine valve. The constructor copies each scalar one to one, with
 * Id taken from uniqueValveId. It turns the pp_min and pp_max points into (x, y) tuples and
 * translates the engine status enum into ValveStatus.
 */
using System;
using Velroren.Production.EngineService;
using Velroren.Production.EngineService.Simulation;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift
{
   public class UnloadingValve
   {
      public int Id { get; private set; }

      public double Depth { get; private set; }

      public double Ptro { get; private set; }

      public double Ptrd { get; private set; }

      public double Pd { get; private set; }

      public double TPE { get; private set; }

      public double TEFF { get; private set; }

      public double Pop { get; private set; }

      public double Pvo { get; private set; }

      public double Pso { get; private set; }

      public double Pvc { get; private set; }

      public double Psc { get; private set; }

      public double Pi { get; private set; }

      public double Pp { get; private set; }

      public double Tptro { get; private set; }

      public double Ti { get; private set; }

      public double Ta { get; private set; }

      public double Tp { get; private set; }

      public double Psp { get; private set; }

      public double DesignUnloadingGasInjectionRate { get; private set; }

      public double ActualUnloadingGasInjectionRate { get; private set; }

      public double ActualUnloadingLiquidRate { get; private set; }

      /// <summary>
      /// Unlike the scalar values, PpMax, PpMin and Status have public setters, so code holding the
      /// valve can replace them after construction.
      /// </summary>
      public Tuple<double, double> PpMax { get; set; }

      public Tuple<double, double> PpMin { get; set; }

      public ValveStatus Status { get; set; }

      /// <summary>
      /// The parameter type is fully qualified because it shares its simple name with this class.
      /// All values are copied, so later changes to the engine object do not reach this one.
      /// </summary>
      public UnloadingValve(Velroren.Production.EngineService.Simulation.UnloadingValve unloadingValve)
      {
         Id = unloadingValve.uniqueValveId;
         Depth = unloadingValve.depth;
         Ptro = unloadingValve.Ptro;
         Ptrd = unloadingValve.Ptrd;
         Pd = unloadingValve.Pd;
         TPE = unloadingValve.tpe;
         TEFF = unloadingValve.teff;
         Pvo = unloadingValve.Pvo;
         Pso = unloadingValve.Pso;
         Pvc = unloadingValve.Pvc;
         Psc = unloadingValve.Psc;
         Pi = unloadingValve.Pi;
         Pp = unloadingValve.Pp;
         Pop = unloadingValve.Pop;
         Tptro = unloadingValve.Tptro;
         Ti =unloadingValve.Ti;
         Tp = unloadingValve.Tp;
         Ta = unloadingValve.Ta;
         Psp = unloadingValve.Psp;
         DesignUnloadingGasInjectionRate = unloadingValve.design_unloading_gas_injection_rate;
         ActualUnloadingGasInjectionRate = unloadingValve.actual_unloading_gas_injection_rate;
         ActualUnloadingLiquidRate = unloadingValve.actual_unloading_liquid_rate;

         // Item1 holds the point's x and Item2 its y, for both PpMin and PpMax.
         PpMin = new Tuple<double, double>(unloadingValve.pp_min.x, unloadingValve.pp_min.y);
         PpMax = new Tuple<double, double>(unloadingValve.pp_max.x, unloadingValve.pp_max.y);

         Status = SetValveStatus(unloadingValve.status);
      }

      /// <summary>
      /// Maps the four engine statuses one to one onto ValveStatus. Any other UnloadingValveStatus
      /// value throws ArgumentException, so neither the valve nor the GasLiftResult building it is
      /// created with an unmapped status.
      /// </summary>
      private static ValveStatus SetValveStatus(UnloadingValveStatus status)
      {
         switch (status)
         {
            case UnloadingValveStatus.Open:
               return ValveStatus.Open;
            case UnloadingValveStatus.Closed:
               return ValveStatus.Closed;
            case UnloadingValveStatus.Submerged:
               return ValveStatus.Submerged;
            case UnloadingValveStatus.Transition:
               return ValveStatus.Transition;
            default:
               throw new ArgumentException("UnloadingValve.SetValveStatus: Unknown valve status");
         }
      }
   }
}
