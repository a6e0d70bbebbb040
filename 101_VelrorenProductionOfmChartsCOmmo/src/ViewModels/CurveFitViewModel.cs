// Written for this build: the first commit's scatter chart (107) shows and edits its fit curves
// through this view model of the chart common library but no part holds it. Only the members that
// it calls.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    /// <summary>
    /// A fit curve over its OfmFitCurve: the points it is fitted through, how (regression type,
    /// moving average length, polynomial degree), its line and its label.
    /// </summary>
    public class CurveFitViewModel : OfmViewModelBase
    {
        public CurveFitViewModel(OfmViewModelFactory factory, OfmFitCurve model) : base(model)
        {
            Model = model;
            CurveName = new TextBoxViewModel(model.CurveName);
            Label = new TextBoxViewModel(model.Label);
            PointList = model.PointList.Cast<OfmPoint>().Select(point => new PointViewModel(factory, point)).ToList();
        }

        public OfmFitCurve Model { get; }

        public string ID => Model.ID;

        public TextBoxViewModel CurveName { get; }

        public TextBoxViewModel Label { get; }

        /// <summary>The points the curve is fitted through.</summary>
        public List<PointViewModel> PointList { get; }

        public string RegressionType
        {
            get { return Model.RegressionType; }
            set { Model.RegressionType = value; OnPropertyChanged(); }
        }

        public int MovingAverageLength
        {
            get { return Model.MovingAverageLength; }
            set { Model.MovingAverageLength = value; OnPropertyChanged(); }
        }

        public int PolynomialDegree
        {
            get { return Model.PolynomialDegree; }
            set { Model.PolynomialDegree = value; OnPropertyChanged(); }
        }

        public double LineThickness
        {
            get { return Model.LineThickness; }
            set { Model.LineThickness = value; OnPropertyChanged(); }
        }

        public string LineType
        {
            get { return Model.LineType; }
            set { Model.LineType = value; OnPropertyChanged(); }
        }

        /// <summary>A new fit curve's line colour.</summary>
        public SolidColorBrush DefaultLineColor => new SolidColorBrush(Colors.Red);

        public SolidColorBrush CustomLineColor
        {
            get { return new SolidColorBrush(Model.LineColor.ToColor()); }
            set { Model.LineColor = value.Color.ToOfmColor(); OnPropertyChanged(); }
        }

        public bool IsDefaultLineColor
        {
            get { return Model.IsDefaultLineColor; }
            set { Model.IsDefaultLineColor = value; OnPropertyChanged(); }
        }

        public bool IsNameVisible
        {
            get { return Model.IsNameVisible; }
            set { Model.IsNameVisible = value; OnPropertyChanged(); }
        }

        public bool IsEquationVisible
        {
            get { return Model.IsEquationVisible; }
            set { Model.IsEquationVisible = value; OnPropertyChanged(); }
        }

        public bool IsR2Visible
        {
            get { return Model.IsR2Visible; }
            set { Model.IsR2Visible = value; OnPropertyChanged(); }
        }

        /// <summary>The label's default font colour.</summary>
        public Color DefaultColor => Colors.Black;

        /// <summary>The label's font colour that the user gave.</summary>
        public Color CustomColor
        {
            get { return Model.Label.Font.Color.ToColor(); }
            set { Model.Label.Font.Color = value.ToOfmColor(); OnPropertyChanged(); }
        }

        public bool IsDefaultColor
        {
            get { return Model.IsDefaultColor; }
            set { Model.IsDefaultColor = value; OnPropertyChanged(); }
        }

        public override void Dispose()
        {
            CurveName.Dispose();
            Label.Dispose();
            base.Dispose();
        }
    }
}
