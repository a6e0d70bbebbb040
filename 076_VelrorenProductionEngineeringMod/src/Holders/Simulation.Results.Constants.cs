// Written for the build: constants that callers read on these classes and that the classes do not
// declare. Each holds its own name (the names of the Seabed model are hidden).
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    partial class ResultMapping
    {
        internal const string MC = "MC";
        internal const string PROFILE_DISTANCE = "PROFILE_DISTANCE";
    }

    partial class ResultsHelper
    {
        internal static partial class ResultKeys
        {
            internal const string Droid = "Droid";
            internal const string EquipmentType = "EquipmentType";
            internal const string Name = "Name";
            internal const string StreamResult = "StreamResult";
        }
    }
}
