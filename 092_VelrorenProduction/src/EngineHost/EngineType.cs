using System;

namespace Velroren.Production.EngineHost
{
    /// <summary>
    /// Chooses whether the engine runs the whole network or a single branch.
    /// </summary>
    enum EngineType
    {   
        // Whole Network
        Network,
        
        // Single branch
        SingleBranch
    }
}
