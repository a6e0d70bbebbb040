// Other names that the simulation files give their own types (wave 4). Each name is joined to the
// one type that plays its role, read from how the files use it. One line per name.
// The engine instance: OperationEngine is built with (EngineSettings, bool primeEngine,
// IEnginePathProviderService) and has the events, messages, Results, Operation, RunOperation,
// SetOperationLines, SetESPOperationLines, SetESPSpeed and StartEngineClient that the callers use.
global using PipesimEngine = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.OperationEngine;
global using PipesimEngineBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.OperationEngine;
global using EngineInstanceBase = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.OperationEngine;
global using EngineInstance = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.OperationEngine;
global using ManagedEngineInstance = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.OperationEngine;
global using kv26l7i8wbmpsm = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine.OperationEngine;
// The equipment an engine call names by Name and Type: IEquipmentDescription.
global using EquipmentDescriptor = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.IEquipmentDescription;
// The pool of idle engine instances of an ESP design (GetIdleEngineInstance, CreateEngineInstanceItem, AddToPool).
global using EngineFactory = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.EngineInstancePool;
// The ESP design's engine instances (GetOrCrateEngineInstance, CreateAndInitializeEngineInstances, CreateNewResult).
global using EngineInstanceManager = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.ESPDesignEngineFactory;
// The context of an ESP design sub-operation (SetupESPDesignOperationContext returns it).
global using OperationContext = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.ESPDesignContext;
// The engine input kept for an ESP design sub-operation: the EngineInput that ESPDesignInputGenerator builds.
global using ESPDesignEngineInput = Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine.EngineInput;
// The ESP design's run actor (Create(service, logic, operation, settings, callbacks), AddDisposableToken, Cancel): ESPDesignOperationExecutor.
global using ESPDesignOperationRunAsyncActor = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.ESPDesignOperationExecutor;
