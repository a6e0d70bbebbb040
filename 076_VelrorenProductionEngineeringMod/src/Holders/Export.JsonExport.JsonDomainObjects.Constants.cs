// Written for the build: constants that callers read on these classes and that the classes do not
// declare. Each holds its own name (the names of the Seabed model are hidden).
namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    partial class JsonGasliftPortItem
    {
        internal static partial class OperatingModeValues
        {
            internal const string Closed = "Closed";
            internal const string Open = "Open";
        }
    }

    partial class jsonIdItem
    {
        internal const string TYPEX = "TYPEX";
    }
}
