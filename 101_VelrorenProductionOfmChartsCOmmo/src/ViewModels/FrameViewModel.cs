/*
 * Wraps a frame model as a line view model and adds a fill brush. The brush is built from the
 * model's fill color, and setting it notifies bindings and then writes the new color back to the
 * model.
 */
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Extensions;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class FrameViewModel : LineViewModel
    {
        private SolidColorBrush _fillColor;

        public FrameViewModel(OfmFrame model)
            : base(model, true)
        {
            _fillColor = new SolidColorBrush(model.Fill.ToColor());
        }

        public SolidColorBrush FillColor
        {
            get { return _fillColor; }
            set
            {
                _fillColor = value;
                OnPropertyChanged("FillColor");
                OfmFrame.Fill = value.Color.ToOfmColor();
            }
        }

        /// <summary>
        /// The cast holds because the constructor accepts only an OfmFrame.
        /// </summary>
        private OfmFrame OfmFrame
        {
            get { return (OfmFrame) OfmModel; }
        }
    }
}
