/*
 * Exposes a crosshair model's settings as bindable properties: each getter reads the model and
 * each setter writes it, then raises a change notification, so the model holds all the state.
 */
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.Mapping.ViewModel
{
    public class CrossHairViewModel : OfmViewModelBase
    {
        private readonly CrossHairModel crossHairModel;

        public CrossHairViewModel(CrossHairModel crossHair) : base(crossHair, false)
        {
            crossHairModel = crossHair;
        }

        public double Thickness
        {
            get { return crossHairModel.Thickness; }
            set
            {
                crossHairModel.Thickness = value;
                OnPropertyChanged("Thickness");
            }
        }

        public bool IsVisible
        {
            get { return crossHairModel.IsVisible; }
            set
            {
                crossHairModel.IsVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        public bool IsLegendVisible
        {
            get { return crossHairModel.IsLegendVisible; }
            set
            {
                crossHairModel.IsLegendVisible = value;
                OnPropertyChanged("IsLegendVisible");
            }
        }

        public Point LegendLocation
        {
            // Built from two separate model coordinates on each read.
            get { return new Point(crossHairModel.LegendLocationX, crossHairModel.LegendLocationY); }
            set
            {
                // Writes both coordinates before raising the single notification.
                crossHairModel.LegendLocationX = value.X;
                crossHairModel.LegendLocationY = value.Y;
                OnPropertyChanged("LegendLocation");
            }
        }

        public SolidColorBrush Color
        {
            // A new brush is created on every read from the model's stored colour.
            get { return new SolidColorBrush(crossHairModel.Color.ToColor()); }
            set
            {
                // Only the brush's Color is stored, so other brush settings such as its Opacity
                // are not kept.
                crossHairModel.Color = value.Color.ToOfmColor();
                OnPropertyChanged("Color");
            }
        }
    }
}
