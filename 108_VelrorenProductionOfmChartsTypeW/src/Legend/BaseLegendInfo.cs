// Written for this build: the first commit's type-well legend entries (PValueCurveInfo) derive from
// this class but no part holds it. Only the members that they and the legend use.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Legend;

namespace Velroren.Production.Ofm.Charts.TypeWell.Legend
{
    /// <summary>
    /// A legend entry of a type-well chart for one of its curves: its title, the curve's line
    /// colour and marker, and a check that shows or hides the curves it stands for.
    /// </summary>
    public abstract class BaseLegendInfo : ILegendItem
    {
        protected BaseLegendInfo(TypePelriTecModel typeWell, TypeCurveViewModel curveViewModel)
        {
            TypeWell = typeWell;
            CurveViewModel = curveViewModel;
            IsVisible = true;
        }

        public TypePelriTecModel TypeWell { get; }

        public TypeCurveViewModel CurveViewModel { get; }

        /// <summary>Shows or hides the curves of the entry.</summary>
        public abstract bool IsSeriesVisible { get; set; }

        public abstract string Title { get; }

        public Brush ActualItemBrush => new SolidColorBrush(CurveViewModel?.LineColor.Color ?? Colors.Black);

        public string MarkerType => CurveViewModel?.MarkerType.Value;

        public bool IsVisible { get; set; }

        public bool UseSubtitleHeaders { get; set; }

        public LegendSubTitle ParentLegendItem { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void Dispose()
        {
        }
    }
}
