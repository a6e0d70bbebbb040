/*
 * Turns each mouse event from the canvas into three status-bar strings. The model and screen
 * positions are formatted with three decimals. The geographic position comes from running the
 * model position through the coordinate conversion service. The short constructor takes that
 * service from ServiceDirectory, while the long one accepts it directly.
 */
using System;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Drawing.Events;
using Velroren.Production.Engineering.GISNetwork.ViewModels;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
namespace Velroren.Production.Engineering.GISNetwork.Events
{
    /// <summary>
    ///     Calculates and displays the current cursor X/Y position (model, screen and geographical )
    /// </summary>
    public class CursorCoordinateChangedObserver : CanvasEventObserver<IMouseEventInfo>
    {
        private readonly ICoordinateConversionService _coordinateConversionService;
        private readonly StatusBarViewModel _statusBarViewModel;

        /// <summary>
        /// Resolves the conversion service at construction time, so it must be registered in
        /// ServiceDirectory before this observer is created.
        /// </summary>
        public CursorCoordinateChangedObserver(IObservable<IMouseEventInfo> provider, ICanvas canvas, StatusBarViewModel statusBarViewModel) : this(provider, canvas, statusBarViewModel, ServiceDirectory.GetService<ICoordinateConversionService>())
        {

        }

        public CursorCoordinateChangedObserver(IObservable<IMouseEventInfo> provider, ICanvas canvas, StatusBarViewModel statusBarViewModel, ICoordinateConversionService coordinateConversionService) : base(provider, canvas)
        {
            _statusBarViewModel = statusBarViewModel;
            _coordinateConversionService = coordinateConversionService;
        }

        public override void OnNext(IMouseEventInfo value)
        {
            // For example, a model X of 12.3456 is shown as "x: 12.346".
            _statusBarViewModel.CursorModelCoordinatesString = string.Format("x: {0:0.000}, y: {1:0.000}", value.ModelPosition.X, value.ModelPosition.Y);
            _statusBarViewModel.CursorScreenCoordinatesString = string.Format("x: {0:0.000}, y: {1:0.000}", value.ScreenPosition.X, value.ScreenPosition.Y);

            // The service takes a one-row array of X/Y pairs by reference, and the converted
            // values are read back from the same array.
            double[,] coords = new double[1, 2];
            coords[0, 0] = value.ModelPosition.X;
            coords[0, 1] = value.ModelPosition.Y;
            this._coordinateConversionService.ConvertFromProjectedToGeographic(ref coords);
            // Prints column 1 before column 0, each with seven decimals, so the second converted
            // value appears first.
            _statusBarViewModel.CursorGeographicCoordinatesString = string.Format("{0} , {1}",
                coords[0, 1].ToString("F7"),
                coords[0, 0].ToString("F7"));
        }
    }
}
