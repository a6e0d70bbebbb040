using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Charts.Common.CurveFit;
using System;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Models
{ /// <summary>
  /// Represents a fit curve
  /// </summary>
    public class OfmFitCurve : AnalysisProperty<OfmFitCurve>
    {
        #region Public Constants

        /// <summary>
        /// The two accepted PointType values. PointType is a plain string, so other values are not
        /// rejected here.
        /// </summary>
        public const string AllPoints = "AllPoints";
        public const string SelectedPoints = "SelectedPoints";
        #endregion
        #region Public Constructors

        /// <summary>
        /// Creates new FitCurve object
        /// </summary>
        public OfmFitCurve()
        {
            PointType = AllPoints; // which of the points to take for the curve
                                   // Setting the default color
            LineColor = new OfmColor(Colors.Red.R, Colors.Red.G, Colors.Red.B);
            LineType = OfmLineType.DashLine.ToString();
            LineThickness = 2;
            IsDefaultLineColor = true;
            LineType = OfmLineType.DashLine.ToString();
            PointList = new OfmList<OfmPoint>();
            ID = Guid.NewGuid().ToString();
            Label = new OfmTextBox();
            IsVisible = IsNameVisible = IsEquationVisible = IsR2Visible = IsDefaultColor = true;
            CurveName = new OfmTextBox();
            RegressionType = RegressionMethod.Linear.ToString();
            PolynomialDegree = 2;
            MovingAverageLength = 5;
        }


        /// <summary>
        /// Creates a new FitCurve object
        /// </summary>
        public OfmFitCurve(string pointType)
        {
            PointType = pointType;
            LineColor = new OfmColor(Colors.Red.R, Colors.Red.G, Colors.Red.B);
            LineType = OfmLineType.DashLine.ToString();
            LineThickness = 2;
            IsDefaultLineColor = true;
            LineType = OfmLineType.DashLine.ToString();
            PointList = new OfmList<OfmPoint>();
            ID = Guid.NewGuid().ToString();
            Label = new OfmTextBox();
            IsVisible = IsNameVisible = IsEquationVisible = IsR2Visible = IsDefaultColor = true;
            CurveName = new OfmTextBox();
            RegressionType = RegressionMethod.Linear.ToString();
            PolynomialDegree = 2;
            MovingAverageLength = 5;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets ID of the fit curve
        /// </summary>
        public string ID
        {
            get { return GetPropertyValue<string>(nameof(ID)); }
            set { SetPropertyValue<string>(value, nameof(ID)); }
        }

        /// <summary>
        /// Gets or sets the point type, that is SelectedPoints , AllPoints
        /// </summary>
        public string PointType
        {
            get { return GetPropertyValue<string>(nameof(PointType)); }
            set { SetPropertyValue<string>(value, nameof(PointType)); }
        }

        public OfmTextBox CurveName
        {
            get { return GetPropertyValue<OfmTextBox>(nameof(CurveName)); }
            set { SetPropertyValue<OfmTextBox>(value, nameof(CurveName)); }
        }

        /// <summary>
        /// Gets or sets list of points of the fit curve
        /// </summary>
        public OfmList<OfmPoint> PointList
        {
            get { return GetPropertyValue<OfmList<OfmPoint>>(nameof(PointList)); }
            set { SetPropertyValue<OfmList<OfmPoint>>(value, nameof(PointList)); }
        }

        /// <summary>
        /// Gets or sets the visibility of the fit curve
        /// </summary>
        public bool IsVisible
        {
            get { return GetPropertyValue<bool>(nameof(IsVisible)); }
            set { SetPropertyValue<bool>(value, nameof(IsVisible)); }
        }

        /// <summary>
        /// Gets or sets the visibility of the equation displayed in the curve
        /// </summary>
        public bool IsEquationVisible
        {
            get { return GetPropertyValue<bool>(nameof(IsEquationVisible)); }
            set { SetPropertyValue<bool>(value, nameof(IsEquationVisible)); }
        }

        /// <summary>
        /// Gets or sets the visibility of the name displayed in the curve
        /// </summary>
        public bool IsNameVisible
        {
            get { return GetPropertyValue<bool>(nameof(IsNameVisible)); }
            set { SetPropertyValue<bool>(value, nameof(IsNameVisible)); }
        }

        /// <summary>
        /// Gets or sets the visibility of the R-Square value displayed in the curve
        /// </summary>
        public bool IsR2Visible
        {
            get { return GetPropertyValue<bool>(nameof(IsR2Visible)); }
            set { SetPropertyValue<bool>(value, nameof(IsR2Visible)); }
        }

        /// <summary>
        /// Gets or sets the LineTupe of the fit curve
        /// </summary>
        public string LineType
        {
            get { return GetPropertyValue<string>(nameof(LineType)); }
            set { SetPropertyValue<string>(value, nameof(LineType)); }
        }

        /// <summary>
        /// Gets or sets the LineThickness of the fit curve
        /// </summary>
        public double LineThickness
        {
            get { return GetPropertyValue<double>(nameof(LineThickness)); }
            set { SetPropertyValue<double>(value, nameof(LineThickness)); }
        }

        /// <summary>
        /// Gets or sets the color of the FitCurve
        /// </summary>
        public OfmColor LineColor
        {
            get { return GetPropertyValue<OfmColor>(nameof(LineColor)); }
            // A write is skipped when both colors are non-null and convert to the same Color. This
            // avoids a property write for an equal color held in a different OfmColor instance.
            // Null on either side always writes.
            set
            {
                if (value != null && LineColor != null && value.ToColor() == LineColor.ToColor()) return;
                SetPropertyValue<OfmColor>(value, nameof(LineColor));
            }
        }

        /// <summary>
        /// A new OfmColor is built on every read, so reference comparisons against it never match.
        /// </summary>
        public OfmColor DefaultEmptyLineColor
        {
            get { return new OfmColor(); }
        }

        /// <summary>
        /// Gets or sets the same OfmTextBox object as in the analysis
        /// </summary>
        public OfmTextBox Label
        {
            get { return GetPropertyValue<OfmTextBox>(nameof(Label)); }
            set { SetPropertyValue<OfmTextBox>(value, nameof(Label)); }
        }

        /// <summary>
        /// Gets or sets the value indicating the curve contains the <see cref="LineColor"/> attribute value or uses the relevant series value
        /// </summary>
        public bool IsDefaultColor
        {
            get { return GetPropertyValue<bool>(nameof(IsDefaultColor)); }
            set { SetPropertyValue<bool>(value, nameof(IsDefaultColor)); }
        }

        /// <summary>
        /// Gets or sets the value indicating the curve contains the <see cref="LineThickness"/> attribute value or uses the relevant series value
        /// </summary>
        public bool IsDefaultThickness
        {
            get { return GetPropertyValue<bool>(nameof(IsDefaultThickness)); }
            set { SetPropertyValue<bool>(value, nameof(IsDefaultThickness)); }
        }

        /// <summary>
        /// Gets or sets the value indicating the curve contains the LineFormat attribute value or uses the relevant series value
        /// </summary>
        public bool IsDefaultLineType
        {
            get { return GetPropertyValue<bool>(nameof(IsDefaultLineType)); }
            set { SetPropertyValue<bool>(value, nameof(IsDefaultLineType)); }
        }

        /// <summary>
        /// Gets or sets the value indicating the curve contains the PointFormat attribute value or uses the relevant series value
        /// </summary>
        public bool IsDefaultPointType
        {
            get { return GetPropertyValue<bool>(nameof(IsDefaultPointType)); }
            set { SetPropertyValue<bool>(value, nameof(IsDefaultPointType)); }
        }
        /// <summary>
        /// Gets or sets the value indicating the curve contains the DefalutMarkerSize attribute value or uses the relevant series value
        /// </summary>
        public bool IsDefaultMarkerSize
        {
            get { return GetPropertyValue<bool>(nameof(IsDefaultMarkerSize)); }
            set { SetPropertyValue<bool>(value, nameof(IsDefaultMarkerSize)); }
        }

        /// <summary>
        /// Gets or sets the value indicating the curve contains the <see cref="LineColor"/> attribute value or uses the relevant series value
        /// </summary>
        public bool IsDefaultLineColor
        {
            get { return GetPropertyValue<bool>(nameof(IsDefaultLineColor)); }
            set { SetPropertyValue<bool>(value, nameof(IsDefaultLineColor)); }
        }

        /// <summary>
        /// Gets or sets the regression type which is the name of the of the <see cref="Velroren.Production.Ofm.Charts.Common.CurveFit.RegressionMethod"/> enum
        /// </summary>
        public string RegressionType
        {
            get { return GetPropertyValue<string>(nameof(RegressionType)); }
            set { SetPropertyValue<string>(value, nameof(RegressionType)); }
        }

        /// <summary>
        /// Gets or sets the Moving average length
        /// </summary>
        public int MovingAverageLength
        {
            get { return GetPropertyValue<int>(nameof(MovingAverageLength)); }
            set { SetPropertyValue<int>(value, nameof(MovingAverageLength)); }
        }
        /// <summary>
        /// Gets or sets the Polynomial degree
        /// </summary>
        public int PolynomialDegree
        {
            get { return GetPropertyValue<int>(nameof(PolynomialDegree)); }
            set { SetPropertyValue<int>(value, nameof(PolynomialDegree)); }
        }
        #endregion
        #region Protected Methods

        /// <summary>
        /// Creates the Ofm type.
        /// </summary>
        /// <param name="typeBuilder">The type builder instance.</param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.IsVisible).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsNameVisible).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsEquationVisible).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsR2Visible).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LineThickness).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LineColor).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LineType).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PointList).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ID).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultColor).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultLineColor).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Label).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.RegressionType).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.MovingAverageLength).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PolynomialDegree).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CurveName).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultThickness).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultLineType).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultPointType).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsDefaultMarkerSize).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PointType).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }

        #endregion
        #region public  Methods

        /// <summary>
        /// Creates a shallow copy 
        /// </summary>
        public OfmFitCurve Clone()
        {
            return (OfmFitCurve)MemberwiseClone();
        }

        #endregion

    }
}
