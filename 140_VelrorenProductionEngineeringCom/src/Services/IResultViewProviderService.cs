using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Common.Services
{
    /// <summary>
    /// The views of a kind of simulation result; a module registers one per result type.
    /// </summary>
    public interface IResultViewProvider
    {
        /// <summary>The view models that show a task execution's results (extraInfo: what the caller hands on, such as the results manager).</summary>
        ICollection<ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null);
    }

    /// <summary>
    /// The result view providers by result type.
    /// </summary>
    public interface IResultViewProviderService
    {
        void Register(string type, IResultViewProvider provider);

        IResultViewProvider GetProvider(string type);
    }
}
