// Written for this build: the first commit names the map's picked text collections with these
// constants but no part holds them.
namespace Velroren.Production.Ofm.Charts.Mapping.Behaviors
{
    /// <summary>The names the inspector shows for the map's picked text boxes.</summary>
    public static class InspectConstants
    {
        public const string ChartTextObjects = "Chart Text";

        public const string CalculatedVariableObjects = "Calculated Variable Text";
    }
}
