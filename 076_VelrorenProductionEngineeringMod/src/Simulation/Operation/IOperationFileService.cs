using Velroren.Production.Common.Diagnostics;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// The interface for OperationFileService.
    /// </summary>
    public interface IOperationFileService
    {
        /// <summary>
        /// Generates the operation input String.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="sensitivities">The sensitivities.</param>
        /// <param name="boundaries">The boundaries.</param>
        /// <param name="status">becomes false if wroteLine fails</param>
        OperationInput GenerateOperationInputString(IOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities, IEnumerable<IBoundaryPairExtension> boundaries, IStatus status = null);

        /// <summary>
        /// Gets the operation input file name.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <returns>The operation input file name.</returns>
        string GetOperationFileName(IOperation operation);

        /// <summary>
        /// Writes the opeartion file.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <param name="engineSettings">The engine settings.</param>
        /// <param name="errorMessage">returns with error.</param>
        /// <param name="opInput">operation input</param>
        /// <param name="sensitivities">The sensitivities.</param>
        /// <param name="boundaries">The boundaries.</param>
        /// <param name="status">becomes false if wroteLine fails</param>
        /// <returns>The operation input file name.</returns>
        string WriteOperationFile(IOperation operation, EngineSettings engineSettings, out string errorMessage, out OperationInput opInput, IEnumerable<ISensitivityVariableExtension> sensitivities, IEnumerable<IBoundaryPairExtension> boundaries, IStatus status = null);
    }
}
