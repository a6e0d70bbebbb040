using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.ScatterChart.ViewModels
{
    /// <summary>
    /// View model for a chart cross-hair
    /// </summary>
    public class CrossHairViewModel : OfmViewModelBase
    {
        private SolidColorBrush brush;
        private readonly CrossHair crossHairModel;

        /// <summary>
        /// Gets or sets the X value.
        /// </summary>
        /// <value>The X value.</value>
        public Defaultable<double> XValue
        {
            get { return GetValue<Defaultable<double>>("XValue"); }
            set { SetValue(value, "XValue"); }
        }

        /// <summary>
        /// Gets or sets the Y value.
        /// </summary>
        /// <value>The Y value.</value>
        public Defaultable<double> YValue
        {
            get { return GetValue<Defaultable<double>>("YValue"); }
            set { SetValue(value, "YValue"); }
        }

        /// <summary>
        /// Gets or sets the thickness of the cross-hair
        /// </summary>
        /// <value>The thickness of the cross hair</value>
        public double Thickness
        {
            get { return GetValue<double>("Thickness"); }
            set { SetValue(value, "Thickness"); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether cross hair is visible or not
        /// </summary>
        /// <value><c>true</c> if is visible; otherwise, <c>false</c>.</value>
        public bool IsVisible
        {
            get { return GetValue<bool>("IsVisible"); }
            set { SetValue(value, "IsVisible"); }
        }

        /// <summary>
        /// Gets or sets the brush.
        /// </summary>
        /// <value>The brush.</value>
        public SolidColorBrush Brush
        {
            get
            {
                return brush;
            }
            set
            {
                this.brush = value;
                // Writes to the model only when the converted colour differs, so setting the same
                // colour leaves the model untouched.
                if (crossHairModel.Color != value.Color.ToOfmColor())
                {
                    crossHairModel.Color = value.Color.ToOfmColor();
                }
                OnPropertyChanged("Brush");
            }
        }

        /// <summary>
        /// Gets or sets the color.
        /// </summary>
        /// <value>The color.</value>
        public Color Color
        {
            get
            {
                // The colour is read from the model each time, so it reflects model changes made
                // outside this view model.
                return crossHairModel.Color.ToColor();
            }
            set
            {
                // Sets the model colour and then the brush; the brush setter then finds the
                // colours equal and does not write the model a second time.
                crossHairModel.Color = value.ToOfmColor();
                Brush = new SolidColorBrush(value);
                OnPropertyChanged("Color");
            }
        }

        /// <summary>
        ///Initializes a new instance of the <see cref="CrossHairViewModel"/> class.
        /// </summary>
        /// <param name="crossHair">The cross hair.</param>
        public CrossHairViewModel(CrossHair crossHair) : base(crossHair, false)
        {
            crossHairModel = crossHair;
            // Goes through the Color setter so the brush is built from the model colour; without
            // this Brush would stay null.
            Color = crossHairModel.Color.ToColor();
            // The X value writes straight through to the model's X and its default flag, and falls
            // back to 0.0 when it holds no user value.
            XValue = new Defaultable<double>(
                                    customValue: crossHairModel.X.UserValue, 
                                    propertyChangedAction: () => OnPropertyChanged("XValue"), 
                                    setCustomValueFunc: (x) => { crossHairModel.X.UserValue = x; return x; }, 
                                    isCustomValueSetFunc: () => crossHairModel.X.IsUserValueSet, 
                                    isDefault: crossHairModel.X.IsDefault, 
                                    setIsDefaultFunc: (x) => { crossHairModel.X.IsDefault = x; return x; }, 
                                    defaultValue: 0.0);
            // Y mirrors X, bound to the model's Y with the same 0.0 default.
            YValue = new Defaultable<double>(
                                    customValue: crossHairModel.Y.UserValue,
                                    propertyChangedAction: () => OnPropertyChanged("YValue"),
                                    setCustomValueFunc: (x) => { crossHairModel.Y.UserValue = x; return x; },
                                    isCustomValueSetFunc: () => crossHairModel.Y.IsUserValueSet,
                                    isDefault: crossHairModel.Y.IsDefault,
                                    setIsDefaultFunc: (x) => { crossHairModel.Y.IsDefault = x; return x; },
                                    defaultValue: 0.0);
        }
    }
}
