// Written for the build: the constant holders that the unit system memo names are missing. Each
// constant is a name (of a measurement) whose real value the desktop's hidden strings held; it
// stands here as its own member name.
namespace Velroren.Production.Engineering.Desktop
{
    internal static class PIPIDER
    {
        internal const string ElevationSymbol = "ElevationSymbol";
    }

    internal static class PPSimCore
    {
        internal const string UnitNameMassEnergy = "UnitNameMassEnergy";
        internal const string UnitNameMassEnergyPerMass = "UnitNameMassEnergyPerMass";
    }
}
