// Written for the build: the constant holder that NetworkLayoutService names is missing. Each
// constant is a name (of a property or text) whose real value the desktop's hidden strings held;
// it stands here as its own member name.
namespace Velroren.Production.Engineering.Desktop.Services
{
    internal static class StringTable
    {
        internal const string AnalyticsModuleCalculator_CalculateOutputPeak = "AnalyticsModuleCalculator_CalculateOutputPeak";
        internal const string Common_Controllers_Unable_To_Connect_to_the_Controller = "Common_Controllers_Unable_To_Connect_to_the_Controller";
        internal const string DesktopModule_ModuleInitialised = "DesktopModule_ModuleInitialised";
        internal const string DesktopModule_ServicesRegistered = "DesktopModule_ServicesRegistered";
        internal const string DiagnosticsMultiUploaderViewModel_CreateTransferChart = "DiagnosticsMultiUploaderViewModel_CreateTransferChart";
        internal const string PlannerServiceMeasurementManager3D_DisposeC = "PlannerServiceMeasurementManager3D_DisposeC";
        internal const string PlannerServiceMeasurementManager3D_TryCreateManagerDisposingBusyCursorAfterThat = "PlannerServiceMeasurementManager3D_TryCreateManagerDisposingBusyCursorAfterThat";
    }
}
