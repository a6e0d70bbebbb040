using System.Windows;

namespace Velroren.Production.Ofm.Charts.Common.Controls
{
    /// <summary>
    /// Chart element that can be selected, moved and resized in edit mode.
    /// </summary>
    public interface IPositionableItem
    {
        FrameworkElement PositionableElement { get; set; }
        bool IsEditing { get; set; }
        bool CanEdit { get; }

        bool IsSelected { set; get; }
        object GetModel();

        void Update();
        void SizeChanged(SizeChangedEventArgs e);
        /// <summary>
        /// ResetTo and MoveTo both take an x, y position; scaling methods take a pixel shift.
        /// </summary>
        void ResetTo(double x, double y);
        void MoveTo(double x, double y);
        void ScaleRight(double pixelShift);
        void ScaleLeft(double pixelShift);
    }
}
