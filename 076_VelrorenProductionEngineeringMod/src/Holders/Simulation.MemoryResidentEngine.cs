// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    // Used in PumpNodalPointFlowPathNode.cs.
    internal static partial class Constants
    {
        internal const string NodalPointAtPumpIntakeName = "NodalPointAtPumpIntakeName";
    }

    // Used in ESPDescription.cs.
    internal static partial class DiaOdtCaptions
    {
        internal const string Missing_L_E_M_File = "Missing_L_E_M_File";
    }
}
