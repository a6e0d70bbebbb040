// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// Base of the numeric axis view models over an OfmAxis: its texts, tick marks, grid lines and
    /// scale. The axis colour is the colour of its tick marks.
    /// </summary>
    public abstract class AxisViewModelBase : OfmViewModelBase
    {
        protected AxisViewModelBase(OfmAxis model) : base(model)
        {
            Title = new TextBoxViewModel(model.Title);
            Label = new TextBoxViewModel(model.Label);
            FormatString = new TextBoxViewModel(model.FormatString);
            Tics = new TicsViewModel(model.Tics);
            MajorStroke = new AxisGridViewModel(model.MajorStroke);
            MinorStroke = new AxisGridViewModel(model.MinorStroke);
            AxisScale = new AxisScaleViewModel(model.Scale);
        }

        public OfmAxis Model => (OfmAxis)_ofmModel;

        public TextBoxViewModel Title { get; set; }

        public TextBoxViewModel Label { get; }

        public TextBoxViewModel FormatString { get; }

        public TicsViewModel Tics { get; }

        public AxisGridViewModel MajorStroke { get; }

        public AxisGridViewModel MinorStroke { get; }

        public AxisScaleViewModel AxisScale { get; }

        public Color Color
        {
            get { return Model.Tics.Color.ToColor(); }
            set
            {
                Model.Tics.Color = value.ToOfmColor();
                Model.IsDefaultColor = false;
                OnPropertyChanged();
            }
        }

        /// <summary>True while the axis keeps its default colour (black) rather than CustomColor.</summary>
        public bool IsDefaultColor => Model.IsDefaultColor;

        /// <summary>The colour the user gave the axis.</summary>
        public Color CustomColor => Color;

        private Color defaultColor = Colors.Black;

        /// <summary>The colour the axis takes from its series while it keeps its default colour.</summary>
        public Color DefaultColor
        {
            get { return defaultColor; }
            set
            {
                defaultColor = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The curve that stands for the whole axis (a Y axis's; none on other axes).</summary>
        public virtual Curve CurveViewModel => null;

        public string AlternativeTitle
        {
            get { return Model.AlternativeTitle; }
            set
            {
                Model.AlternativeTitle = value;
                OnPropertyChanged();
            }
        }

        public bool ShowAllTitles
        {
            get { return Model.ShowAllTitles; }
            set
            {
                Model.ShowAllTitles = value;
                OnPropertyChanged();
            }
        }

        public string ChartType
        {
            get { return Model.ChartType; }
            set
            {
                Model.ChartType = value;
                OnPropertyChanged();
            }
        }

        public bool IsLineChart
        {
            get { return Model.IsLineChart; }
            set
            {
                Model.IsLineChart = value;
                OnPropertyChanged();
            }
        }

        public override void Dispose()
        {
            Title.Dispose();
            Label.Dispose();
            FormatString.Dispose();
            Tics.Dispose();
            MajorStroke.Dispose();
            MinorStroke.Dispose();
            AxisScale.Dispose();
            base.Dispose();
        }
    }
}
