/*
 * Serializable simulation request from CreateSimulationRequest; callers fill it through setters
 * covering output variables, boundary pairs, sensitivity variables, parallelism, the SetDupString
 * value and output flags.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem {
    using global::System.Collections.Generic;

    public interface ISimulationRequest: IISJsonLdSerializable {
        void SetOutputVariables(IEnumerable<IVariableInfo> outputVariables);

        void SetBoundaryConditions(IEnumerable<IBoundaryPair> boundaryPairs);

        void SetSensitivityVariables(IEnumerable<ISensitivity> sensitivityVariables);

        void SetParallelism(int parallelism);

        void SetDupString(string dupString);

        void SetGenerateOutput(bool generateOutput);
        
        void SetGenerateDynamicResults(bool generateDynamic);
    }
}
