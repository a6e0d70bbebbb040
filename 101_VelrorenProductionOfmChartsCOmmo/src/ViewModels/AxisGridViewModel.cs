/*
 * Wraps an axis grid model for binding, adding a line type copied from the model and a thickness
 * that reads as zero while the grid is hidden, so views stop drawing grid lines while the stored
 * width is kept.
 */
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Series;
using System.Windows;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class AxisGridViewModel : LineViewModel
    {
        private OfmLineType _lineType;
        private int _zeroThickness = 0;

        public AxisGridViewModel(OfmAxisGrid model) :
            base(model, true)
        {

        }

        public new bool IsVisible
        {
            get
            {
                return base.IsVisible;
            }
            set
            {
                base.IsVisible = value;
                // Thickness depends on visibility, so bindings must re-read it whenever visibility
                // changes.
                OnPropertyChanged("Thickness");
            }
        }

        public OfmLineType LineType
        {
            get
            {
                return _lineType;
            }
            set
            {
                // Assigning the current type returns early, so no notification is raised.
                if (value == _lineType) { return; }
                _lineType = value;
                OnPropertyChanged("LineType");
            }
        }

        public new int Thickness
        {
            get
            {
                // A stored thickness of 2 reads as 2 when visible and 0 when hidden; the setter
                // always writes the stored value.
                if (IsVisible)
                {
                    return base.Thickness;
                }
                else
                {
                    return _zeroThickness;
                }
            }
            set
            {
                base.Thickness = value;
            }
        }

        protected override void PopulateModelToViewModel()
        {
            base.PopulateModelToViewModel();
            OfmAxisGrid axisGrid = _ofmModel as OfmAxisGrid;
            // Runs after the base copy, and the LineType setter raises the change notification.
            if (_ofmModel != null && LineType != axisGrid.LineType)
            {
                LineType = axisGrid.LineType;
            }
        }
    }
}
