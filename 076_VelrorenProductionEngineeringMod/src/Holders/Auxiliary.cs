// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Auxiliary
{
    // Used in SpotReportObject.cs.
    internal static partial class Strings
    {
        internal const string AuxiliaryElement = "AuxiliaryElement";
    }
}
