/*
 * Handles pressure-temperature profile operations by validating them through the shared status
 * checks and then building their engine input. It generates the operation's keyword lines and sub
 * code keywords, and lets the wet gas compressor helper add entries for the sensitivities. It then
 * hands the keywords read-only to a single branch writer, set up with the case count and working
 * directory. Last, it packages the writer's keyword map, referenced files and generated lines as
 * the operation input.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    ///     This class is responsible for preparing the input that goes to the edd file.
    /// </summary>
    internal class PressureTempProfileOperationPreValidator :
        OperationHandler<PressureTempProfileOperation>
    {
        protected override OperationStatus Validate(PressureTempProfileOperation operation, IEnumerable<ISensitivityVariableExtension> sensitivities)
        {
            return operation.GetOperationStatus(sensitivities);
        }

        protected override OperationInput GenerateOperationInput(PressureTempProfileOperation operation, string currentWorkingDirectory, IEnumerable<ISensitivityVariableExtension> sensitivities, IEnumerable<IBoundaryPairExtension> boundaries)
        {
            IDictionary<string, string> subCodekeywords;
            var keywords = EngineInputInternalHelper.GenerateOperationLines(operation, out subCodekeywords, sensitivities);

            var wetgasCompressorHelper = new WetgasCompressorMultipleSensitivityHelper();
            // The compressor helper adds to the sub code keywords, so it must run before the
            // dictionary is handed to the writer as read-only.
            wetgasCompressorHelper.AddExtraMainItemsForWetGasCompressors(operation, subCodekeywords, sensitivities);

            var writer = new SingleBranchOperationWriter(operation, subCodekeywords.AsReadOnly(), OutputVariables, false);
            // The case count is derived from the sensitivities, and it is set together with the
            // working directory before the lines are generated.
            writer.NumCases = operation.GetNumCases(sensitivities);
            writer.CurrentWorkingDirectory = currentWorkingDirectory;
            var inputLines = writer.GenerateSingleBranchInputLines(keywords, true);

            var inputs = new OperationInput(writer.KeywordInfoMap, writer.RefrencedFiles, inputLines);
            return inputs;
        }
    }
}
