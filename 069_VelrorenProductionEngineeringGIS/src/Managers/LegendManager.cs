/*
 * Builds and updates one profile-result legend inside a visual transaction. The constructor fills
 * two static lookup tables, a 256-entry colour gradient and a six-entry discrete symbol map.
 * UpdateLegend checks out the legend by a fixed durable id and picks a discrete, static or rainbow
 * style from the variable name and value range. It then writes the range and title, and stores the
 * legend's id.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Drawing;
using System.Linq;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.GeographicalNetwork.Views;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System;

namespace Velroren.Production.Engineering.GISNetwork.Managers
{
    public class LegendManager : ILegendManager
    {
        private const string profileResultLegendId = "1";
        private const string profileResultLegendName = "ProfileResultLegend";
        /// <summary>
        /// Static, so all instances share these tables, and each new instance's constructor
        /// replaces them.
        /// </summary>
        private static Dictionary<int, Color> Symbols;
        private static Dictionary<int, Color> Colors;
        /// <summary>
        /// Discrete palette; GenerateSymbols maps index i of this array to key i in Symbols.
        /// </summary>
        private readonly Color[] legendColors = {
                Color.DarkGray,
                Color.Green,
                Color.Blue,
                Color.Yellow,
                Color.Orange,
                Color.Red
        };

        /// <summary>
        /// Stops of the rainbow gradient, which BuildGradientMap interpolates into keys 0 to 255.
        /// </summary>
        private readonly Color[] colors =
        {
                Color.Blue,
                Color.Lime,
                Color.Yellow,
                Color.Red
        };

        private readonly IVisualCheckoutFactory<ILegend> visualLegendCheckoutFactory;

        public LegendManager()
            : this(new VisualLegendCheckoutFactory())
        {
        }

        public LegendManager(IVisualCheckoutFactory<ILegend> visualLegendCheckoutFactory)
        {
            // Placeholder until UpdateLegend replaces it with the checked-out legend's Id.
            LegendId = new Id();
            this.visualLegendCheckoutFactory = visualLegendCheckoutFactory;
            // Both tables must exist before UpdateLegend, because SetLegendColors copies them into
            // the legend.
            BuildGradientMap();
            GenerateSymbols();
        }

        public Id LegendId { get; private set; }

        public void UpdateLegend(
            IVisualTransaction transaction,
            string variableName,
            string unit,
            double min,
            double max)
        {
            bool alreadyCheckedOut;
            // The id and name are constants, so every call addresses the same durable legend.
            var profileResultLegend = transaction.AddOrCheckout(new DurableId(profileResultLegendId, profileResultLegendName), visualLegendCheckoutFactory, out alreadyCheckedOut);

            SetLegendColors(variableName, min, max, profileResultLegend);

            profileResultLegend.Max = max;
            profileResultLegend.Min = min;
            profileResultLegend.Title = GetLegendTitle(unit, variableName);

            LegendId = profileResultLegend.Id;
        }

        internal void BuildGradientMap()
        {
            Colors = new Dictionary<int, Color>();
            // With four stops this is 256 / 3 = 85 entries per segment; the loop below fills
            // segments 0 and 1, keys 0 to 169.
            var rangeInclude = 256 / (colors.Count() - 1);

            for (int i = 0; i < colors.Count() - 2; i++)
            {
                for (int j = 0; j < rangeInclude; j++)
                {
                    Colors[i * rangeInclude + j] = GetColor(colors[i], colors[i + 1], rangeInclude, j);
                }
            }

            // The remainder goes to the last segment: 85 + 256 % 3 = 86 entries, keys 170 to 255,
            // so the map has exactly 256 keys.
            var lastRangeInclude = rangeInclude + 256 % (colors.Count() - 1);
            var last = colors.Count() - 2;

            for (int j = 0; j < lastRangeInclude; j++)
            {
                Colors[last * rangeInclude + j] = GetColor(colors[last], colors[last + 1], lastRangeInclude, j);
            }
        }

        private static Color GetColor(Color c1, Color c2, int range, int value)
        {
            // Linear interpolation with integer division; value is below range, so c2 itself is
            // never reached. Example, Blue to Lime with range 85 and value 17: G = 255 * 17 / 85 =
            // 51, B = 255 - 255 * 17 / 85 = 204.
            return Color.FromArgb(
                c1.R + (c2.R - c1.R) * value / range,
                c1.G + (c2.G - c1.G) * value / range,
                c1.B + (c2.B - c1.B) * value / range);
        }

        private void GenerateSymbols()
        {
            Symbols = new Dictionary<int, Color>();

            for (int i = 0; i < legendColors.Length; i++)
            {
                Symbols[i] = legendColors[i];
            }
        }

        private void SetLegendColors(string variableName, double min, double max, ILegend profileResultLegend)
        {
            // Only the name is lowercased, so the match ignores the name's case.
            if (variableName.ToLower().Contains(Consts.DiscretePostfix))
            {
                profileResultLegend.Style = LegendStyle.Discrete;
                profileResultLegend.Colors = legendColors.ToImmutableArray();
                profileResultLegend.ColorDictionary = Symbols.ToImmutableDictionary();
                return;
            }

            // A NaN maximum gives a single black entry, and an empty range (max equal to min)
            // gives a single blue entry, both under key 0.
            if (double.IsNaN(max) || max.Equals(min))
            {
                profileResultLegend.Style = LegendStyle.Static;
                var staticColor = double.IsNaN(max) ? Color.Black : Color.Blue;
                var staticLegendDictionary = new Dictionary<int, Color> { { 0, staticColor } };
                profileResultLegend.Colors = new[] { staticColor }.ToImmutableArray();
                profileResultLegend.ColorDictionary = staticLegendDictionary.ToImmutableDictionary();
                return;
            }
            
            // Any other range uses the four gradient stops and the 256-entry map.
            profileResultLegend.Style = LegendStyle.Rainbow;
            profileResultLegend.Colors = colors.ToImmutableArray();
            profileResultLegend.ColorDictionary = Colors.ToImmutableDictionary();
        }

        private string GetLegendTitle(string unit, string variableName)
        {
            if (variableName.ToLower().Contains(Consts.DiscretePostfix))
            {
                return variableName;
            }

            // For example, "Pressure" with unit "bar" gives "Pressure (bar)", and a blank unit
            // leaves the name alone.
            var unitPart = string.IsNullOrWhiteSpace(unit) ? string.Empty : $" ({unit})";
            var legendTitle = variableName + unitPart;
            return legendTitle;
        }
    }
}
