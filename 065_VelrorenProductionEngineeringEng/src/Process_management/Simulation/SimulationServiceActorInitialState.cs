namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation
{
   /// <summary>
   /// Start-up data passed to SimulationServiceActor. All members are read once, when the actor
   /// starts.
   /// </summary>
   internal struct SimulationServiceActorInitialState
   {

      /// <summary>
      /// Implementation of the message system that will be used when creating connections dynamically.
      /// </summary>
      public IMessageSystem MessageSystem { get; set; }

      /// <summary>
      /// Handle for ISimulationActor associated to this ISimulationServiceActor.
      /// </summary>
      public ISimulationActor SimulationActor { get; set; }

      /// <summary>
      /// Name of the address where requests are sent.
      /// </summary>
      public string RequestAddressName { get; set; }

      /// <summary>
      /// Passed to StartSimulationProcess when Initialize runs. It is also exposed unchanged as
      /// NumberOfProcesses.
      /// </summary>
      public int NumberOfProcesses { get; set; }
   }
}
