/*
 * Builds engine input for an ESP design operation in which the pump section is marked by a fixed
 * placeholder token instead of real pump lines. GenerateEngineInput has OperationInputWriter write
 * a single-branch model that contains a placeholder ESP node at the operation's pump depth, and
 * then drops the first line of that text. It then generates the lines ESPProfileLineGenerator
 * writes for a placeholder description and swaps every exact occurrence for the token. An
 * [OPERATIONS] section chosen by ReplacePumps is appended last. Both the node and the searched
 * text use ESPDesignPlaceholderESPDescription, and the swap only happens where the two texts match
 * exactly.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;

    internal static class ESPDesignInputGenerator
    {
        private const string OperationPlaceholder = "$--OPERATION PLACEHOLDER--";

        internal static IEngineInput GenerateEngineInput(ESPDesignOperation operation, EngineSettings engineSettings)
        {
            // Operations that fail the check get an input with empty text rather than an
            // exception.
            if (!ESPDesignOperationLogicBase.CanGenerateEngineInput(operation))
            {
                return new EngineInput(string.Empty);
            }
            string n = string.Empty;
            // A failure while writing is only traced and n stays empty. The later steps then run
            // on an empty string, so the result holds just the [OPERATIONS] section, e.g.
            // "[OPERATIONS]\nEDIT_ONLY".
            try
            {
                n = GenerateOperationInputLines(operation, engineSettings);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(string.Format("Could not generate Operation lines. Message: {0}", ex.Message));
            }
            // IndexOf returns -1 when there is no newline, so Substring(0) keeps the whole text.
            // Otherwise everything up to and including the first '\n' is cut, e.g. "A\nB\n"
            // becomes "B\n".
            n = RemoveFirstLine(n);

            n = ReplaceESPLinesWithPlaceholder(n, operation);
            n = AppendOperationsSection(n, operation);
            return new EngineInput(n);
        }

        private static string ReplaceESPLinesWithPlaceholder(
            string inputLines, ESPDesignOperation operation)
        {
            var writer = new ESPProfileLineGenerator(operation, false);
            writer.ModifyESP = true;
            // Replace acts only where this generated text occurs exactly in inputLines. It
            // replaces every occurrence, and with no match the input comes back unchanged and
            // without a token.
            var espLines = writer.GenerateFullInputLines(
                CreatePlaceholderESPDescription());
            inputLines = inputLines.Replace(espLines, "$--OPERATION PLACEHOLDER--");
            return inputLines;
        }

        private static string RemoveFirstLine(string text)
        {
            var index = text.IndexOf('\n');
            return text.Substring(index + 1);
        }

        internal static string GenerateOperationInputLines(
            ESPDesignOperation operation, EngineSettings engineSettings = null)
        {
            System.Collections.Generic.IDictionary<string, string>
                nameMap = new System.Collections.Generic.Dictionary<string, string>();
            // Both the name map and the output-variable list are empty here, unlike the
            // sub-operation writer, which passes the settings' output variables.
            var writer = new OperationInputWriter(
                operation,
                nameMap.AsReadOnly(), new System.Collections.Generic.List<IOutputVariable>(), false);
            // engineSettings is optional, and when it is null the writer's working directory is
            // not set.
            if (engineSettings != null)
            {
                writer.CurrentWorkingDirectory = engineSettings.WorkingDirectory;
            }
            // The node is registered before GenerateSingleBranchInputLines so that its lines are
            // part of the returned text.
            writer.AddUserDefinedEquipmentNode(CreatePlaceholderESPNode(operation));

            return writer.GenerateSingleBranchInputLines(
                "$--OPERATION PLACEHOLDER--", true);
        }

        private static IImplESPDescription CreatePlaceholderESPDescription()
        {
            var espDescription = new ESPDesignPlaceholderESPDescription();
            return espDescription;
        }

        private static UserDefinedFlowPathNode CreatePlaceholderESPNode(
            ESPDesignOperation operation)
        {
            var espDescription = CreatePlaceholderESPDescription();

            // The context is cast with as, so a context that is not a WellHead hands null to the
            // node.
            var node = new ESPFlowPathNode(
                operation.Context as WellHead,
                espDescription,
                operation.PumpDepth);
            return node;
        }

        private static string AppendOperationsSection(
            string inputLines, ESPDesignOperation operation)
        {
            // ReplacePumps true writes REPLACE_PUMPS and false writes EDIT_ONLY. The keyword ends
            // the text with no trailing newline.
            inputLines = inputLines + "[OPERATIONS]\n" +
                      (operation.ReplacePumps ? "REPLACE_PUMPS" : "EDIT_ONLY");
            return inputLines;
        }
    }
}
