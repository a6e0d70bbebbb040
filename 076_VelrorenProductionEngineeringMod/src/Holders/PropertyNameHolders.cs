// Written for the build: Compressor and CompressorCatalogData key their attribute dictionaries and
// change checks by ResourceStrings.X, which there names the property X (as the other facades key
// them by the property name); the two texts Compressor also reads come from CoreResourceStrings.
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    partial class Compressor
    {
        private static class ResourceStrings
        {
            internal const string CatalogData = "CatalogData";
            internal const string DurableId = "DurableId";
            internal const string HonourStonewallLimit = "HonourStonewallLimit";
            internal const string IsReciprocating = "IsReciprocating";
            internal const string Route = "Route";
            internal static string Validation_Colon => CoreResourceStrings.Validation_Colon;
            internal static string Validation_Compressor => CoreResourceStrings.Validation_Compressor;
        }
    }

    partial class CompressorCatalogData
    {
        private static class ResourceStrings
        {
            internal const string DurableId = "DurableId";
            internal const string HeadFactor = "HeadFactor";
            internal const string MaxFlowRate = "MaxFlowRate";
            internal const string MinFlowRate = "MinFlowRate";
            internal const string PerformanceCurve = "PerformanceCurve";
        }
    }
}
