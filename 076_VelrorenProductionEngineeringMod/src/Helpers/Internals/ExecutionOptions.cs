namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals
{
    /// <summary>
    /// Execution Option strings.
    /// </summary>
    internal static class ExecutionOptions
    {
        /// <summary>
        /// Global Pipesim 2010 pipe segment layout keyword.
        /// </summary>
        public const string UseGlobalFlowCorrelation = "UseGlobalFlowCorrelation";

        /// <summary>
        /// Global Pipesim 2010 pipe segment layout keyword.
        /// </summary>
        public const string UseGlobalHeatTransfer = "UseGlobalHeatTrasnsfer";

        /// <summary>
        /// OutputVariableTemplate layout keyword.
        /// </summary>
        public const string OutputVariableTemplate = "OutputVariableTemplate";

        /// <summary>
        /// Each name below is the key string for an engine execution option, so renaming a value
        /// changes what the engine receives, not just the C# symbol.
        /// </summary>
        public const string MaxPipeSegmentLengthName = "MaxPipeSegmentLength";
        /// <summary>
        /// Paired with MaxPipeSegmentLengthName; the two keys are distinct strings, so callers must
        /// pick the one meant for the engine.
        /// </summary>
        public const string MaxPipeSegmentLengthInEngineName = "MaxPipeSegmentLengthInEngine";
        public const string AdditionalShortSegments = "AdditionalShortSegments";
        public const string PrintComputationSegmentResult = "PrintComputationSegmentResult";
        /// <summary>
        /// These keys carry no documentation of their own; their values are matched as literal
        /// text, so spelling and casing must stay exactly as written.
        /// </summary>
        public const string SegmentsPerPipeName = "SegmentsPerPipe";

        /// <summary>
        /// Global flag to toggle off all wells in STEM.
        /// </summary>
        public const string GlobalWellsOffline = "GlobalWellsOffline";

        /// <summary>
        /// Global flag to bypass validation error of extended keywords
        /// </summary>
        public const string IgnoreValidationError = "IgnoreValidationError";
    }
}
