// Written for this build: the first commit uses this view model of the chart common library but
// no part holds it. Only the members that its callers use.
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// The category X axis of a bar chart over its OfmCategoryXAxis. The axis colour is the colour
    /// of its tick marks.
    /// </summary>
    public class CategoryXAxisViewModel : OfmViewModelBase
    {
        public CategoryXAxisViewModel(OfmViewModelFactory factory, OfmCategoryXAxis model) : base(model)
        {
            Title = new TextBoxViewModel(model.Title);
            Label = new TextBoxViewModel(model.Label);
            Tics = new TicsViewModel(model.Tics);
            MajorStroke = new AxisGridViewModel(model.MajorStroke);
        }

        public OfmCategoryXAxis Model => (OfmCategoryXAxis)_ofmModel;

        public TextBoxViewModel Title { get; }

        public TextBoxViewModel Label { get; }

        public TicsViewModel Tics { get; }

        public AxisGridViewModel MajorStroke { get; }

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

        public BarChartLabelOrientation LabelOrientation
        {
            get { return Model.LabelOrientation.ParseEnum(BarChartLabelOrientation.Auto); }
            set
            {
                Model.LabelOrientation = value.ToString();
                OnPropertyChanged();
            }
        }

        public override void Dispose()
        {
            Title.Dispose();
            Label.Dispose();
            Tics.Dispose();
            MajorStroke.Dispose();
            base.Dispose();
        }
    }
}
