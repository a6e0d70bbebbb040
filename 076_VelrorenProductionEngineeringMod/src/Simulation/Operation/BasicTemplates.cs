// Written for the build: the templates and codes of the nodal analysis lines. A template or code
// holds its own name (the engine's keywords are hidden in this assembly); the value template
// writes the value after its line.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    internal static class BasicTemplates
    {
        internal const string Enabled = "Enabled";
        internal const string EngineQuantityPressure = "EngineQuantityPressure";
        internal const string FormattableOperationSetupInflow = "FormattableOperationSetupInflow";
        internal const string FormattableOperationSetupInflowPoints = "FormattableOperationSetupInflowPoints";
        internal const string FormattableOperationSetupInitialGuess = "FormattableOperationSetupInitialGuess";
        internal const string FormattableOperationSetupInletStream = "FormattableOperationSetupInletStream";
        internal const string FormattableOperationSetupLimitInflow = "FormattableOperationSetupLimitInflow";
        internal const string FormattableOperationSetupLimitOutflow = "FormattableOperationSetupLimitOutflow";
        internal const string FormattableOperationSetupMaxFlowRate = "FormattableOperationSetupMaxFlowRate";
        internal const string FormattableOperationSetupMaxOutflowPressure = "FormattableOperationSetupMaxOutflowPressure";
        internal const string FormattableOperationSetupOutflowPoints = "FormattableOperationSetupOutflowPoints";
        internal const string FormattableOperationSetupProdOutletPressure = "FormattableOperationSetupProdOutletPressure";
        internal const string FormattableOperationSetupSystemDataSuppressedPressure = "FormattableOperationSetupSystemDataSuppressedPressure";
        internal const string FormattableOperationSetupText = "FormattableOperationSetupText";
        internal const string ParameterSuppressedPressure = "ParameterSuppressedPressure";
        internal const string SingleFalse = "SingleFalse";
        internal const string SingleTrue = "SingleTrue";
        internal const string StreamPropertyConstraint = "StreamPropertyConstraint";
        internal const string Value = " {0}";
    }
}
