// Written for the build: the texts of the main result that a run stores its output files under
// (RandomSubstitutions.resx beside this file).
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    using System.Resources;

    internal static class RandomSubstitutions
    {
        internal static ResourceManager ResourceManager { get; } = new ResourceManager(typeof(RandomSubstitutions).FullName, typeof(RandomSubstitutions).Assembly);
    }
}
