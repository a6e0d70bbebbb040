// Written for the build: the keyword pieces that the PCP writer and the option writer put
// together. A keyword or template holds its own name (the engine's keywords are hidden in this
// assembly); a measurement holds the name the unit converters know it by (blank: no unit), and a
// flag or separator its plain text.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    internal static class WriterKeywords
    {
        internal const string True = "true";
        internal const string False = "false";
        internal const string TRUE = "TRUE";
        internal const string FALSE = "FALSE";
        internal const string Space = " ";
        internal const string None = "";
        internal const string UnitlessDisplaySymbol = "";
        internal const string LengthDisplay = "Length";
        internal const string SpeedDisplay = "Motor_Speed";
        internal const string PumpSuffix = " Pump";
        internal const string SeparatorLine = "!";
        internal const string FLOWRATE_RELATIVE_ERROR = "FLOWRATE_RELATIVE_ERROR";
        internal const string FlowFactorSubCode = "FlowFactorSubCode";
        internal const string GasSeparator = "GasSeparator";
        internal const string HeadFactorSubCode = "HeadFactorSubCode";
        internal const string MAPI = "MAPI";
        internal const string MotorSpeed = "MotorSpeed";
        internal const string NominalRate = "NominalRate";
        internal const string OperatingSpeed = "OperatingSpeed";
        internal const string PIPESIM_MODEL_OPTION_FLOWRATE_RELATIVE_ERROR = "PIPESIM_MODEL_OPTION_FLOWRATE_RELATIVE_ERROR";
        internal const string PowerCorrectionCoeffA = "PowerCorrectionCoeffA";
        internal const string PowerCorrectionCoeffB = "PowerCorrectionCoeffB";
        internal const string PowerFactorSubCode = "PowerFactorSubCode";
        internal const string ProgressivePumpCommentLine = "ProgressivePumpCommentLine";
        internal const string ProgressivePumpCommentTemplate = "ProgressivePumpCommentTemplate";
        internal const string ProgressivePumpKeyword = "ProgressivePumpKeyword";
        internal const string ProgressivePumpPerf = "ProgressivePumpPerf";
        internal const string ProgressivePumpTemplate = "ProgressivePumpTemplate";
        internal const string ProgressivePumpTemplateArray = "ProgressivePumpTemplateArray";
        internal const string PumpCrvField = "PumpCrvField";
        internal const string SlipSubCode = "SlipSubCode";
        internal const string TopDriveDiameter = "TopDriveDiameter";
        internal const string USE_CONSTANT_PRESSURE_DROP = "USE_CONSTANT_PRESSURE_DROP";
        internal const string UseViscosityCorr = "UseViscosityCorr";
        internal const string WATERCUT_TOLERANCE = "WATERCUT_TOLERANCE";
    }
}
