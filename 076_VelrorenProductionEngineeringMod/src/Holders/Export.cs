// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    // Used in WellheadExporter.cs.
    internal static partial class Constants
    {
        internal static partial class PropertyNames
        {
            internal const string DatabaseFileField = "DatabaseFileField";
        }
    }

    // Used in WellImportExportHelper.cs.
    internal static partial class DatabaseAccessStrings
    {
        internal const string DatabaseFileKey = "DatabaseFileKey";
    }

    // Used in WellImportExportHelper.cs.
    internal static partial class DbUri
    {
        internal const string DefaultBaseDbUriString = "DefaultBaseDbUriString";
    }

    // Used in WellImportExportHelper.cs.
    internal static partial class ErrorsStrings
    {
        internal const string FailedOnCreatingProductionWorkspace = "FailedOnCreatingProductionWorkspace";
        internal const string RemoveTempDummyWorkspaceFailed = "RemoveTempDummyWorkspaceFailed";
    }

    // Used in FluidsImporter.cs.
    internal static partial class Messages
    {
        internal const string BoundsFileNotLoaded = "BoundsFileNotLoaded";
        internal const string CompositionalFluidImportFailure = "CompositionalFluidImportFailure";
        internal const string DateFormat = "DateFormat";
        internal const string EvaluatingFluidPropertyUndefinedException = "EvaluatingFluidPropertyUndefinedException";
        internal const string FirstCopyMark = "FirstCopyMark";
        internal const string ImportingFluidWillBeRenamed = "ImportingFluidWillBeRenamed";
        internal const string ImportingFluidWillReplacePVTFluid = "ImportingFluidWillReplacePVTFluid";
        internal const string NotPossibleToImportFluidBecauseAreDifferents = "NotPossibleToImportFluidBecauseAreDifferents";
        internal const string NotPossibleToImportFluidBecauseBICTablesAreDifferents = "NotPossibleToImportFluidBecauseBICTablesAreDifferents";
        internal const string NotPossibleToImportFluidBecauseBICsCorrelationAreDifferents = "NotPossibleToImportFluidBecauseBICsCorrelationAreDifferents";
        internal const string NotPossibleToImportFluidBecauseFluidDefinitionsAreDifferents = "NotPossibleToImportFluidBecauseFluidDefinitionsAreDifferents";
        internal const string NotPossibleToImportFluidBecauseFluidPackageAreDifferents = "NotPossibleToImportFluidBecauseFluidPackageAreDifferents";
        internal const string NotPossibleToImportFluidBecauseSalinityModelTypeAreDifferents = "NotPossibleToImportFluidBecauseSalinityModelTypeAreDifferents";
        internal const string PluralCopyMark = "PluralCopyMark";
        internal const string TemporaryFluidForImportEvaluation = "TemporaryFluidForImportEvaluation";
    }

    // Used in SimulationSettingsImporter.cs.
    internal static partial class ModelOptionsExtension
    {
        internal const string EnableOverrideDefaultHeatTransferName = "EnableOverrideDefaultHeatTransferName";
        internal const string OverrideFlowCorrelationsName = "OverrideFlowCorrelationsName";
    }

    // Used in WellheadExporter.cs.
    internal static partial class Resources
    {
        internal const string ErrorWhileExportingWell = "ErrorWhileExportingWell";
        internal const string UnableToCleanupTemp = "UnableToCleanupTemp";
    }
}
