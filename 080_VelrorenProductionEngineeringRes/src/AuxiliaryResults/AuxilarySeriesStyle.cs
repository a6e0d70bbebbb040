/*
 * Holds the display settings of one auxiliary result series as plain get/set properties with no
 * logic of their own: colour, legend and spreadsheet visibility, line thickness, point and marker
 * options, title, log scale and chart type. Only two properties start from a value other than
 * their type's default.
 */
using Velroren.Production.Engineering.Model.StandardDomain.PipesimPlotFile;
using Velroren.Production.Engineering.UI.Chart;
using System.Windows.Media;

namespace Velroren.Production.Engineering.Results.AuxiliaryResults
{
    public class AuxilarySeriesStyle
    {
        #region Properties
        public Color Color { get; set; }

        public bool HideInLegend { get; set; }

        public bool HideInSpreadSheet { get; set; }

        public double LineThickness { get; set; }

        public bool MarksVisible { get; set; }

        public double PointSize { get; set; }

        public bool PointsVisible { get; set; }

        public SeriesStyleType StyleType { get; set; }

        public MarkerFormatEnum MarkerFormat { get; set; }

        public bool KeepUndefined { get; set; }

        public string Title { get; set; }

        public bool TitleTheSameInAllUnitSystems { get; set; }

        public bool IsLogarithmic { get; set; }

        public bool DrawMarker { get; set; }

        /// <summary>
        /// Black unless a caller assigns another colour.
        /// </summary>
        public System.Windows.Media.Color PolyLineColor { get; set; } = System.Windows.Media.Colors.Black;

        /// <summary>
        /// Starts at 1, not 0.
        /// </summary>
        public int FillTransparency { get; set; } = 1;

        public SeriesPointStyle PointStyle { get; set; }

        public ChartTypeEnum ChartType { get; set; }
        #endregion
    }
}
