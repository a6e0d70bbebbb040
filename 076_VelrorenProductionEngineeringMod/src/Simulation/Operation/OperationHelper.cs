namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// The keys an operation's stored result (TaskExecution) is filed under: its type, the name its
    /// result view provider is registered with (PerforationAnalysisOperation: "PerforationAnalysis"),
    /// and its configuration reference, the operation's durable id, as the other operation services
    /// file theirs.
    /// </summary>
    public static class OperationHelper
    {
        public static string GetResultType(IOperationExtension operation)
        {
            const string suffix = "Operation";
            var name = operation.GetType().Name;
            return name.EndsWith(suffix) ? name.Substring(0, name.Length - suffix.Length) : name;
        }

        public static string GetOperationIdForResult(IOperationExtension operation)
        {
            return operation.DurableId.ToString();
        }
    }
}
