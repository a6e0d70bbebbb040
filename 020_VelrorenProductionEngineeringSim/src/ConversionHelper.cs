using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    /// <summary>
    /// Names and counters shared by the converters of one conversion; Converter resets the
    /// counters before each model.
    /// </summary>
    public static class ConversionHelper
    {
        /// <summary>Numbers the flowpaths, pipes and terminals made up during conversion.</summary>
        public static int FlowlinesConverted { get; set; }

        /// <summary>Numbers the pipes of the current well flowpath.</summary>
        public static int DownholePipes { get; set; }

        /// <summary>Numbers the pressure boundaries that take a separator's unconnected outlets.</summary>
        public static int DiscardReservoir { get; set; }

        /// <summary>
        /// A model name as it may stand in the case's tags and labels: every character other than
        /// a letter, a digit, '_' or '-' (spaces, and the dots that separate a tag's parts)
        /// becomes '_'.
        /// </summary>
        public static string ConvertToOlga(string name)
        {
            return new string((name ?? string.Empty).Select(c => char.IsLetterOrDigit(c) || c == '_' || c == '-' ? c : '_').ToArray());
        }

        /// <summary>
        /// The equipment that ends a well's walk through the network: a junction or a separator.
        /// </summary>
        public static bool IsBoundaryEquipment(Equipment equipment)
        {
            return equipment is Junction || equipment is TwoPhaseSeparator || equipment is ThreePhaseSeparator;
        }
    }
}
