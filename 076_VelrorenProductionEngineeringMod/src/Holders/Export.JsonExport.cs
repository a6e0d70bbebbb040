// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport
{
    // Used in JsonExportManager.cs.
    internal static partial class FeatureAccessStrings
    {
        internal const string FrameworkDebug = "FrameworkDebug";
    }

    // Used in JsonExportManager.cs.
    internal static partial class StringResources
    {
        internal const string ErrorInFlatteningModel = "ErrorInFlatteningModel";
    }
}
