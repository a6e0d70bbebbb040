/*
 * Disposable handle whose Results task yields the parsed results, while SimulationMessages is read
 * directly without awaiting that task.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Threading.Tasks;

    using Velroren.Production.Common.Radix;

    public interface ISimulationResultsResponse: global::System.IDisposable {
        Task<IStrictOption<ISimulationResults>> Results { get; }

        ISimulationMessageInfoList SimulationMessages { get; }
    }
}
