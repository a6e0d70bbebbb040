/*
 * One point of the gas lift response, built by GasLiftResponseResult from one engine result; CHP
 * takes the engine's casingHeadPressure.
 */
namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLiftResponse
{
   public struct GasLiftResponseDataPoint
   {
      public double Alpha { get; set; }

      public double Qinj { get; set; }

      public double CHP { get; set; }

      public double Qliq { get; set; }

      public double DeepestInjectionPoint { get; set; }
   }
}
