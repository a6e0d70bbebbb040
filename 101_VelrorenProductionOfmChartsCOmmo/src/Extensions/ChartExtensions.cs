// Written for this build: the first commit uses these extension methods of the chart common
// library but no part holds them. Only the members that their callers use.
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Helpers;
using OfmFont = Velroren.Production.Ofm.Common.Models.OfmFont;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.Common.Extensions
{
    public static class ChartExtensions
    {
        private const string DefaultFontName = "Segoe UI";

        /// <summary>
        /// The stored identifier of an entity: its name and display name, and the name and type of
        /// the category it stands in; not the current entity.
        /// </summary>
        public static EntityIdentifier ToEntityIdentifier(this Entity entity)
        {
            if (entity == null)
            {
                return new EntityIdentifier();
            }

            var workspace = OfmServices.WorkspaceFacade;
            var categoryName = WorkspaceUtilities.GetCategoryName(entity);
            var categoryType = categoryName == null || workspace == null ? CategoryType.None : workspace.GetCategoryFilterType(categoryName);
            var displayName = workspace?.GetEntityDisplayName(entity) ?? entity.Name;
            return new EntityIdentifier(entity.Name, displayName, categoryType.ToString(), categoryName, false);
        }

        /// <summary>
        /// True when the container has something to plot: an equation, a type well, or a variable
        /// other than the workspace's none variable.
        /// </summary>
        public static bool IsValid(this ContainerVariableViewModel containerVariable)
        {
            return containerVariable != null && containerVariable.HasVariable;
        }

        /// <summary>
        /// The variable as a container variable of a chart.
        /// </summary>
        public static ContainerVariableViewModel ToContainerVariableViewModel(this Variable variable)
        {
            return new ContainerVariableViewModel(variable);
        }

        /// <summary>
        /// The font family of that name, Segoe UI when there is no name.
        /// </summary>
        public static FontFamily ToFontFamily(this string name)
        {
            return new FontFamily(string.IsNullOrWhiteSpace(name) ? DefaultFontName : name);
        }

        /// <summary>
        /// The text laid out in the stored font (its size, or the given size), to measure it.
        /// </summary>
        public static FormattedText ToFormattedText(this string text, OfmFont font, double size = double.NaN)
        {
            var typeface = new Typeface(
                font?.Name.ToFontFamily() ?? DefaultFontName.ToFontFamily(),
                font != null && font.IsItalic ? FontStyles.Italic : FontStyles.Normal,
                font != null && font.IsBold ? FontWeights.Bold : FontWeights.Normal,
                FontStretches.Normal);
            var emSize = !double.IsNaN(size) ? size : font != null && font.Size > 0 ? font.Size : 12;
            var brush = font?.Color != null ? new SolidColorBrush(font.Color.ToColor()) : Brushes.Black;
            return new FormattedText(text ?? string.Empty, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, typeface, emSize, brush);
        }

        /// <summary>The text laid out in a control's font, to measure it.</summary>
        public static FormattedText ToFormattedText(this string text, System.Windows.Controls.Control control)
        {
            var typeface = new Typeface(control.FontFamily, control.FontStyle, control.FontWeight, control.FontStretch);
            return new FormattedText(text ?? string.Empty, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, typeface, control.FontSize, Brushes.Black);
        }

        /// <summary>
        /// True for a light colour, on which dark text reads best (perceived brightness, from 0.299
        /// red, 0.587 green and 0.114 blue, above half).
        /// </summary>
        public static bool PerceivedBrightness(this Color color)
        {
            return (0.299 * color.R + 0.587 * color.G + 0.114 * color.B) > 127.5;
        }
    }
}
