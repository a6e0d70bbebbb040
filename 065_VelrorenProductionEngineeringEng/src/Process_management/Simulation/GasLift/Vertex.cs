/*
 * Mutable X, Y point, one endpoint of each line in GasLiftResult; copied by value.
 */
namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift
{

   public struct Vertex
   {
      public double X { get; set; }
      public double Y { get; set; }
   }

}
