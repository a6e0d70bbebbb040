/*
 * Exposes a cross hair model's position, color, thickness and visibility to the view for binding.
 * The X and Y values are wrapped so that edits and default flags are written straight back to the
 * model's X and Y parts. Color and Brush are linked: Color always reads from the model, and
 * setting it rebuilds the Brush, whose setter writes the color back to the model only when it
 * differs.
 */
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Common.Testing.Attributes;

using Color = System.Windows.Media.Color;
using Brush = System.Windows.Media.SolidColorBrush;

namespace Velroren.Production.Ofm.Charts.TypeWell.ViewModel
{
    /// <summary>
    /// ViewModel class for CrossHair
    /// </summary>
    public class CrossHairViewModel : OfmViewModelBase
    {
        #region Fields

        /// <summary>
        /// Shared by every property below and read again on each Color get; the parameterless
        /// constructor leaves it unset.
        /// </summary>
        private readonly CrossHair crossHairModel;
        /// <summary>
        /// Backing field for Brush; it is filled when the constructor assigns Color.
        /// </summary>
        private Brush brush;

        #endregion

        #region Constructors

        public CrossHairViewModel()
        {
            
        }

        /// <summary>
        /// Initializes the <see cref="CrossHairViewModel"/> class.
        /// </summary>
        /// <param name="crossHair">The cross hair.</param>
        public CrossHairViewModel(CrossHair crossHair) : base(crossHair, false)
        {
            crossHairModel = crossHair;
            // Goes through the Color setter, so this also creates the initial Brush and raises
            // change notifications for Color and Brush.
            Color = crossHairModel.Color.ToColor();
            // Starts from the model's stored user value, and each change is pushed into the
            // model's X user value before being returned.
            XValue = new Defaultable<double>(crossHairModel.X.UserValue, () => OnPropertyChanged(nameof(XValue)),
                x =>
                {
                    // The model is updated first so it already holds the new value when the
                    // wrapper takes the returned result.
                    crossHairModel.X.UserValue = x;
                    return x;
                },
                () => crossHairModel.X.IsUserValueSet, crossHairModel.X.IsDefault, x =>
                {
                    crossHairModel.X.IsDefault = x;
                    return x;
                }, 0);
            // Same wiring as XValue, but bound to the model's Y part.
            YValue = new Defaultable<double>(crossHairModel.Y.UserValue, () => OnPropertyChanged(nameof(YValue)),
                x =>
                {
                    crossHairModel.Y.UserValue = x;
                    return x;
                },
                () => crossHairModel.Y.IsUserValueSet, crossHairModel.Y.IsDefault, x =>
                {
                    crossHairModel.Y.IsDefault = x;
                    return x;
                }, 0);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the defaultable x value.
        /// </summary>
        /// <value>
        /// The defaultable x value.
        /// </value>
        [DefaultSetup(Default = typeof(Defaultable<double>), HasPropertyChanged = true)]
        public Defaultable<double> XValue
        {
            get { return GetValue<Defaultable<double>>(); }
            set { SetValue(value); }
        }
        /// <summary>
        /// Gets or sets the defaultable y value.
        /// </summary>
        /// <value>
        /// The defaultable y value.
        /// </value>
        [DefaultSetup(Default = typeof(Defaultable<double>), HasPropertyChanged = true)]
        public Defaultable<double> YValue
        {
            get { return GetValue<Defaultable<double>>(); }
            set { SetValue(value); }
        }

        #endregion

        #region Property Bindings

        
        [DefaultSetup(Default = 2, HasPropertyChanged = true)]
        public double Thickness
        {
            get { return GetValue<double>(); }
            set { SetValue(value); }
        }

        
        [DefaultSetup(Default = false, HasPropertyChanged = true)]
        public bool IsVisible
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        #region Properties customized for bindings

        /// <summary>
        /// Gets or sets the brush used to draw the cross hair and keeps the model color in sync
        /// </summary>
        [DefaultSetup(Default = typeof(Brush), HasPropertyChanged = true)]
        public Brush Brush
        {
            get { return brush; }
            set
            {
                brush = value;
                // Comparing the converted color skips the model write when Color has just stored
                // the same value, as it does when its setter assigns a new Brush.
                if (crossHairModel.Color != value.Color.ToOfmColor())
                {
                    crossHairModel.Color = value.Color.ToOfmColor();
                }
                // Only Brush is notified here, so assigning Brush directly does not notify Color
                // even though the model color changes.
                OnPropertyChanged(nameof(Brush));
            }
        }

        /// <summary>
        /// Gets the color that needs to be bound to the color picker
        /// </summary>
        [DefaultSetup(Default = typeof(Color), HasPropertyChanged = true)]
        public Color Color
        {
            // Converted from the model on every read, so it reflects color changes made through
            // Brush as well.
            get { return crossHairModel.Color.ToColor(); }
            set
            {
                crossHairModel.Color = value.ToOfmColor();
                // Rebuilding the brush keeps the drawn color in step with the picker.
                Brush = new Brush(value);
                OnPropertyChanged(nameof(Color));
            }
        }

     

        #endregion

        #endregion
    }
}
