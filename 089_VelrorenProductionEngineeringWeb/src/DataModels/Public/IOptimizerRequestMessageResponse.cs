/*
 * Optimizer request message data exposed as a JSON map facade, a plain value dictionary and a
 * string.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using Velroren.Production.Engineering.WebApiClient.Json;

    public interface IOptimizerRequestMessageResponse {
        IJsonMapFacade Json { get; }

        Dictionary<string, object> Values { get; }

        string MessageX64 { get; }
    }
}
