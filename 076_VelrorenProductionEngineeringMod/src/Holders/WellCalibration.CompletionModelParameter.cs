// Written for the build: the constant holders that classes of this namespace name are missing.
// Each constant is a name (of a column, table, alias, key or text) whose real value the model's
// hidden strings held; it stands here as its own member name.
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.CompletionModelParameter
{
    // Used in CompletionCalibrationParameter.cs.
    internal static partial class WcModelLibConstants
    {
        internal const string KEY_FORCHHEIMER_MECHANICAL_SKIN = "KEY_FORCHHEIMER_MECHANICAL_SKIN";
        internal const string KEY_FORCHHEIMER_NON_DARCY_COEFFICIENT = "KEY_FORCHHEIMER_NON_DARCY_COEFFICIENT";
        internal const string KEY_FRACTURE_CONDUCTIVITY = "KEY_FRACTURE_CONDUCTIVITY";
        internal const string KEY_FRACTURE_HALF_LENGTH = "KEY_FRACTURE_HALF_LENGTH";
        internal const string KEY_RESERVOIR_PERMEABILITY = "KEY_RESERVOIR_PERMEABILITY";
        internal const string KEY_RESERVOIR_THICKNESS = "KEY_RESERVOIR_THICKNESS";
    }
}
