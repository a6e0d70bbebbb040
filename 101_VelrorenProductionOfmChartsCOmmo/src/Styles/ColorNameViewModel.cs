// Written for this build: the first commit uses these legend entries of the chart common library
// (namespace Styles) but no part holds them. Only the members that their callers use.
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Styles
{
    /// <summary>
    /// A legend entry: a colour swatch and its text, with an optional tool tip.
    /// </summary>
    public class ColorNameViewModel
    {
        public ColorNameViewModel(Brush brush, string displayName)
        {
            Brush = brush;
            DisplayName = displayName;
        }

        public Brush Brush { get; }

        public string DisplayName { get; }

        public string Tooltip { get; set; }
    }

    /// <summary>
    /// A legend entry shown with a pentagon swatch (the areas of a bounded layer).
    /// </summary>
    public class PentagonColorNameViewModel : ColorNameViewModel
    {
        public PentagonColorNameViewModel(Brush brush, string displayName)
            : base(brush, displayName)
        {
        }
    }
}
