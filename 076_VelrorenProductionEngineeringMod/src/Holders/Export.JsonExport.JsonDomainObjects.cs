// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    // Used in JsonLocation.cs, jsonIdItem.cs, jsonNamedItem.cs.
    internal static partial class StandardProperties
    {
        internal const string Active = "Active";
        internal const string Id = "Id";
        internal const string Name = "Name";
        internal const string SurfaceLocation = "SurfaceLocation";
    }
}
