// Written for this build: the first commit's well-symbol layer lists its symbols in the legend
// with these classes but no part holds them. Only the members that its callers use.
using System.Windows.Controls;
using System.Windows.Media;
using Velroren.Production.Ofm.Api;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    /// <summary>A well symbol of the filter's completions: its id, label, drawing file and colour.</summary>
    public class WellSymbolData
    {
        public WellSymbolData(int id, string label, string path, RgbaColor color)
        {
            Id = id;
            Label = label;
            Path = path;
            Color = color;
        }

        public int Id { get; }

        public string Label { get; }

        public string Path { get; }

        public RgbaColor Color { get; }
    }

    /// <summary>A legend entry of a well symbol: the drawn symbol, its brush and its label.</summary>
    public class WellSymbolViewModel
    {
        public WellSymbolViewModel(Canvas symbol, Brush brush, string displayName)
        {
            Symbol = symbol;
            Brush = brush;
            DisplayName = displayName;
        }

        public Canvas Symbol { get; }

        public Brush Brush { get; }

        public string DisplayName { get; }
    }
}
