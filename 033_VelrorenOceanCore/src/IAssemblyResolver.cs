using System.Reflection;

namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Interface for assembly resolvers. Resolvers provide methods to add assemblies
  /// that are required in the runtime and methods to sign up to event when the runtime
  /// tries to resolve an assembly.
  /// </summary>
  internal interface IAssemblyResolver
  {
    /// <summary>
    /// Adds an assembly name to the set of assemblies that this resolver hanldes.
    /// </summary>
    /// <param name="assemblyName">Name of the assembly to add.</param>
    void AddAssemblyName(AssemblyName assemblyName);

    /// <summary>
    /// Adds the assembly binding redirect method for which will be called by
    /// calling Subscribe.
    /// </summary>
    /// <param name="dependentAssembly">The dependent assembly.</param>
    void AddBindingRedirect(DependentAssemblyInformation dependentAssembly);

    /// <summary>
    /// Subscribes to the events for assembly loading.
    /// </summary>
    void Subscribe();

    /// <summary>
    /// Unsubscribes from the event for assebmly loading.
    /// </summary>
    void Unsubscribe();
  }
}
