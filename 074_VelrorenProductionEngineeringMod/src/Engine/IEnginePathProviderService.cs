using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Engine
{
    /// <summary>
    /// Interface which defines engine path provider methods.
    /// The engine directory can be changed by the product of using a command line option, 
    /// accessing to this directory is intended to be caller agnostic. 
    /// Note that by default every system will have its own engine path and model still need to 
    /// access them, this service is intended to solve this problem.
    /// </summary>
    public interface IEnginePathProviderService
    {
        /// <summary>
        /// Contains the default engine directory
        /// </summary>
        string DefaultEngineDirectory { get; }

        /// <summary>
        /// Gets/Sets the current engine directory
        /// </summary>
        string EngineDirectory { get; set; }

        /// <summary>
        /// An event handler that will be called when the value of EngineDirectory on the object changes.
        /// </summary>
        event EventHandler EngineDirectoryChanged;

        /// <summary>
        /// Gets the current engine host directory.
        /// </summary>
        string EngineHostDirectory { get; }

        /// <summary>
        /// Gets the current engine components directory
        /// </summary>
        string EngineComponentsDirectory { get; }

        /// <summary>
        /// Gets the current path to engine host.
        /// </summary>
        string EngineHostPath { get; }
        
        /// <summary>
        /// Gets the path where the mpiexec.exe is located.
        /// </summary>
        string MPIExecPath { get; }

        /// <summary>
        /// Gets the path where the engine result is saved in the application data area
        /// </summary>
        string DefaultEngineOutputDirectory { get; }

        /// <summary>
        /// Gets/Sets the current engine output directory
        /// </summary>
        string EngineOutputDirectory { get; set; }
    }
}
